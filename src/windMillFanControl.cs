using UnityEngine;

public class windMillFanControl : MonoBehaviour {

	[SerializeField]
	bool shouldControl;
	Rotate windMillFanRotate;
	[SerializeField]
	float speed = 1;
	
	// Use this for initialization
	void Start () {
		
		// Needs an object named Fans with a Rotate component.
		windMillFanRotate = GameObject.Find("Fans").GetComponent<Rotate>();

		windMillFanRotate.speed=0f;
		
	}
	
	void OnEnable(){
		shouldControl = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(shouldControl){
			// Speed grows without limit: with speed 1 it gains 1 each second.
			windMillFanRotate.speed+=Time.deltaTime*speed;
		}
	}
}
