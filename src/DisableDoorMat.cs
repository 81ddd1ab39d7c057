using UnityEngine;

public class DisableDoorMat : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Hidden in level 8 only, checked once at Start.
		if (Constant.CurrLevel == 8) {
			gameObject.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
