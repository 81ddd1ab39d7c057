/*
 * Hides the object tagged Rope and activates the cinematic object.
 */
using UnityEngine;

public class RopeCut : MonoBehaviour {

	[SerializeField]
	GameObject cinematic;
	public void OnRopeCut()
	{
		GameObject.FindGameObjectWithTag("Rope").SetActive(false);
		cinematic.SetActive(true);
	}
}
