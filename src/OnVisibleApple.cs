/*
 * Plays an audio source when the base visibility action fires.
 */
using UnityEngine;

public class OnVisibleApple : ActionOnVisible
{
    public AudioSource audio;

    public override void PerformAction()
    {
        base.PerformAction();
        audio.Play();
    }
}
