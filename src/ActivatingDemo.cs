using UnityEngine;

public class ActivatingDemo : MonoBehaviour
{

	public GameObject nextObj;
	public float _time = 5f;
	// Use this for initialization
	void Start ()
	{
		// After _time seconds (5 by default), hands over to nextObj.
		Invoke ("ShowNext", _time);
	}

	void ShowNext ()
	{
		nextObj.SetActive (true);
		// nextObj is shown before this object turns itself off.
		gameObject.SetActive (false);
	}
	// Update is called once per frame
	void FixedUpdate ()
	{
	}
}
