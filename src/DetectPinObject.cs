/*
 * Shows the HUD interaction button while a collider tagged pinObject is inside this trigger, and
 * hides it when that collider leaves; PlacePinObject deactivates this object.
 */
using UnityEngine;

public class DetectPinObject : MonoBehaviour
{
	
	private TestHud HudObject;
	public GameObject pinObject;
	private Vector3 pinObjectPosition;
	
	// Use this for initialization
	void Start ()
	{	
		// Needs an object tagged HUD that carries a TestHud when Start runs.
		HudObject = GameObject.FindGameObjectWithTag ("HUD").GetComponent<TestHud> ();
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "pinObject") {
			pinObjectPosition = other.gameObject.transform.position;
			HudObject.ShowInteractionBtn ();
		}

	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "pinObject") {
			HudObject.HideInteractionBtn ();
		}
	}

	public void PlacePinObject ()
	{
		gameObject.SetActive (false);
	}
}
