using UnityEngine;

public class DisableDetection : MonoBehaviour
{
	bool isAlert;
	public WayPointMovement CineCam;
	// Use this for initialization
	void Start ()
	{
		// Needs an AlertComponent on the alert-tagged object; detection stops as soon as this
		// starts.
		GameObject.FindGameObjectWithTag ("alert").GetComponent<AlertComponent> ().StopLookingForTarget ();
		BindEvent ();
	}

	void BindEvent ()
	{
		CineCam = GameObject.FindGameObjectWithTag ("Enemy").GetComponent<WayPointMovement> ();
		CineCam.OnWayPointReached += DisableNeighborDetection;
	}

	void OnEnable ()
	{
	}
	void OnDisable ()
	{
			CineCam.OnWayPointReached -= DisableNeighborDetection;
	}

	//while enemy at waypoint 3, disable neighbor detection until enemy reach upstairs...
	void DisableNeighborDetection ()
	{
			// Looks the alert up again on every call instead of caching it.
			GameObject.FindGameObjectWithTag ("alert").GetComponent<AlertComponent> ().StopLookingForTarget ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
