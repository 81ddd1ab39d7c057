using UnityEngine;

public class DisablePicture : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Hidden in level 9 only, checked once at Start.
		if (Constant.CurrLevel == 9) {
			gameObject.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
