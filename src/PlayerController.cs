/*
 * Caches the Controller3DExample speeds at Start so that ResetMovementAndRotationSpeeds can
 * restore them after other code changes them.
 */
using UnityEngine;
using JoyStickNew;

public class PlayerController : MonoBehaviour
{
	// 1 while the unhide tutorial waits for the player to come out.
	public int hideTutorialValue;
	public CameraFollowExample myCameraFollowExample;
	public GameObject myCNControl;

	Controller3DExample controller;
	float movementSpeed, rotationSpeed;

	void Start()
	{
		controller = GetComponent<Controller3DExample> ();
		movementSpeed = controller.movementSpeed;
		rotationSpeed = controller.rotationSpeed;
	}

	/// <summary>
	/// Called before Start has run, controller is still null and this throws.
	/// </summary>
	public void ResetMovementAndRotationSpeeds()
	{
		controller.movementSpeed = movementSpeed;
		controller.rotationSpeed = rotationSpeed;
	}
}
