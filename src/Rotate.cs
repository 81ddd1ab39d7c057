using UnityEngine;

public class Rotate : MonoBehaviour
{
	// Degrees a second about the z axis.
	public float speed;

	void Update()
	{
		transform.Rotate (0, 0, speed * Time.deltaTime);
	}
}
