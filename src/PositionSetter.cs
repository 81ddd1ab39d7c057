/*
 * Snaps this object onto the target's position in LateUpdate, after this frame's Update calls have
 * run.
 */
using UnityEngine;

public class PositionSetter : MonoBehaviour
{
    public GameObject target;

    void Start()
    {
        
    }

    void LateUpdate()
    {
        gameObject.transform.position = target.transform.position;
    }
}
