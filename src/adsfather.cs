using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// The one ad manager every screen calls through Instance. It owns the AdMob banner and
/// interstitial and Unity Ads, and survives scene loads.
/// </summary>
public class adsfather : MonoBehaviour
{
    public static adsfather Instance;
    public string bannerID;
    public string interstitialID;
    public string unityGameID;
    /// <summary>
    /// One entry per ShowSequence index: the ad networks to try in order, e.g. "admob,unity".
    /// </summary>
    public string[] sequences;
    AdMob admob;

    void Awake()
    {
        // The home scene is loaded again and again, and each load brings a copy that must go.
        if (Instance && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        admob = new AdMob();
        admob.Start();
        admob.RequestBanner(bannerID, AdSize.Banner, AdPosition.Bottom);
        admob.RequestInterstitial(interstitialID);
        Advertisement.Initialize(unityGameID);
    }

    public void ShowBanner()
    {
        admob.bannerView.Show();
    }

    public void HideBanner()
    {
        admob.bannerView.Hide();
    }

    /// <summary>
    /// Shows an ad from the first network in the entry that has one ready, else nothing.
    /// </summary>
    public void ShowSequence(int index)
    {
        foreach (string network in sequences[index].Split(','))
        {
            if (network == "admob" && admob.ShowInterstitial())
            {
                return;
            }
            if (network == "unity" && Advertisement.IsReady())
            {
                Advertisement.Show();
                return;
            }
        }
    }
}
