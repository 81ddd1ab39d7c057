using UnityEngine;

public class SnoringSound : MonoBehaviour
{
    public GameObject snoring;
    public float time = 2.5f;
    // Start is called before the first frame update
    void Start()
    {
        // Activates the snoring object once, `time` seconds after the scene starts.
        Invoke("Snoring", time);
    }

    void Snoring()
    {
        snoring.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
