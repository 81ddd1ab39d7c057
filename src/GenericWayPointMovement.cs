using UnityEngine;

/// <summary>
/// Walks its NavMeshAgent along wayPointsData, waiting at each waypoint for its wait time.
/// </summary>
public class GenericWayPointMovement : MonoBehaviour
{
	public WayPoint[] wayPointsData;
	public bool moveRandomInWayPoints;
	public event BasicCallBack OnWayPointReached;

	protected NavMeshAgent navAgent;
	protected WayPoint target;
	int nextLocation;

	public virtual void OnEnable()
	{
		navAgent = GetComponent<NavMeshAgent> ();
		nextLocation = 0;
		MoveTo (wayPointsData [0]);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.WAY_POINT && target && other.gameObject == target.gameObject) {
			navAgent.speed = 0;
			if (OnWayPointReached != null)
				OnWayPointReached ();
			Invoke ("MoveToNextPosition", target.waitTime);
		}
	}

	void MoveToNextPosition()
	{
		if (moveRandomInWayPoints) {
			// Any waypoint but the one just reached.
			nextLocation = (nextLocation + Random.Range (1, wayPointsData.Length)) % wayPointsData.Length;
		} else if (nextLocation == wayPointsData.Length - 1) {
			// The route is over.
			target = null;
			PerformAction ();
			return;
		} else {
			nextLocation++;
		}
		MoveTo (wayPointsData [nextLocation]);
	}

	protected void MoveTo(WayPoint point)
	{
		target = point;
		navAgent.speed = point.navAgentSpeed;
		navAgent.SetDestination (point.transform.position);
	}

	public virtual void PerformAction()
	{
	}
}
