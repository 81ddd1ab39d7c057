/*
 * Holds the UI fields for one offer entry, and loads scene index 2 on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffersPanel : MonoBehaviour {
  
  public Text Title, CompanyName,PrizeValue, City, Info;

  public Image Image, Featured;

  public string CampaignID;

  public void LoadLevel(){
    Application.LoadLevel(2);
  }
}
