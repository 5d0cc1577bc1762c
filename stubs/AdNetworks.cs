// Stand-ins for the AdMob, Unity Ads and Vungle plug-ins: no ad is fetched; each prints what it shows, and a ready rewarded video ends in AdsManager.VideoRewardSuccess.
using UnityEngine;

public class AdmobHandler : StandIn<AdmobHandler>
{
    public bool isReady = true;

    public void RequestInterstitial() { Debug.Log("AdMob: interstitial requested"); }

    public void ShowIntersitial() { Debug.Log(isReady ? "AdMob: interstitial shown" : "AdMob: no interstitial loaded"); }

    /// <summary>
    /// The reward is paid inside the request call itself, with no ad loaded or watched; a real
    /// rewarded video answers only after the player finishes it.
    /// </summary>
    public void RequestRewardBasedVideo()
    {
        Debug.Log("AdMob: rewarded video requested");
        if (isReady)
        {
            Debug.Log("AdMob: rewarded video watched");
            AdsManager.Instance.VideoRewardSuccess();
        }
        else
        {
            AdsManager.Instance.SendMessage("AdmobVideoHandler", false);
        }
    }
}

public class UnityVideoHandler : StandIn<UnityVideoHandler>
{
    public bool isReady = true;

    public bool ShowRewardedAd()
    {
        if (!isReady) return false;
        Debug.Log("Unity Ads: rewarded video watched");
        AdsManager.Instance.VideoRewardSuccess();
        return true;
    }

    public bool ShowNormalVideodAd()
    {
        if (isReady) Debug.Log("Unity Ads: video ad shown");
        return isReady;
    }
}

public class VungleAdsHandler : StandIn<VungleAdsHandler>
{
    public bool isReady = true;

    public bool ShowRewardAd()
    {
        if (!isReady) return false;
        Debug.Log("Vungle: rewarded video watched");
        AdsManager.Instance.VideoRewardSuccess();
        return true;
    }
}
