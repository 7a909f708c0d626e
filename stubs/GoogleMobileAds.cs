// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): no network. Ads load at once, or fail while
// the host's NoFill switch is on, and print when shown; an interstitial stays up until CloseShown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Host.Print("MobileAds.Initialize " + appId);
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdRequest
    {
        public Dictionary<string, string> extras = new Dictionary<string, string>();

        public class Builder
        {
            AdRequest request = new AdRequest();
            public Builder AddExtra(string key, string value) { request.extras[key] = value; return this; }
            public AdRequest Build() => request;
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
        public override string ToString() => "AdFailedToLoadEventArgs: " + Message;
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) => OnAdLoaded?.Invoke(this, EventArgs.Empty);
        public void Show() => Host.Print("AdMob banner shown");
        public void Hide() => Host.Print("AdMob banner hidden");
    }

    public class InterstitialAd
    {
        // Host side: loads fail while NoFill is on; Showing is the ad on screen.
        public static bool NoFill;
        public static InterstitialAd Showing;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            if (NoFill)
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
            else
            {
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            Showing = this;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Host.Print("AdMob interstitial shown");
        }

        public void Destroy() => loaded = false;

        // Host side: the user closes the ad on screen.
        public static void CloseShown()
        {
            InterstitialAd ad = Showing;
            Showing = null;
            ad?.OnAdClosed?.Invoke(ad, EventArgs.Empty);
        }
    }
}
