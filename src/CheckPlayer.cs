/*
 * Flags whether the object tagged as the player camera is inside this trigger and, on entry, shows
 * the HUD level-win screen once the burger is inactive.
 */
using UnityEngine;

public class CheckPlayer : MonoBehaviour {

	public GameObject burger;
	public bool IsPlayer=true;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM){
			IsPlayer = false;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM){
			IsPlayer = true;
			// A null burger never triggers the win.
			if (burger!=null && burger.activeSelf==false){
				GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>().ShowLevelWin();
			}
		}
	}
}
