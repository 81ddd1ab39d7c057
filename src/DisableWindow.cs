using UnityEngine;

public class DisableWindow : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Hidden in level 3 only, checked once at Start.
		if (Constant.CurrLevel == 3) {
			gameObject.SetActive (false);
		}
	}
}
