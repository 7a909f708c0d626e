using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void HomeStartShowsHomePanelBannerAndLocks()
    {
        // Nothing is unlocked at first, so only Lock0 is hidden; once UnlockedLevel is 1, loading
        // scene 0 again builds new locks and Lock1 hides as well.
        Assert.Equal(0, Host.Scene);
        Assert.True(Active("HomePanel"));
        Assert.False(Active("LevelPanel"));
        Assert.Equal(1, Printed(BannerShown));
        Assert.False(Active("Lock0"));
        Assert.True(Active("Lock1"));
        PlayerPrefs.SetInt("UnlockedLevel", 1);
        Run("load 0");
        Assert.False(Active("Lock1"));
        Assert.True(Active("Lock2"));
    }

    [Fact]
    public void ChoosingALevelGoesThroughTheStoreOnlyTheFirstTime()
    {
        // The first level choice goes to the store, scene 1, and saves CurrentLevel; the second
        // goes straight to scene 2, and SelectCar opens the store without touching CurrentLevel.
        Run("tap Home LoadLevel 1");
        Assert.Equal(1, Host.Scene);
        Assert.Equal(1, Pref("CurrentLevel"));
        Assert.Equal(1, Printed(BannerHidden));
        Run("load 0", "tap Home LoadLevel 2");
        Assert.Equal(2, Host.Scene);
        Assert.Equal(2, Pref("CurrentLevel"));
        Run("load 0", "tap Home SelectCar");
        Assert.Equal(1, Host.Scene);
        Assert.Equal(2, Pref("CurrentLevel"));
    }

    [Fact]
    public void HomeExtras()
    {
        Run("tap Home SelectCarFromMain");
        Assert.Equal(1, Host.Scene);
        Assert.True(HomeActivity.IsFromCarSelection);
        Assert.Equal(1, Printed(BannerHidden));
        Assert.Equal(1, Printed(AdMobShown));
        // ExitPanel is shown through Tap calling GameObject.SetActive, with 1 converted to true.
        Run("closead", "load 0", "tap ExitPanel SetActive 1", "tap Home exitad", "tap Home yes");
        Assert.True(Active("ExitPanel"));
        Assert.Equal(2, Printed(AdMobShown));
        Assert.Equal(1, Printed("Application.Quit"));
        Run("tap Home playad", "tap Home RateButton", "tap Home ppolicyButton");
        Assert.Equal(1, Printed(UnityShown));
        Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/details?id=com.example.carparking"));
        Assert.Equal(1, Printed("OpenURL https://privacy.example"));
    }

    [Fact]
    public void StoreBrowsing()
    {
        Run("tap Home LoadLevel 0");
        // Car 0 costs 0 and reads as Selected with BuyButton hidden; car 1 shows its price from
        // CarPrice[1].
        Assert.Equal("Selected", Label("CarPriceText"));
        Assert.False(Active("BuyButton"));
        Run("tap Store NextCar");
        Assert.Equal("Price= 100$", Label("CarPriceText"));
        Assert.True(Active("StoreCar1"));
        Assert.False(Active("StoreCar0"));
        Assert.True(Active("BuyButton"));
        Run("tap Store PreviousCar");
        Assert.Equal("Selected", Label("CarPriceText"));
        Assert.True(Active("StoreCar0"));
        Assert.False(Active("BuyButton"));
    }

    [Fact]
    public void BuyingACarAtExactlyItsPrice()
    {
        // 150 cash is exactly CarPrice[2], reached after two NextCar taps, so the purchase leaves
        // 0; the label is compared exactly, double space included.
        PlayerPrefs.SetInt("MyCash", 150);
        Run("tap Home LoadLevel 0", "tap Store NextCar", "tap Store NextCar", "tap Store PurchaseCar");
        Assert.Equal(1, Pref("Purchasecar2"));
        Assert.Equal(0, Pref("MyCash"));
        Assert.Equal("Cash=  0$", Label("TotalCash"));
        Assert.Equal("Selected", Label("CarPriceText"));
        Assert.False(Active("NotEnoughcash"));
    }

    [Fact]
    public void SelectAndPlayThenBack()
    {
        PlayerPrefs.SetInt("MyCash", 100);
        // Buying car 1 with exactly 100 and picking it saves ActiveCar 1 and opens the chosen
        // level; after SelectCarFromMain, StoreVack returns home and SelectAndPlay goes back to
        // scene 0 on the level panel.
        Run("tap Home LoadLevel 0", "tap Store NextCar", "tap Store PurchaseCar", "tap Store SelectAndPlay");
        Assert.Equal(2, Host.Scene);
        Assert.Equal(1, Pref("ActiveCar"));
        Run("load 0", "tap Home SelectCarFromMain", "tap Store StoreVack");
        Assert.Equal(0, Host.Scene);
        Assert.True(Active("HomePanel"));
        Run("tap Home SelectCarFromMain", "tap Store SelectAndPlay");
        Assert.Equal(0, Host.Scene);
        Assert.True(Active("LevelPanel"));
    }

    [Fact]
    public void LevelSetUp()
    {
        PlayerPrefs.SetInt("CurrentLevel", 1);
        PlayerPrefs.SetInt("ActiveCar", 1);
        // With CurrentLevel 1 and ActiveCar 1 only Level1 and Car1 stay active, and Car1 leaves
        // its built spot (4, 0, -20) for Start1's (10, 0, 0) with yaw 90.
        Run("load 2");
        Assert.True(Active("Level1"));
        Assert.False(Active("Level0"));
        Assert.False(Active("Level2"));
        Near(new Vector3(10, 0, 0), Obj("Car1").transform.position);
        Assert.Equal(90, Obj("Car1").transform.eulerAngles.y, 0.01);
        Assert.False(Frozen("Car1"));
        Assert.True(Active("Car1"));
        Assert.False(Active("Car0"));
        Assert.False(Active("Car2"));
    }

    [Fact]
    public void WinningPaysUnlocksAndFreezes()
    {
        // With no ActiveCar pref the Goal's collider goes to Car0; five more frames pass before
        // the checks.
        Run("load 2", "enter Goal", "frames 5");
        Assert.True(Active("WinPanel"));
        Assert.Equal(100, Pref("MyCash"));
        Assert.Equal(1, Pref("UnlockedLevel"));
        Assert.True(Frozen("Car0"));
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.Equal(1, Printed(AdMobShown));
    }

    [Fact]
    public void HittingAWallLoses()
    {
        // Wall is untagged, unlike Ground and Goal, and the hit turns its material red.
        Run("load 2", "hit Wall");
        Assert.True(Active("LosePanel"));
        Assert.Equal(1, Printed("Handheld.Vibrate"));
        Assert.Equal(Color.red, Obj("Wall").GetComponent<Renderer>().material.color);
        Assert.True(AudioListener.pause);
        Assert.Equal(1, Printed(AdMobShown));
    }

    [Fact]
    public void PauseResumeSettingsAndBrake()
    {
        Run("load 2", "tap Game Pause");
        Assert.True(Active("PausePanel"));
        // Pause and settings set different near-zero time scales, 0.0001 and 0.00001, and both are
        // compared exactly.
        Assert.Equal(0.0001f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.True(Frozen("Car0"));
        Run("tap Game ResumeBtn");
        Assert.False(Active("PausePanel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(Frozen("Car0"));
        Run("closead", "tap Game Pause", "tap Game ResumeBtn");
        Assert.Equal(1, Printed(AdMobShown));
        Run("tap Game ControlSetting");
        Assert.True(Active("SettingPanel"));
        Assert.False(Active("PausePanel"));
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.True(Frozen("Car0"));
        Run("tap Game SettingClose");
        Assert.False(Active("SettingPanel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Frozen("Car0"));
        Run("tap Game Break");
        Assert.True(Frozen("Car0"));
    }

    [Fact]
    public void ReplayNextAndHomeAfterALevel()
    {
        // Replay reloads scene 2 with the time scale back at 1; Next returns to scene 0 on the
        // level panel, Home on the home panel.
        Run("load 2", "enter Goal", "closead", "tap Game ReplayBtn");
        Assert.Equal(2, Host.Scene);
        Assert.False(Active("WinPanel"));
        Assert.Equal(1f, Time.timeScale);
        Run("tap Game NextBtn");
        Assert.Equal(0, Host.Scene);
        Assert.True(Active("LevelPanel"));
        Assert.False(Active("HomePanel"));
        Run("load 2", "tap Game HomeBtn");
        Assert.Equal(0, Host.Scene);
        Assert.True(Active("HomePanel"));
        Assert.Equal(2, Printed(AdMobShown));
    }

    [Fact]
    public void ChaseCameraFollowsFromBehindTurnedByXangle()
    {
        PlayerPrefs.SetFloat("xangle", 90);
        // 300 frames are 5 s of scaled time, enough for the damped follow to settle: with xangle
        // 90 the camera faces +x, so 10 behind and 5 above Car0 at the origin is (-10, 5, 0).
        Run("load 2", "frames 300");
        Transform camera = Obj("ChaseCamera").transform;
        Near(new Vector3(-10, 5, 0), camera.position);
        Assert.Equal(90, camera.eulerAngles.y, 0.1);
    }

    [Fact]
    public void OrbitCameraTurnsOnAHeldDrag()
    {
        Run("load 2", "drag 1 0 10");
        Transform camera = Obj("OrbitCamera").transform;
        // Frames 4 to 10 pass the hold threshold, at 0.8 degrees each.
        Assert.Equal(5.6, camera.eulerAngles.y, 0.01);
        Assert.Equal(20, camera.eulerAngles.x, 0.01);
        // The expected position is (0, 0, -10) turned by the camera's own rotation, 10 units back
        // from Car0 at the origin.
        Near(Quaternion.Euler(20, 5.6f, 0) * new Vector3(0, 0, -10), camera.position);
    }

    [Fact]
    public void SidewaysDragSpinsThePivotCoastsAndStops()
    {
        Run("load 2", "drag 1 0 10");
        float turned = PlayerPrefs.GetFloat("xangle");
        // Seven frames at 2 degrees, then the release frame's coast.
        Assert.Equal(15.83, turned, 0.01);
        // The Pivot's yaw follows the saved xangle.
        Assert.Equal(turned, Obj("Pivot").transform.eulerAngles.y, 0.01);
        // Once released it keeps coasting; two touches stop it, and it stays put after they lift.
        Run("frames 10");
        Assert.True(PlayerPrefs.GetFloat("xangle") > turned);
        Run("touches 2");
        float stopped = PlayerPrefs.GetFloat("xangle");
        Run("touches 0", "frames 10");
        Assert.Equal(stopped, PlayerPrefs.GetFloat("xangle"));
    }

    [Fact]
    public void TwoFingersOrTheWheelHideCameraChild()
    {
        // Two touches hide CameraChild and one brings it back; the steering wheel flag hides it as
        // well.
        Run("load 2", "touches 2");
        Assert.False(Active("CameraChild"));
        Run("touches 1");
        Assert.True(Active("CameraChild"));
        Run("tap Touch Issterringwheel 1");
        Assert.False(Active("CameraChild"));
    }

    [Fact]
    public void BannerAndSequencesInOrder()
    {
        // The banner is shown once at start, so ShowBanner makes the second.
        Run("tap Ads HideBanner", "tap Ads ShowBanner");
        Assert.Equal(2, Printed(BannerShown));
        Assert.Equal(1, Printed(BannerHidden));
        // Entry 2 is "admob,unity": the first call shows the AdMob interstitial, and the second,
        // with no closead between, falls through to Unity Ads.
        Run("tap Ads ShowSequence 2");
        Assert.Equal(1, Printed(AdMobShown));
        Assert.Equal(0, Printed(UnityShown));
        Run("tap Ads ShowSequence 2");
        Assert.Equal(1, Printed(AdMobShown));
        Assert.Equal(1, Printed(UnityShown));
    }

    [Fact]
    public void AdsTestScreen()
    {
        Run("load 3");
        Assert.Equal(2, Printed(BannerShown));
        Assert.Equal(1, Pref("ActiveCar"));
        Assert.Equal(2, Pref("CurrentLevel"));
        Run("tap AdsTest showadmob", "tap AdsTest showunity");
        Assert.Equal(1, Printed(AdMobShown));
        Assert.Equal(1, Printed(UnityShown));
        Assert.Equal(1, Printed(BannerHidden));
        Run("tap AdsTest showad1");
        Assert.Equal(3, Printed(BannerShown));
    }
}
