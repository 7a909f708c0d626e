/*
 * Wraps the Google Mobile Ads SDK for one banner and one self-renewing interstitial. Start
 * initializes the SDK. RequestBanner and RequestInterstitial each build an ad object, attach
 * logging handlers and load it with the request from createAdRequest. Closing the interstitial, or
 * failing to load it, destroys it and requests a fresh one under the stored ID. ShowInterstitial
 * shows each loaded ad at most once, and repeated load failures stop interstitials altogether.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class AdMob
{
    public BannerView bannerView;
    private InterstitialAd interstitial;

    /// <summary>
    /// Set when an ad is shown and cleared on each new request, which allows one show per loaded
    /// ad.
    /// </summary>
    private bool interstitialShowed = false;
    /// <summary>
    /// Set after too many load failures. Nothing here clears it, so ShowInterstitial returns false
    /// from then on.
    /// </summary>
    private bool interstitialStopped = false;

    private int interstitialFailedCounter = 0;

    /// <summary>
    /// Kept so ReinitializeIterstitial can request again under the same ad unit.
    /// </summary>
    private string interstitialID;
    public void Start()
    {



        string appID = "YOUR_ADMOB_APP_ID";//live


        GoogleMobileAds.Api.MobileAds.Initialize(appID);
    }



    public void RequestBanner(string adID, AdSize adSize, AdPosition adPosition)
    {

        this.bannerView = new BannerView(adID, adSize, adPosition);
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;
        this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        this.bannerView.OnAdOpening += this.HandleAdOpened;
        this.bannerView.OnAdClosed += this.HandleAdClosed;
        this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

        
        this.bannerView.LoadAd(createAdRequest());



    }

    public void RequestInterstitial(string adID)
    {
        interstitialID = adID;

        this.interstitial = new InterstitialAd(adID);



        // Called when an ad request has successfully loaded.  
        this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        // Called when an ad request failed to load.  
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        // Called when an ad is shown.  
        this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
        // Called when the ad is closed.  
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.  
        this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;


        this.interstitial.LoadAd(createAdRequest());
        interstitialShowed = false;
    }


    public void ReinitializeIterstitial()
    {
        // The old ad object is destroyed before a new one replaces it, and RequestInterstitial
        // attaches the handlers to the new object.
        interstitial.Destroy();
        this.RequestInterstitial(interstitialID);
        interstitialShowed = false;
    }



    AdRequest createAdRequest()
    {
        // Banner and interstitial requests both carry these two extras.
        return new AdRequest.Builder().AddExtra("color_bg", "9B30FF").AddExtra("max_ad_content_rating", "G").Build();
    }


    /// <summary>
    /// Returns true only if an ad was actually shown. RequestInterstitial must have run first,
    /// because the interstitial field is used without a null check.
    /// </summary>
    public bool ShowInterstitial()
    {
        if (!interstitialShowed && !interstitialStopped)
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                interstitialShowed = true;
                return true;
            }
            else
                Debug.Log("Interstitial is not ready yet.");
        }
        else
            Debug.Log("Interstitial already showed");

        return false;
    }

    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        Debug.Log("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log(
            "HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {
        Debug.Log("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, System.EventArgs args)
    {
        Debug.Log("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        Debug.Log("HandleAdClosed event received");

    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        Debug.Log("HandleAdLeftApplication event received");
    }

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        Debug.Log("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
        Debug.Log(args.ToString());

        // The counter is compared before it is incremented. Failures 1 to 20 see values 0 to 19
        // and retry, and the 21st sees 20 and stops interstitials. Only this handler changes the
        // counter, so the limit covers the object's whole life.
        if (interstitialFailedCounter++ < 20)
            this.ReinitializeIterstitial();
        else
            interstitialStopped = true;
    }

    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        Debug.Log("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, System.EventArgs args)
    {
        Debug.Log("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        Debug.Log("HandleInterstitialClosed event received");
        // Requesting a new ad on close is what lets ShowInterstitial show again.
        this.ReinitializeIterstitial();

    }

    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        Debug.Log("HandleInterstitialLeftApplication event received");
    }
}
