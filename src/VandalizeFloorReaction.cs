/*
 * When an enemy-tagged collider enters this trigger, it stops the enemy's NavMeshAgent, raises the
 * static fearAnimationCake event and plays the reaction sound. Five seconds later it asks the HUD
 * found at Start to show the level win.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Prime31;

public class VandalizeFloorReaction : MonoBehaviour
{
    HUD mHud;
    public AudioSource vandalizeReact;
    public static event BasicCallBack fearAnimationCake ;

    // Use this for initialization
    void Start()
    {
        mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
    }

	void OnTriggerEnter(Collider other)
    {
		if (other.gameObject.tag == Constant.TAG.ENEMY) 
        {
            other.gameObject.GetComponent<NavMeshAgent>().speed = 0f;
			
			fearAnimationCake();
            vandalizeReact.Play();
            Invoke("LevelComplete", 5f);
		}

    }

    void LevelComplete(){
        
        mHud.ShowLevelWin();
    }

}
