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
        // Edits quaternion components directly, not Euler angles, and w becomes 0.
        AC.transform.rotation= new Quaternion(AC.transform.rotation.x-10,AC.transform.rotation.y,AC.transform.rotation.z,0);
    }
}
