using UnityEngine;

public class ContinuousRotation : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// iTween counts -10 as revolutions over 100 s: 36 degrees per second, linear, looping
		// forever.
		iTween.RotateBy (gameObject, iTween.Hash ("y", -10, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.loop, "time", 100f));
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
