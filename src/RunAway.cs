/*
 * When enabled, stops the snoring and schedules the dialogue clip to play eight seconds later.
 */
using UnityEngine;

public class RunAway : MonoBehaviour
{
    public AudioSource dialogue;
    public AudioSource snoring;
    void OnEnable()
    {
        snoring.Stop();
        Invoke("DialogueCall", 8f);
    }

    void DialogueCall()
    {
        dialogue.Play();
        
    }
    void Update()
    {
    }
}
