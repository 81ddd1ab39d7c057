using UnityEngine;
using System.Collections;

/// <summary>
/// Throws at the player every attackInterval seconds through its ThrowStoneToObject, while
/// shouldAttackOnPlayer is set.
/// </summary>
public class ThrowWeaponToPlayer : MonoBehaviour
{
	public bool shouldAttackOnPlayer = true;
	public float attackInterval = 3f;

	void Start()
	{
		StartCoroutine (Attack ());
	}

	IEnumerator Attack()
	{
		while (true) {
			yield return new WaitForSeconds (attackInterval);
			if (shouldAttackOnPlayer) {
				GetComponent<ThrowStoneToObject> ().ThrowStone ();
			}
		}
	}
}
