/*
 * Deactivates its object at Start when Constant.CurrLevel equals levelNumber.
 */
using UnityEngine;

public class DisableObject : MonoBehaviour {

	public int levelNumber = -1;

	// Use this for initialization
	void Start () {
		if (Constant.CurrLevel == levelNumber) {
			gameObject.SetActive (false);
		}
	}
}
