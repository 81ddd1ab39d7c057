/*
 * Every interval seconds, checks whether the player is within distance and in direct line of
 * sight. It plays the detection sound once the AlertComponent also reports the player found, and
 * then stops checking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DetectionSound : MonoBehaviour
{

	public GameObject target;
	public AudioSource enemyDetection;
	bool foundPlayer;
	/// <summary>
	/// Static, so setting it ends the checking loop in every instance at its next pass.
	/// </summary>
	public static bool hidePlayer = false;
	AlertComponent alert;

	public float distance = 7; 
	public float interval = 0.2f; 

	// Use this for initialization
	void Start ()
	{
		target = GameObject.FindGameObjectWithTag (Constant.TAG.PLAYER);
		alert = GameObject.FindObjectOfType<AlertComponent> ();
		StartCoroutine (LookForTarget ()); 
	}

	IEnumerator LookForTarget ()
	{ 
		while (!foundPlayer && !hidePlayer) { 
			
			RaycastHit hit; 
			
			if (Vector3.Distance (transform.position, target.transform.position) < distance)
			{ //if within distance and can be seen 

				if (Physics.Raycast (transform.position, target.transform.position - transform.position, out hit)) {
					if (hit.collider.gameObject.tag == Constant.TAG.PLAYER) {
						if (alert.foundPlayer) {
							foundPlayer = true;
				
							enemyDetection.Play ();
						}
					}
				}

			}
			// With interval 0.2, the check runs about five times a second.
			yield return new WaitForSeconds (interval); 

		} 
	}
}
