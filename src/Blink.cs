/*
 * Swaps this object's UI Image between two and One every speed seconds for as long as the object
 * stays active, starting again on each enable.
 */
using UnityEngine;
using System.Collections;

public class Blink : MonoBehaviour {

	public Sprite One;
	public Sprite two;
	public float speed=0.2f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable(){
		StartCoroutine(Blinking());
	}
	IEnumerator Blinking()
	{
		while(gameObject.activeSelf)
		{
			yield return new WaitForSeconds(speed);
			gameObject.GetComponent<UnityEngine.UI.Image>().sprite=two;
			yield return new WaitForSeconds(speed);

			gameObject.GetComponent<UnityEngine.UI.Image>().sprite=One;
		}
	}
}
