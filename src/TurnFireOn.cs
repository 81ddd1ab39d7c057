/*
 * On enable, closes the Trap door if there is one, then turns on the enemy's fire.
 */
using UnityEngine;

public class TurnFireOn : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnEnable()
    {
        // Without a Trap-tagged object the door step is skipped and only the fire is lit.
        if(GameObject.FindGameObjectWithTag("Trap"))
        {
            GameObject.FindGameObjectWithTag("Trap").GetComponent<OpenDoor>().DoorTriggerClose();
        }

        GameObject.FindGameObjectWithTag(Constant.TAG.ENEMY).GetComponent<EnableFire>().TurnOnFire();
    }
}
