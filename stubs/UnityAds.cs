// Stand-in for Unity Ads (UnityEngine.Advertisements): no network. Ready once initialised, and a
// shown ad prints a line.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
            Host.Print("Advertisement.Initialize " + gameId);
        }

        public static bool IsReady() => initialized;
        public static void Show() => Host.Print("Unity Ads shown");
    }
}
