using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh for each test, as the example does, and plays commands through it.
/// </summary>
public abstract class Play
{
    protected const string BannerShown = "AdMob banner shown", BannerHidden = "AdMob banner hidden";
    protected const string AdMobShown = "AdMob interstitial shown", UnityShown = "Unity Ads shown";

    protected Play()
    {
        HomeActivity.IsLevel = false;
        HomeActivity.IsFromCarSelection = false;
        Commands.Start();
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Run(line);
    }

    protected static GameObject Obj(string name) => Host.Objects.Single(o => o.name == name);
    protected static bool Active(string name) => Obj(name).activeSelf;
    protected static string Label(string name) => Obj(name).GetComponent<Text>().text;
    protected static bool Frozen(string car) => Obj(car).GetComponent<Rigidbody>().isKinematic;
    protected static int Printed(string line) => Host.Printed.Count(l => l == line);
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01);
        Assert.Equal(expected.y, actual.y, 0.01);
        Assert.Equal(expected.z, actual.z, 0.01);
    }
}
