/*
 * On enable, turns on the door collider after one second and the animator after two.
 */
using UnityEngine;

public class TractorLevelEndCinematic : Cinematic {

	public Collider openDoorCollider;
	public Animator anim;
	void OnEnable () {
		Invoke("ColliderOn",1.0f);
		Invoke("animOn",2);
	}
	void ColliderOn()
	{
		openDoorCollider.enabled = true;
	}
	void animOn()
	{
		anim.enabled=true;
	}
}
