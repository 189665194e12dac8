// Stand-in for the ad SDK (AppodealAds.Unity.Api): no ad service here; it prints which kind of ad
// was asked for.
using System;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const string INTERSTITIAL = "interstitial";
        public const string REWARDED_VIDEO = "rewarded video";

        public static void show(string adType)
        {
            Console.WriteLine("Ad shown: " + adType);
        }
    }
}
