/*
 * Plays the assigned audio source half a second after a collider tagged Enemy enters this trigger.
 */
using UnityEngine;

public class SoundOnTrigger : MonoBehaviour
{
    public AudioSource welldoneSound;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            Invoke("PlayDialogue", 0.5f);
        }
    }

    void PlayDialogue()
    {
        welldoneSound.Play();
    }

    void PlaySound()
    {
        welldoneSound.Play();
    }
    
}
