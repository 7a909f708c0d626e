// Does the editor's part: builds scenes 0 to 3 in code as they were laid out, public fields
// assigned and SmoothFollow's [SerializeField] ones set through reflection, as the loader does.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
    /// <summary>
    /// Builders are keyed by build index; Host.Frame calls one when a pending load is applied,
    /// after destroying every object not kept by DontDestroyOnLoad.
    /// </summary>
    public static void Register()
    {
        Host.Scenes[0] = Home;
        Host.Scenes[1] = Store;
        Host.Scenes[2] = Level;
        Host.Scenes[3] = AdsTest;
    }

    /// <summary>
    /// The GameObject constructor registers the object in Host.Objects and gives it a Transform, so
    /// nothing more is needed to put it in the scene.
    /// </summary>
    static GameObject Make(string name) => new GameObject(name);

    /// <summary>
    /// Names get their index appended: Row("Lock", 3) gives Lock0, Lock1 and Lock2.
    /// </summary>
    static GameObject[] Row(string name, int count) => Enumerable.Range(0, count).Select(i => Make(name + i)).ToArray();

    static Text Label(string name) => Make(name).AddComponent<Text>();

    /// <summary>
    /// The fields are set straight after AddComponent, and adsfather's Awake, which requests the
    /// banner and interstitial with these IDs, runs later in the Frame that built the scene; on a
    /// second load the new copy destroys itself because Instance is already set.
    /// </summary>
    static void Ads()
    {
        adsfather ads = Make("Ads").AddComponent<adsfather>();
        ads.bannerID = "banner-unit";
        ads.interstitialID = "interstitial-unit";
        ads.unityGameID = "unity-game";
        // One entry per ShowSequence index, 0 to 5; entry 2 tries AdMob first and then Unity Ads.
        ads.sequences = new[] { "admob", "unity", "admob,unity", "admob,unity", "unity", "admob,unity" };
    }

    static void Home()
    {
        Ads();
        HomeActivity home = Make("Home").AddComponent<HomeActivity>();
        home.HomePanel = Make("HomePanel");
        home.ExitPanel = Make("ExitPanel");
        home.LevelPanel = Make("LevelPanel");
        home.LoadingPanel = Make("LoadingPanel");
        home.Levels = Row("Lock", 3);
    }

    static void Store()
    {
        StoreController store = Make("Store").AddComponent<StoreController>();
        store.Playercar = Row("StoreCar", 3);
        store.LoadingPanel = Make("LoadingPanel");
        store.NotEnoughcash = Make("NotEnoughcash");
        store.SelectOthercar = Make("SelectOthercar");
        // One price per StoreCar, by index: car 0 costs nothing and car 2 costs 150.
        store.CarPrice = new[] { 0, 100, 150 };
        store.TotalCash = Label("TotalCash");
        store.CarPriceText = Label("CarPriceText");
        store.BuyButton = Make("BuyButton");
    }

    /// <summary>
    /// A Renderer, whose material colour Show prints, and a Collider, which "enter" hands to the
    /// active car.
    /// </summary>
    static GameObject Solid(string name, string tag)
    {
        GameObject solid = Make(name);
        solid.tag = tag;
        solid.AddComponent<Renderer>();
        solid.AddComponent<Collider>();
        return solid;
    }

    static void Level()
    {
        GameObject[] cars = Enumerable.Range(0, 3).Select(i => Solid("Car" + i, "Player")).ToArray();
        GameObject[] starts = Row("Start", 3);
        for (int i = 0; i < 3; i++)
        {
            // Cars are built apart at x = 0, 4 and 8, and starts at x = 0, 10 and 20 with yaw 0,
            // 90 and 180; the LevelSetUp test expects Car1 moved to Start1's (10, 0, 0) with yaw
            // 90.
            cars[i].transform.position = new Vector3(i * 4, 0, -20);
            cars[i].AddComponent<Rigidbody>().isKinematic = true;
            cars[i].AddComponent<CollisionController>();
            starts[i].transform.position = new Vector3(i * 10, 0, 0);
            starts[i].transform.rotation = Quaternion.Euler(0, i * 90, 0);
        }
        Solid("Wall", "Untagged").transform.position = new Vector3(0, 0, 8);
        Solid("Ground", "GameEnvironment");
        Solid("Goal", "GameWinCollider").transform.position = new Vector3(0, 0, -8);

        LevelControl level = Make("Level").AddComponent<LevelControl>();
        level.Cars = cars;
        level.Levels = Row("Level", 3);
        level.CarPosition = starts;

        GamePlayController game = Make("Game").AddComponent<GamePlayController>();
        game.PausePanel = Make("PausePanel");
        game.WinPanel = Make("WinPanel");
        game.LosePanel = Make("LosePanel");
        game.SettingPanel = Make("SettingPanel");
        game.Cars = cars;

        // One Transform per car in index order, shared by both cameras' target arrays.
        Transform[] targets = cars.Select(c => c.transform).ToArray();
        GameObject chase = Make("ChaseCamera");
        chase.transform.position = new Vector3(0, 5, -10);
        SmoothFollow follow = chase.AddComponent<SmoothFollow>();
        // Only non-public fields declared on SmoothFollow itself are found this way, not private
        // ones of a base class.
        Serialized(follow, "target", targets);
        Serialized(follow, "rotationDamping", 3f);
        Serialized(follow, "heightDamping", 2f);

        GameObject orbit = Make("OrbitCamera");
        // Pitch 20 is what the orbit camera test reads back as eulerAngles.x.
        orbit.transform.rotation = Quaternion.Euler(20, 0, 0);
        orbit.AddComponent<parkingVehicles_CameraOrbit2>().target = targets;

        ScrollHorizontal scroll = Make("Scroll").AddComponent<ScrollHorizontal>();
        scroll.target = Make("Pivot").transform;
        scroll.rotationSpeed = 2;
        scroll.lerpSpeed = 5;

        Make("Touch").AddComponent<TouchHandler>().CameraChild = Make("CameraChild");
    }

    static void Serialized(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);

    static void AdsTest()
    {
        Ads();
        GameObject screen = Make("AdsTest");
        screen.AddComponent<test>();
        screen.AddComponent<Sample>();
        // The AdsTestScreen test reads these back as the ActiveCar and CurrentLevel prefs once
        // scene 3 loads.
        TestVariable forced = screen.AddComponent<TestVariable>();
        forced.SelectedVehicle = 1;
        forced.level = 2;
    }
}
