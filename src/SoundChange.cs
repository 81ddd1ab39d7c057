using UnityEngine;
using JoyStickNew;

// Configure the AudioSource component of the Trigger Object: "ambient music".

public class SoundChange : MonoBehaviour
{
    public AudioSource nightSound;
    public AudioClip internalSound;

    public GameObject exitCollider;

    void OnTriggerEnter(Collider other)
    {
        // Every object that needs to react when it reaches this trigger zone
        // must have a tag "Player".
        if (other.gameObject.CompareTag("Player"))
        {
            nightSound.Stop();
            exitCollider.SetActive(true);
            // PlayClipAtPoint uses a temporary source, so playback survives disabling this object.
            AudioSource.PlayClipAtPoint(internalSound, transform.position);
            // Disabling the zone makes this switch happen only once.
            gameObject.SetActive(false);
        }
    }

    void OnTriggerExit(Collider other)
    {
        Time.timeScale = 1;
    }
}
