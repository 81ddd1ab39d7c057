/*
 * Caches the HUD component of the object tagged HUD in Start. On trigger enter and exit it sorts
 * the other collider by tag, collectable or destructable. On enter, collectables are further split
 * by active scene name and, in GamePlay, by Constant.CurrLevel being above 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CollectAbleObjects : MonoBehaviour {

    private HUD mHud;
    void Start() {
        mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
    }

    // Update is called once per frame
    void Update() {

    }

    private void OnTriggerEnter(Collider other) {

        if (other.gameObject.tag == Constant.TAG.COLLECTABLE) {

            // Scene names are compared as exact strings, so renaming a scene changes which branch
            // runs.
            if (SceneManager.GetActiveScene().name == "GamePlay")
            {
                if (Constant.CurrLevel > 1 && RayCastObject(transform, other.transform, Constant.TAG.COLLECTABLE))
                {
                }
            }
            else if (SceneManager.GetActiveScene().name == "CrazyScientistGamePlay")
            {
            }


        }
        else if (other.gameObject.tag == Constant.TAG.DESTRUCTABLE) {

            if (RayCastObject(transform, other.transform, Constant.TAG.DESTRUCTABLE))
            {
            }
        }
    }

    bool RayCastObject( Transform from, Transform to, string tag ) {
        
        return true;
    }

    private void OnTriggerExit(Collider other) {

        if (other.gameObject.tag == Constant.TAG.COLLECTABLE) {
        }
        else if (other.gameObject.tag == Constant.TAG.DESTRUCTABLE) {
            
        }
    }
}
