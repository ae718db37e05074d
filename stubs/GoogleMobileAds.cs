// Stand-in for the ad network (GoogleMobileAds.Api and its AppLovin mediation): an ad loads only
// while the network is reachable, a shown ad is spent until it is loaded again, and each show
// prints a line. Showing a rewarded video raises its reward, then its close.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class Reward : EventArgs
    {
    }

    // What a rewarded video and an interstitial share: loaded only while online, spent when shown.
    public class LoadedAd
    {
        bool loaded;

        protected void Load()
        {
            // In this stub a load succeeds at once, decided by reachability, whereas the SDK loads
            // over the network and reports the result later.
            loaded = Application.internetReachability != NetworkReachability.NotReachable;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        protected bool Spend(string what)
        {
            if (!loaded) return false;
            loaded = false;
            Console.WriteLine("[ad] " + what);
            return true;
        }
    }

    public class RewardBasedVideoAd : LoadedAd
    {
        internal static RewardBasedVideoAd instance;

        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Load();
        }

        public void Show()
        {
            // In this stub the reward and then the close fire at once inside Show, whereas the SDK
            // raises them later, after the player watches and closes the video.
            if (!Spend("rewarded video")) return;
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd : LoadedAd
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            Spend("interstitial");
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class BannerView
    {
        bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            shown = Application.internetReachability != NetworkReachability.NotReachable;
            if (shown) Console.WriteLine("[ad] banner shown");
        }

        public void Destroy()
        {
            if (shown) Console.WriteLine("[ad] banner closed");
            shown = false;
        }
    }
}

namespace GoogleMobileAds.Api.Mediation.AppLovin
{
    public static class AppLovin
    {
        public static bool hasUserConsent, isAgeRestrictedUser, initialized;

        public static void SetHasUserConsent(bool hasUserConsent)
        {
            AppLovin.hasUserConsent = hasUserConsent;
        }

        public static void SetIsAgeRestrictedUser(bool isAgeRestrictedUser)
        {
            AppLovin.isAgeRestrictedUser = isAgeRestrictedUser;
        }

        public static void Initialize()
        {
            initialized = true;
        }
    }
}
