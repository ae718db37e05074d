/*
 * Loads a bottom smart banner on request and destroys it on close, through one instance kept
 * across scenes.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The banner shown during a game.
/// </summary>
public class elriVioGBannerAds : MonoBehaviour
{
    public static elriVioGBannerAds Instance;

    BannerView bannerView;
    string bannerId = "YOUR_BANNER_AD_UNIT_ID";

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void RequestBAd()
    {
        bannerView = new BannerView(bannerId, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }

    public void CloseBAd()
    {
        // A close before any request does nothing, because the field is still null.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }
}
