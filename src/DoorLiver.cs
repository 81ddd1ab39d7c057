/*
 * Acts as a lever. While the player camera is inside its trigger, the interaction button shows.
 * Collecting it hides the button, tilts the panel over one second, and then swings the secret door
 * open.
 */
using UnityEngine;

public class DoorLiver : Collectable
{
	public GameObject secretDoor;
	public GameObject panel;
	public GameObject interactionBtn;
	// Use this for initialization
	void Start ()
	{
	}
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Does not call the base method, so no key is added to the inventory.
	/// </summary>
	public override void onCollection ()
	{
		interactionBtn.SetActive (false);
		iTween.RotateTo (panel, iTween.Hash (
			"rotation", new Vector3 (-38, 0, 0),
			"time", 1f,
			"islocal", true
		));
		Invoke ("openDoor", 1f);
	}

	void openDoor ()
	{
		iTween.RotateTo (secretDoor, iTween.Hash (
			"rotation", new Vector3 (0, 90, 0),
			"time", 1f,
			"islocal", true
		));
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM) {
			interactionBtn.SetActive (true);
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM) {
			interactionBtn.SetActive (false);
		}
	}
}
