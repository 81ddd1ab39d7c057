/*
 * Public handlers for UI buttons that forward to the TapdaqManager singleton. They initialise it,
 * load and show cross-promotion ads at small or large size in the matching Image, load and show
 * interstitial, video and rewarded video ads, and display the reward. Start caches the manager, so
 * these handlers need Start to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class TapdaqDemoGUI : MonoBehaviour
{
	public Image overallImg, categoryImg, overallImgLarge, categoryImgLarge;
	public Text rewardtxt;
	private TapdaqManager mgr;

	void Start ()
	{		
		mgr = TapdaqManager.Instance;
	}

	public void OnAdAvailable (AdTypes type, AdSizes AdSize)
	{
		Debug.Log ("Demo: Ad Is Available. [Type: " + type.ToString () + ", Size: " + AdSize);
	}

	public void onTapdaqInitialized ()
	{
	}

	public void Init ()
	{
		Debug.Log ("Demo: Init");
		// Registers OnAdAvailable and onTapdaqInitialized as the manager's callbacks.
		mgr.InitTapdaq (OnAdAvailable, onTapdaqInitialized);
	}

	public void RequestoverAll ()
	{
		mgr.LoadCrossPromotion (AdTypes.CPOverAll, AdSizes.Small);
	}

	public void RequestoverAllLarge ()
	{
		mgr.LoadCrossPromotion (AdTypes.CPOverAll, AdSizes.Large);
	}

	public void RequestCategory ()
	{
		mgr.LoadCrossPromotion (AdTypes.CPCategory, AdSizes.Small);
	}

	public void RequestCategoryLarge ()
	{
		mgr.LoadCrossPromotion (AdTypes.CPCategory, AdSizes.Large);
	}

	public void ShowOverAll ()
	{
		// Each Show method draws into the Image paired with its type and size, for example
		// overallImgLarge for CPOverAll at Large.
		mgr.ShowCrosspromotionAd (overallImg, AdTypes.CPOverAll, AdSizes.Small);
	}

	public void ShowOverAllLarge ()
	{
		mgr.ShowCrosspromotionAd (overallImgLarge, AdTypes.CPOverAll, AdSizes.Large);
	}

	public void ShowCategory ()
	{
		mgr.ShowCrosspromotionAd (categoryImg, AdTypes.CPCategory, AdSizes.Small);
	}

	public void ShowCategoryLarge ()
	{
		mgr.ShowCrosspromotionAd (categoryImgLarge, AdTypes.CPCategory, AdSizes.Large);
	}

	public void ClickOverAll ()
	{
		// Both click handlers send the same GetItNow action and differ only by ad type.
		mgr.CrosspromotionAction ("GetItNow", AdTypes.CPOverAll);
	}

	public void ClickCategory ()
	{
		mgr.CrosspromotionAction ("GetItNow", AdTypes.CPCategory);
	}

	public void LoadInterstitial ()
	{
		mgr.LoadAd (AdTypes.Interstitial);
	}

	public void ShowInterstitial ()
	{
		mgr.ShowInterstitial ();
	}

	public void LoadVideo ()
	{
		mgr.LoadAd (AdTypes.Video);
	}

	public void ShowVideo ()
	{
		mgr.ShowVideo ();
	}

	public void LoadRewardedVideo ()
	{
		mgr.LoadAd (AdTypes.Rewarded);
	}

	public void ShowRewardedVideo ()
	{
		mgr.ShowRewardedVideo (RewardUser);
	}

	public void RewardUser (Tapdaq.TDVideoReward videoReward)
	{
		// A reward amount of 5 shows as Reward:==5.
		rewardtxt.text = "Reward:==" + videoReward.RewardAmount;
	}

	public void isRewardedAdready ()
	{
		Debug.Log ("Demo: isRewardedAdReady" + mgr.IsRewardedAdReady ());
	}

	#region GUI

	void OnGUI ()
	{
	}

	#endregion
}
