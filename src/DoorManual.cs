using UnityEngine;

public class DoorManual : MonoBehaviour
{
	// A closed door stays shut when something tries to open it.
	public bool isClosedDoor;

	public void OpenDoorManually()
	{
		if (isClosedDoor)
			return;
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", new Vector3 (0f, 90f, 0f), "time", 1f, "islocal", true));
	}

	public void CloseDoorManually()
	{
		iTween.RotateTo (gameObject, iTween.Hash ("rotation", Vector3.zero, "time", 1f, "islocal", true));
	}
}
