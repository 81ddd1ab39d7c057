/*
 * Pulses this object's scale and ties an optional button's visibility to this object's enabled
 * state.
 */
using UnityEngine;
public class Scale : MonoBehaviour
{
    public GameObject btn;
    void Start()
    {
        // Ignoring time scale keeps the pulse running while the game is paused.
        LeanTween.scale(gameObject, new Vector3(1.2f, 1.2f, 1f), .4f).setLoopPingPong(50).setIgnoreTimeScale(true);
    }
    void Update()
    {
    }

    void OnEnable()
    {
        if (btn != null)
        {
            btn.SetActive(true);
        }
    }

    void OnDisable()
    {
        if (btn != null)
        {
            btn.SetActive(false);
        }
    }

}
