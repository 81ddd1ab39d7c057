/*
 * Per-waypoint values; defaults are IDLE, Walk, wait 0, speeds 1.5 and 1.
 */
using UnityEngine;

public class WayPoint : MonoBehaviour
{
	public Enemy_States animationToPlay;
	public Enemy_States animationToReachWaypoint = Enemy_States.Walk;
	public float waitTime;
	public float navAgentSpeed = 1.5f;
	public float animationSpeedToReachWaypoint = 1;
}
