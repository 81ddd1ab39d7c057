/*
 * Matches the active state of the first child of the object tagged Collection to this object:
 * enabling this object shows that child, and disabling it hides the child.
 */
using UnityEngine;

public class EnableInteractionButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable() {
        // Nothing happens when no object has the Collection tag.
        if (GameObject.FindGameObjectWithTag("Collection") != null)
        {
            GameObject.FindGameObjectWithTag("Collection").transform.GetChild(0).gameObject.SetActive(true);
        }
	}

	void OnDisable() {
        if (GameObject.FindGameObjectWithTag("Collection") != null)
        {
            GameObject.FindGameObjectWithTag("Collection").transform.GetChild(0).gameObject.SetActive(false);
        }      
	}
}
