using UnityEngine;

public class EnemyAnimationController : MonoBehaviour
{
	Animator animator;

	void Awake()
	{
		animator = GetComponent<Animator> ();
	}

	// Both events are invoked without a null check, so a level that has them needs this listener.
	void OnEnable()
	{
		BlanketTrigger.OnReachedAtRoom += PlayScared;
		VandalizeFloorReaction.fearAnimationCake += PlayScared;
	}

	void OnDisable()
	{
		BlanketTrigger.OnReachedAtRoom -= PlayScared;
		VandalizeFloorReaction.fearAnimationCake -= PlayScared;
	}

	void PlayScared()
	{
		ChnageAnimationState (Enemy_States.Scared);
	}

	public void ChnageAnimationState(Enemy_States state)
	{
		animator.SetInteger ("State", (int)state);
	}
}
