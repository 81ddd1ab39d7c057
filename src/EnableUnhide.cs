/*
 * When an object tagged as an enemy enters this trigger, it logs a design event for the current
 * level, shows the HUD unhide tutorial panel, updates the hint instruction and marks the hide
 * tutorial as played.
 */
using UnityEngine;

public class EnableUnhide : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        // Every time an enemy enters, all four steps run again.
        if (other.gameObject.tag == Constant.TAG.ENEMY)
        { 
            Constant.LogDesignEvent("Level" + Constant.CurrLevel + ":UnHideTutorial:Start");
            GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>().EnableUnHideTutorialPanel();
            GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>().UpdateInstruction();
            PreferenceManager.setHideTutorialPlayed(1);
        }
    }
}
