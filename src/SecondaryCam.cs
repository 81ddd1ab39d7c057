using UnityEngine;

public class SecondaryCam : MonoBehaviour
{
	// Gives this camera the whole screen.
	public void resize()
	{
		GetComponent<Camera> ().rect = new Rect (0, 0, 1, 1);
	}
}
