/*
 * Hides the menu ad panel's object; throws if menuAd is not assigned.
 */
using UnityEngine;

public class TapdaqHandler : MonoBehaviour
{
	public OffersPanel menuAd;

	public void CloseMenuAd()
	{
		menuAd.gameObject.SetActive (false);
	}
}
