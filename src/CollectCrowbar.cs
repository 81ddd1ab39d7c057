/*
 * Interacting runs the base interaction, then enables the cage collider.
 */
using UnityEngine;

public class CollectCrowbar : Interactable
{   
	public Collider cageCollider;   

	public override void onInteraction(){
		base.onInteraction();
		cageCollider.enabled = true;
	}
}
