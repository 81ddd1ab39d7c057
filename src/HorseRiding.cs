/*
 * Unity component whose empty Start and Update hooks give it no behaviour.
 */
using UnityEngine;

public class HorseRiding : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
