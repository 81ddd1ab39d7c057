/*
 * Plays this object's own AudioSource when waterSplashSound is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundEvent : MonoBehaviour
{
    public void waterSplashSound()
    {
        gameObject.GetComponent<AudioSource>().Play();
    }
}
