/*
 * Turns the door object back to zero local rotation over one second through iTween.
 */
using UnityEngine;

public class OpenDoor : MonoBehaviour
{
	public GameObject door;

	public void DoorTriggerClose()
	{
		iTween.RotateTo (door, iTween.Hash ("rotation", Vector3.zero, "time", 1f, "islocal", true));
	}
}
