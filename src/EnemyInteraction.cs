/*
 * When an enemy-tagged collider enters, sets the first active enemy's animation to Scared, not
 * necessarily the one that entered; subclasses can override this.
 */
using UnityEngine;

public class EnemyInteraction : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.ENEMY) {
			OnInteraction ();
		}
	}

	public virtual void OnInteraction()
	{
		GameObject.FindGameObjectWithTag (Constant.TAG.ENEMY).GetComponent<EnemyAnimationController> ().ChnageAnimationState (Enemy_States.Scared);
	}
}
