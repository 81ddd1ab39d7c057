using UnityEngine;

public class DisableDoor : MonoBehaviour
{
	GameObject doorObject;

	GameObject Hud;
	// Use this for initialization
	void Start ()
	{
		Hud = GameObject.FindGameObjectWithTag ("HUD");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "KeyUnlockDoor") {
			// The entering door's collider must carry DoorManual; it is marked closed.
			other.GetComponent<DoorManual> ().isClosedDoor = true;
		}
	}
}
