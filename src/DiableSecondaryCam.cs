using UnityEngine;
using UnityEngine.Events;

public class DiableSecondaryCam : MonoBehaviour {

	public int episodeNumber;
	// Use this for initialization
	void Start () {
		// Checked once at Start; later changes to Constant.CurrEP never hide it.
		if (Constant.CurrEP == episodeNumber) {
			gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}


}
