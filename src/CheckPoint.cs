/*
 * On player trigger entry, turns off the first BoxCollider so the checkpoint fires once, shows the
 * HUD level win and, if set, activates flashCam one second later.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
    public GameObject flashCam;
    // Use this for initialization
    void Start () {
		
	}

    private void OnTriggerEnter( Collider other ) {

        if (other.gameObject.tag == Constant.TAG.PLAYER)
        {
            GetComponent<BoxCollider>().enabled = false;

            if ( flashCam != null )
                Invoke("EnableCam", 1);
            GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>().ShowLevelWin();
        }
    }

    void EnableCam() {
        flashCam.SetActive( true );
    }
}
