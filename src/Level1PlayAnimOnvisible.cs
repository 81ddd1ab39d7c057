/*
 * When the base visibility action fires, enables the animator, plays mySound and, three seconds
 * later, plays the separate sonReply audio.
 */
using UnityEngine;

public class Level1PlayAnimOnvisible : ActionOnVisible
{
    [SerializeField]
    private AudioSource sonReply;
    public AudioSource mySound;
    public Animator myAnim;
    public override void PerformAction()
    {
        base.PerformAction();
        myAnim.enabled = true;
        mySound.Play();
        Invoke("SonReply", 3f);
    }
    private void SonReply()
    {
        sonReply.Play();
    }
}
