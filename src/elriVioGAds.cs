using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Rewarded video and interstitial. The video's reward continues the game that asked for it, or in
/// the menu adds one life (777 stored units).
/// </summary>
public class elriVioGAds : MonoBehaviour
{
    public static elriVioGAds Instance;

    public bool isInGame;
    public RewardBasedVideoAd rewardBasedVideoAds;
    InterstitialAd interstitial;

    // true continues the normal mode, false the dynamic mode
    bool normalSwicth = true;

    string rewardedId = "YOUR_REWARDED_AD_UNIT_ID";
    string interstitialId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);

        rewardBasedVideoAds = RewardBasedVideoAd.Instance;
        rewardBasedVideoAds.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideoAds.OnAdClosed += HandleRewardBasedVideoClosed;
        RequestRBVAd();
        RequestIAd();
    }

    void RequestRBVAd()
    {
        rewardBasedVideoAds.LoadAd(new AdRequest.Builder().Build(), rewardedId);
    }

    void RequestIAd()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void setToNormalSwicth()
    {
        normalSwicth = true;
    }

    public void setToDinamicSwicth()
    {
        normalSwicth = false;
    }

    public void ShowRBVAd()
    {
        if (rewardBasedVideoAds.IsLoaded())
        {
            rewardBasedVideoAds.Show();
        }
    }

    public void ShowIAd()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        RequestIAd();
    }

    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        if (isInGame)
        {
            if (normalSwicth)
            {
                BehaviorM.BehaviorMInstance.continuar();
            }
            else
            {
                BehaviorMDinamic.BehaviorMDinamicInstance.continuar();
            }
        }
        else
        {
            PlayerPrefs.SetInt("vidas", PlayerPrefs.GetInt("vidas") + 777);
            ControlMenu.Instance.updateVidas();
        }
    }

    void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        RequestRBVAd();
        // the menu shows the button again once the next video is loaded
        if (!isInGame)
        {
            ControlMenu.Instance.showButtonVerVideosifLoaded();
        }
    }
}
