using UnityEngine;

/// <summary>
/// The neighbour's route; he can be sent elsewhere and, after the encounter time, walks to the
/// player.
/// </summary>
public class WayPointMovement : GenericWayPointMovement
{
	public void RedirectPath(WayPoint point)
	{
		CancelInvoke ("MoveToNextPosition");
		MoveTo (point);
	}

	public void SetEnemyEncounterTime(float time)
	{
		CancelInvoke ("EncounterPlayer");
		Invoke ("EncounterPlayer", time);
	}

	public void StopEncounterCode()
	{
		CancelInvoke ("EncounterPlayer");
	}

	void EncounterPlayer()
	{
		CancelInvoke ("MoveToNextPosition");
		target = null;
		navAgent.speed = 2;
		navAgent.SetDestination (GameObject.FindGameObjectWithTag (Constant.TAG.PLAYER).transform.position);
	}
}
