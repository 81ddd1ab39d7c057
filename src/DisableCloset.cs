using UnityEngine;

public class DisableCloset : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Hidden in level 6 only, checked once at Start.
		if (Constant.CurrLevel == 6) {
			gameObject.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
