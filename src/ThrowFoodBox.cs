/*
 * Each time this is enabled, the player camera's PlaceFoodBox throws its box.
 */
using UnityEngine;

public class ThrowFoodBox : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnEnable()
    {
        GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER_CAM).GetComponent<PlaceFoodBox>().ThrowBox();
    }
}
