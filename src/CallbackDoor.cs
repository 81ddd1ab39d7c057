using UnityEngine;

/// <summary>
/// Only public entry point is enableDoorCollider; the frame methods do nothing.
/// </summary>
public class CallbackDoor : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void enableDoorCollider() {
		// Fails if this object has no Collider.
		this.GetComponent<Collider> ().enabled = true;
	}
}
