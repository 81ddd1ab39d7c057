/*
 * When a Player-tagged collider enters this trigger, the object named LockerDoor rotates linearly
 * to y = -90 over two seconds.
 */
using UnityEngine;

public class LockerDoor : MonoBehaviour {

	private GameObject lockerDoor;

	// Use this for initialization
	void Start () {
		lockerDoor = GameObject.Find("LockerDoor");
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.CompareTag("Player")) {
			iTween.RotateTo (lockerDoor, iTween.Hash("y", -90f, "time", 2f, "easetype", iTween.EaseType.linear));
		}
	}
}
