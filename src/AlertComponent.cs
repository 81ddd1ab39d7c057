using UnityEngine;
using System.Collections;

/// <summary>
/// The neighbour's eyes: looks for the player every interval seconds.
/// </summary>
public class AlertComponent : MonoBehaviour
{
	public static bool hidePlayer = false;
	public bool foundPlayer;
	public float distance = 7;
	public float interval = 0.2f;

	GameObject target;

	void Start()
	{
		target = GameObject.FindGameObjectWithTag (Constant.TAG.PLAYER);
		StartLookingForTarget ();
	}

	public void StartLookingForTarget()
	{
		StopCoroutine ("LookForTarget");
		StartCoroutine ("LookForTarget");
	}

	public void StopLookingForTarget()
	{
		StopCoroutine ("LookForTarget");
	}

	IEnumerator LookForTarget()
	{
		while (!foundPlayer) {
			RaycastHit hit;
			// A hidden player, or anything in between, is not seen.
			if (!hidePlayer && Vector3.Distance (transform.position, target.transform.position) < distance
				&& Physics.Raycast (transform.position, target.transform.position - transform.position, out hit)
				&& hit.collider.gameObject.tag == Constant.TAG.PLAYER) {
				foundPlayer = true;
			}
			yield return new WaitForSeconds (interval);
		}
	}
}
