using UnityEngine;

public class door_op : MonoBehaviour {

    public GameObject door;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void open()
    {
       // Rotation is an absolute local 90° yaw, so repeated calls leave the door open rather than
       // turning it further.
       iTween.RotateTo(door, iTween.Hash("rotation", new Vector3(0f, 90f, 0f), "time", 1f, "islocal", true));
    }
}
