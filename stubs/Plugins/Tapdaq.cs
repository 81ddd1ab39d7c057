// Stand-in for the Tapdaq ad SDK (an ad service: no network, no real ads). A load makes that ad
// ready and reports it available; a show needs a ready ad and uses it up. A cross-promotion
// shows a blank placeholder sprite; a rewarded video calls back with a reward.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum AdTypes { Interstitial, Video, Rewarded, CPOverAll, CPCategory }
public enum AdSizes { Small, Large }

namespace Tapdaq
{
    public class TDVideoReward
    {
        public int RewardAmount;
    }
}

public class TapdaqManager : SingeltonBase<TapdaqManager>
{
    readonly HashSet<(AdTypes, AdSizes)> ready = new HashSet<(AdTypes, AdSizes)>();
    Action<AdTypes, AdSizes> onAdAvailable;

    public void InitTapdaq(Action<AdTypes, AdSizes> onAdAvailable, Action onInitialized)
    {
        this.onAdAvailable = onAdAvailable;
        onInitialized();
    }

    public void LoadCrossPromotion(AdTypes type, AdSizes size)
    {
        ready.Add((type, size));
        onAdAvailable?.Invoke(type, size);
    }

    public void LoadAd(AdTypes type) => LoadCrossPromotion(type, AdSizes.Small);

    bool Use(AdTypes type, AdSizes size = AdSizes.Small)
    {
        bool shown = ready.Remove((type, size));
        Debug.Log("Tapdaq: " + type + (shown ? " shown" : " not loaded"));
        return shown;
    }

    public void ShowCrosspromotionAd(Image image, AdTypes type, AdSizes size)
    {
        if (Use(type, size)) image.sprite = new Sprite { name = "Ad placeholder" };
    }

    public void CrosspromotionAction(string action, AdTypes type) => Debug.Log("Tapdaq: " + action + " on " + type);

    public void ShowInterstitial() => Use(AdTypes.Interstitial);

    public void ShowVideo() => Use(AdTypes.Video);

    public void ShowRewardedVideo(Action<Tapdaq.TDVideoReward> onReward)
    {
        if (Use(AdTypes.Rewarded)) onReward(new Tapdaq.TDVideoReward { RewardAmount = 1 });
    }

    public bool IsRewardedAdReady() => ready.Contains((AdTypes.Rewarded, AdSizes.Small));
}
