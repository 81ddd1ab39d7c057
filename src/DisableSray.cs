/*
 * Each time the object is enabled, it deactivates itself four seconds later.
 */
using UnityEngine;

public class DisableSray : MonoBehaviour
{

	void OnEnable ()
	{
		Invoke ("SprayDisable", 4f);
	}

	void SprayDisable ()
	{
		gameObject.SetActive (false);
	}
}
