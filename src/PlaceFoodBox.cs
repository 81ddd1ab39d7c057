using UnityEngine;

public class PlaceFoodBox : MonoBehaviour
{
	public GameObject foodBox;
	public float forceMaginitude = 5f;

	// Throws the box forward from the camera.
	public void ThrowBox()
	{
		foodBox.SetActive (true);
		foodBox.transform.position = transform.position;
		foodBox.GetComponent<Rigidbody> ().AddForce (transform.forward * forceMaginitude, ForceMode.Impulse);
	}
}
