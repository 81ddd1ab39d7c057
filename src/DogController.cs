/*
 * Walks a dog through an array of waypoints with a NavMeshAgent. Enabling calls Init, which starts
 * the Move coroutine. Move waits, then calls MoveToNextPosition unless the dog is distracted or
 * alert, and that method picks the next index, turns on its collider and sends the agent there.
 * When the dog reaches a waypoint trigger, it stops, plays that waypoint's animation, turns, and
 * starts Move again with the waypoint's wait time. DistractWithTrack sends the dog to a point
 * instead and checks until it arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DogController : MonoBehaviour {
    public bool isLoop;
    public bool isDistracted;
    public bool isAlert;
    public bool moveRandomInWayPoints;
    /// <summary>
    /// Index of the waypoint the dog is heading to. The value -1 means none is chosen yet, so in
    /// sequential mode the first MoveToNextPosition goes to index 0.
    /// </summary>
    public int nextLocation = -1;
    public int tempLocation = -1;
    public Animator dogAnimator;
    public WayPoint[] wayPointsData;

    int currentLocation = -1;

    NavMeshAgent NavAgent ;

	int enemyInteractionTime ;

	void Awake() {
		NavAgent = GetComponent<NavMeshAgent> ();
	}
    private void OnEnable() {
        Init();
    }

	void OnTriggerEnter(Collider objCollider) {
		if (objCollider.gameObject.tag == Constant.TAG.WAY_POINT && nextLocation < wayPointsData.Length 
			&& !isAlert) {
            // Turning off the reached waypoint's collider stops the trigger from firing again.
            // MoveToNextPosition turns on only the next target's collider.
            objCollider.GetComponent<BoxCollider>().enabled = false;
            if (nextLocation >= 0) {
                NavAgent.speed = 0;
                // set animation when dog stops at waypoint
                dogAnimator.SetInteger("State", (int)wayPointsData[tempLocation].animationToPlay);
                lookAtTarget(wayPointsData[nextLocation].transform.eulerAngles, 0.01f, true);
                StartCoroutine(Move(wayPointsData[nextLocation].waitTime));
            }
        }
	}

    public IEnumerator Move(float waitTime) {
        
        yield return new WaitForSeconds(waitTime);
        if (isDistracted) {

        }
        else if (!isAlert) {
            MoveToNextPosition();
        }
    }

    public void MoveToNextPosition() {
        if (!moveRandomInWayPoints) {
            // With three waypoints and looping on, reaching index 2 resets the index to -1, so the
            // lines below move on to 0. Without looping, the dog stays at the last waypoint.
            if (nextLocation == wayPointsData.Length - 1 && isLoop) {
                nextLocation = -1;
                currentLocation = nextLocation;
            }
            else if (nextLocation == wayPointsData.Length - 1) {
                return;
            }
            currentLocation = nextLocation;
            nextLocation = nextLocation + 1;
            tempLocation = nextLocation;
        }
        else {
            currentLocation = nextLocation;
            // The upper bound is exclusive, so this gives 0 to Length-1, and the same waypoint can
            // be chosen again.
            nextLocation = Random.Range(0, wayPointsData.Length);
            tempLocation = nextLocation;
        }

        wayPointsData[nextLocation].GetComponent<BoxCollider>().enabled = true;

        if (NavAgent.enabled) {
            NavAgent.speed = wayPointsData[tempLocation].navAgentSpeed;
            dogAnimator.speed = wayPointsData[tempLocation].animationSpeedToReachWaypoint;
            dogAnimator.SetInteger("State", (int)wayPointsData[tempLocation].animationToReachWaypoint);
            NavAgent.SetDestination(wayPointsData[tempLocation].transform.position);
        }
    }

    void Distract(Vector3 distractPoint, Enemy_States enemyStateForDistract = Enemy_States.Run) {
        NavAgent.SetDestination(distractPoint);
        // In sequential mode, stepping back one index makes the increment on resuming aim at the
        // waypoint that was cut off. For example, heading to 2 becomes 1 here, then 2 again.
        if (nextLocation != 0)
            nextLocation--;

        foreach (var w in wayPointsData) {
            w.GetComponent<Collider>().enabled = false;
        }

        NavAgent.speed = 2f;
        GetComponent<EnemyAnimationController>().ChnageAnimationState(enemyStateForDistract);
        isDistracted = true;
    }

    public void DistractWithTrack(Vector3 distractPoint) {
        CancelInvoke();
        Distract(distractPoint, Enemy_States.Walk);
        StartCoroutine(TrackEnemyDistract());
    }

    IEnumerator TrackEnemyDistract() {
        yield return new WaitForSeconds(.5f); // try after 0.5 second again

        // Recovery needs the dog within 1 unit and not alert; otherwise the check repeats every
        // 0.5 seconds.
        if (NavAgent.isOnNavMesh && NavAgent.remainingDistance < 1 && !isAlert) {
            NavAgent.speed = 0;
            GetComponent<EnemyAnimationController>().ChnageAnimationState(Enemy_States.IDLE);
            isDistracted = false;
            // Move now finds isDistracted false, so the patrol starts again after five seconds.
            redowayPointsMovement(5f);
        }
        else {
            StartCoroutine(TrackEnemyDistract());
        }
    }
    public void Init(float startDelay = 0) {
        StopCoroutine("Move");
        StartCoroutine(Move(startDelay));
    }

    public void redowayPointsMovement(float delay = 0) {
        StartCoroutine(Move(delay));
    }

	void lookAtTarget(Vector3 targetAngle, float time, bool isLocal) {
        Debug.Log("Rotation Angle is " + targetAngle);
        iTween.RotateTo(gameObject, iTween.Hash("rotation", targetAngle, "time", time, "islocal", isLocal));
	}
}
