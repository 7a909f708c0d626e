/*
 * Plays single rule paths through the Play base, which restarts the game before every test. Each
 * test seeds PlayerPrefs where needed, sends text commands through Run, then checks scene objects,
 * stored prefs or the host's printed lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on, one a path, grouped by part.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void Win_ReplayOfAnUnlockedLevelPaysFiftyAndUnlocksNothing()
    {
        // With UnlockedLevel already 2, reaching the goal must pay 50 and leave the unlock count
        // at 2.
        PlayerPrefs.SetInt("UnlockedLevel", 2);
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Run("load 2", "enter Goal");
        Assert.Equal(50, Pref("MyCash"));
        Assert.Equal(2, Pref("UnlockedLevel"));
    }

    [Fact]
    public void Store_OneShortOfThePriceShowsNotEnoughCash()
    {
        // 149 triggers the refusal branch, so cash and the Purchasecar2 flag must stay unchanged.
        PlayerPrefs.SetInt("MyCash", 149);
        Run("tap Home LoadLevel 0", "tap Store NextCar", "tap Store NextCar", "tap Store PurchaseCar");
        Assert.True(Active("NotEnoughcash"));
        Assert.Equal(149, Pref("MyCash"));
        Assert.Equal(0, Pref("Purchasecar2"));
    }

    [Fact]
    public void Store_UnownedCarIsRefusedBySelectAndPlay()
    {
        // Selecting an unbought car must keep scene 1 open and ActiveCar at 0.
        Run("tap Home LoadLevel 0", "tap Store NextCar", "tap Store SelectAndPlay");
        Assert.Equal(1, Host.Scene);
        Assert.True(Active("SelectOthercar"));
        Assert.Equal(0, Pref("ActiveCar"));
    }

    [Fact]
    public void Contact_GroundIsIgnored()
    {
        Run("load 2", "hit Ground");
        Assert.False(Active("LosePanel"));
        Assert.Equal(0, Printed("Handheld.Vibrate"));
    }

    [Fact]
    public void Contact_VibrationOffStillLosesWithoutVibrating()
    {
        // A Vibration value of 1 turns vibration off, but the wall hit must still open LosePanel.
        PlayerPrefs.SetInt("Vibration", 1);
        Run("load 2", "hit Wall");
        Assert.True(Active("LosePanel"));
        Assert.Equal(0, Printed("Handheld.Vibrate"));
    }

    [Fact]
    public void Orbit_DragOfThreeFramesOrLessIsIgnored()
    {
        // A drag lasting 3 frames is at the cutoff and must leave the yaw at 0.
        Run("load 2", "drag 1 0 3");
        Assert.Equal(0, Obj("OrbitCamera").transform.eulerAngles.y, 0.01);
    }

    [Fact]
    public void Orbit_TwoTouchesSkipInput()
    {
        Run("load 2", "touches 2", "drag 1 0 10");
        Assert.Equal(0, Obj("OrbitCamera").transform.eulerAngles.y, 0.01);
    }

    [Fact]
    public void Orbit_PitchIsClampedToItsMaximum()
    {
        // A drag of -100 on the second axis must stop the pitch at 50 degrees.
        Run("load 2", "drag 0 -100 10");
        Assert.Equal(50, Obj("OrbitCamera").transform.eulerAngles.x, 0.01);
    }

    [Fact]
    public void Ads_InterstitialShowsOncePerLoadAndReloadsAfterClosing()
    {
        Run("tap Ads ShowSequence 0", "tap Ads ShowSequence 0");
        Assert.Equal(1, Printed(AdMobShown));
        Run("closead", "tap Ads ShowSequence 0");
        Assert.Equal(2, Printed(AdMobShown));
    }

    [Fact]
    public void Ads_TwentyOneFailedLoadsStopInterstitialsAndTheSequenceFallsThrough()
    {
        // The closed ad reloads while no-fill is on, giving 21 failed loads. After that, sequence
        // 3 shows Unity Ads instead of another interstitial.
        Run("tap Ads ShowSequence 0", "nofill on", "closead", "nofill off");
        Assert.Equal(21, Host.Printed.Count(l => l.StartsWith("HandleInterstitialFailedToLoad")));
        Run("tap Ads ShowSequence 3");
        Assert.Equal(1, Printed(AdMobShown));
        Assert.Equal(1, Printed(UnityShown));
    }

    [Fact]
    public void Ads_SecondAdsObjectDestroysItselfWhenHomeLoadsAgain()
    {
        // Reloading scene 0 must keep the first instance, leave one Ads object and show the banner
        // a second time.
        adsfather first = adsfather.Instance;
        Run("load 0");
        Assert.Same(first, adsfather.Instance);
        Assert.Single(Host.Objects, o => o.name == "Ads");
        Assert.Equal(2, Printed(BannerShown));
    }
}
