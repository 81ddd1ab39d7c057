using UnityEngine;

public class EnableFire : MonoBehaviour {
    public GameObject Fire;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Public so it can be called from an event or animation.
    /// </summary>
    public void TurnOnFire()
    {
        Fire.SetActive(true);
    }
}
