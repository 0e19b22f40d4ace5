// Stand-ins for the ads SDKs (Unity Ads, StartApp, Heyzap, Google Mobile Ads): no network and no
// ad shown; each call is one line of the event log.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode) => Engine.Log("unityads initialize");
        public static void Show() => Engine.Log("unityads show");
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool adShown;

        public static void init() => Engine.Log("startapp init");
        public static void loadAd() => Engine.Log("startapp load");

        public static void showAd()
        {
            Engine.Log("startapp show");
            adShown = true;
        }

        /// <summary>True, closing it, only while an ad that showAd opened is up.</summary>
        public static bool onBackPressed(string gameObjectName)
        {
            if (!adShown)
                return false;
            adShown = false;
            Engine.Log("startapp close");
            return true;
        }
    }
}

public static class HZInterstitialAd
{
    public static void show(string tag) => Engine.Log("heyzap show " + tag);
}

public static class GoogleMobileAdsDemoScript
{
    public static void HideBanner() => Engine.Log("admob hide banner");
}
