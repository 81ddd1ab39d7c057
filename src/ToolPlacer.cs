/*
 * Each field turns one effect of OnToolPlaced on or off, and most effects run at once. The placed
 * object and the target particle are scheduled through Invoke by method name, so EnableMObject and
 * EnableTarget must keep their names. Two steps reach into the neighbour's WayPointMovement to
 * restart or cancel his walk toward the player.
 */
using UnityEngine;

/// <summary>
/// Places a tool: shows the placed object, plays the sound and, when set, completes the level
/// after a delay.
/// </summary>
public class ToolPlacer : MonoBehaviour
{
	public GameObject mObject;
	public GameObject player;
	public HUD mHud;
	public HintManager hintManager;
	public bool shouldShowTutorial;
	public float mObjectTime;
	public AudioSource mySound;
	public bool showLevelComplete;
	public float waitTimeForLevelComplete;
	public GameObject relatedParticle;
	public GameObject targetParticle;
	public float targetEnableTime;
	public bool shouldUpdateHint;
	public bool shouldSendLog;
	public string logEvent;
	public bool shouldResetEnemyEncounterTimer;
	public float enemyEncounterResetValue;
	public bool shouldStopEnemyEncounterCode;
	public int hintIndexAfterAction;

	public virtual void OnToolPlaced()
	{
		if (shouldShowTutorial)
		{
			// Turns the player to face this placer over one second.
			iTween.RotateTo(player, iTween.Hash("rotation", Quaternion.LookRotation(transform.position - player.transform.position).eulerAngles, "time", 1f));
		}

		Invoke("EnableMObject", mObjectTime);
		if (mySound)
			mySound.Play();

		if (showLevelComplete)
		{
			// Invoked on the HUD, so the win still shows if this object is disabled.
			mHud.Invoke("ShowLevelWin", waitTimeForLevelComplete);
		}
		if (relatedParticle != null)
		{
			relatedParticle.SetActive(false);
		}
		if (targetParticle)
		{
			Invoke("EnableTarget", targetEnableTime);
		}
		if (shouldUpdateHint)
		{
			// Uses the first HintManager found in the scene, not the hintManager field.
			FindObjectOfType<HintManager>().UpdateInstruction();
		}
		if (shouldSendLog)
			if (logEvent.Length > 0)
			{
				// With CurrLevel 2 and logEvent "Ladder", the event is "Level2:Ladder".
				Constant.LogDesignEvent("Level" + Constant.CurrLevel + ":" + logEvent);
			}

		if (shouldResetEnemyEncounterTimer)
		{
			// Needs a WayPointMovement in the scene.
			FindObjectOfType<WayPointMovement>().SetEnemyEncounterTime(enemyEncounterResetValue);
		}
		if (shouldStopEnemyEncounterCode)
		{
			FindObjectOfType<WayPointMovement>().StopEncounterCode();
		}

		// Runs on every call, so a placer left at the default 0 sets hintIndex to 0.
		hintManager.hintIndex = hintIndexAfterAction;
	}

	void EnableMObject()
	{
		mObject.SetActive(true);
	}

	void EnableTarget()
	{
		targetParticle.SetActive(true);
	}
}
