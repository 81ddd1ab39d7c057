using UnityEngine;

public class DialogueWaterfall : MonoBehaviour {

	public AudioSource waterDialogue;

	void OnEnable(){
		// Invoke finds CallDialogue by name, so renaming it silently drops the line.
		Invoke ("CallDialogue", 1f);
	}

	// Update is called once per frame
	void Update () {
		
	}

	void CallDialogue(){
		waterDialogue.Play ();
	}
}
