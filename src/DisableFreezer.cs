using UnityEngine;

public class DisableFreezer : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Hidden in level 10 only, checked once at Start.
		if (Constant.CurrLevel == 10) {
			gameObject.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
