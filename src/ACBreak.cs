using UnityEngine;

public class ACBreak : MonoBehaviour {
    public GameObject AC;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnEnable(){
        // Tilts the AC 10 degrees back about x.
        AC.transform.eulerAngles= new Vector3(AC.transform.eulerAngles.x-10,AC.transform.eulerAngles.y,AC.transform.eulerAngles.z);
    }
}
