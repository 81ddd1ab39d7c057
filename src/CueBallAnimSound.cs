/*
 * Plays one of three assigned audio sources per public method, letting other code trigger each
 * sound separately.
 */
using UnityEngine;

public class CueBallAnimSound : MonoBehaviour {

	public AudioSource cueBallSound;
	public AudioSource ballCollideSound;
	public AudioSource ballPotSound;

	public void AnimSoundPlay(){
		cueBallSound.Play ();
	}

	public void BallCollideSoundPlay(){
		ballCollideSound.Play ();
	}

	public void BallPotSoundPlay(){
		ballPotSound.Play ();
	}
}
