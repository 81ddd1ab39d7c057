/*
 * When the base visibility action fires, enables the animator and plays the assigned sound.
 */
using UnityEngine;

public class PlayAnimOnVisible : ActionOnVisible
{
    public AudioSource mySound;
    public Animator myAnim;

    public override void PerformAction()
    {
        base.PerformAction();
        myAnim.enabled = true;
        mySound.Play();
    }

    private void LateUpdate()
    {
    }
}
