using UnityEngine;

public class Check : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Checked on every activation, so the object stays hidden outside level 1.
	/// </summary>
	void OnEnable(){
		if (Constant.CurrLevel != 1) {
			gameObject.SetActive (false);
		}
	}
}
