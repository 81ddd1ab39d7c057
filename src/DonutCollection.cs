/*
 * Interacting runs the base interaction, then plays the assistant dialogue 0.9 seconds later.
 */
using UnityEngine;

public class DonutCollection : Interactable
{   
	public AudioSource assistantDialogue;
	public override void onInteraction(){
		base.onInteraction();
		Invoke ("AssistantDial", 0.9f);
	}

	void AssistantDial(){
		assistantDialogue.Play ();
	}
}
