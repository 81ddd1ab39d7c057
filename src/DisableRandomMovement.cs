using UnityEngine;

public class DisableRandomMovement : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnEnable(){
		// Checked on each enable; needs a WayPointMovement on the same object.
		if (Constant.CurrLevel == 3) {
			gameObject.GetComponent<WayPointMovement> ().moveRandomInWayPoints = false;
		}
	}
}
