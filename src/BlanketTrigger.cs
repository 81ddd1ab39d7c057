/*
 * When an enemy-tagged collider enters this trigger, it raises OnReachedAtRoom and, five seconds
 * later, asks the HUD cached in Start to show the level win.
 */
using UnityEngine;

public class BlanketTrigger : MonoBehaviour 
{
	private HUD mHud;
    public static event BasicCallBack OnReachedAtRoom;
	// Use this for initialization
	void Start () {
		mHud = GameObject.FindGameObjectWithTag (Constant.TAG.HUD).GetComponent<HUD>();
	}
	
    void OnTriggerEnter(Collider other)
    {
		if (other.gameObject.tag==Constant.TAG.ENEMY) 
		{
            OnReachedAtRoom();
			Invoke("levelWinSituation",5f);
		}
    }
	void levelWinSituation ()
	{
		mHud.ShowLevelWin ();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
