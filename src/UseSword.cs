/*
 * swordFighting shows the sword object; nothing here hides it again.
 */
using UnityEngine;

public class UseSword : MonoBehaviour
{
	public GameObject sword;

	public void swordFighting()
	{
		sword.SetActive (true);
	}
}
