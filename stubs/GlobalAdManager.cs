// Stand-in for the ad service: a video ad is there while hasVideoAds is set, and watching it calls back at once.
using UnityEngine;

public class GlobalAdManager : CustomUnitySingletonPersistent<GlobalAdManager>
{
    public bool hasVideoAds = true;

    public void showVideoAds(System.Action onWatched)
    {
        if (hasVideoAds) onWatched();
    }

    public void showInterstitialAds(int index)
    {
        Debug.Log("Interstitial ad " + index + " shown");
    }
}
