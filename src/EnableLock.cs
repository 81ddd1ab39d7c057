using UnityEngine;

public class EnableLock : MonoBehaviour {

    public GameObject Lock;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider Other)
    {
        // Only the player reveals the lock; once shown, it is never hidden here.
        if (Other.gameObject.tag == Constant.TAG.PLAYER)
        {
            Lock.SetActive(true);
        }
    }
}
