using UnityEngine;

public class CinematicSounds : MonoBehaviour {

	public AudioSource workingAudio;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Needs workingAudio assigned; restarts the clip if it is already playing.
	/// </summary>
	public void WorkingSound(){
		workingAudio.Play ();
	}
}
