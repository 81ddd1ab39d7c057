/*
 * Plays the assigned car audio source whenever CarSoundPlay is called.
 */
using UnityEngine;

public class CutOutSoundLevel6 : MonoBehaviour {

	public AudioSource carSound;

	public void CarSoundPlay(){
		carSound.Play ();
	}
}
