/*
 * On each enable, raises the Replay and Home objects 30 units on y, then deactivates this object.
 */
using UnityEngine;

public class DisableNext : MonoBehaviour {

	public GameObject Replay;
	public GameObject Home;

	void OnEnable(){
		Replay.transform.position = new Vector3 (Replay.transform.position.x, Replay.transform.position.y+30f,Replay.transform.position.z);
		Home.transform.position = new Vector3 (Home.transform.position.x, Home.transform.position.y+30f,Home.transform.position.z);
		// Each later re-enable raises them another 30 units.
		gameObject.SetActive (false);
	}
}
