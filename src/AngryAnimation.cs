/*
 * Whenever this component is enabled, sets the first active enemy-tagged object's animation state
 * to Angry.
 */
using UnityEngine;

public class AngryAnimation : MonoBehaviour
{
	void OnEnable()
	{
		GameObject.FindGameObjectWithTag (Constant.TAG.ENEMY).GetComponent<EnemyAnimationController> ().ChnageAnimationState (Enemy_States.Angry);
	}
}
