using UnityEngine;
using System.Collections;

/// <summary>
/// Shows its button while the player camera is inside the trigger; the button collects the
/// object.
/// </summary>
public class Interactable : MonoBehaviour
{
	public GameObject interactionBtn;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM) {
			interactionBtn.SetActive (true);
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == Constant.TAG.PLAYER_CAM) {
			interactionBtn.SetActive (false);
		}
	}

	public virtual void onInteraction()
	{
		interactionBtn.SetActive (false);
		StartCoroutine (CollectObject (gameObject));
	}

	public virtual IEnumerator CollectObject(GameObject collectObj)
	{
		collectObj.SetActive (false);
		yield return null;
	}
}
