// Stand-in for the MarcTron AdMob package (Plugin.MtAdmob): the interstitial and banner calls the app makes.
// No ad is ever loaded, shown or paid for: IsInterstitialLoaded answers false and the ad events never fire.
using System;

namespace MarcTron.Plugin
{
    public class CrossMTAdmob
    {
        public static CrossMTAdmob Current { get; } = new CrossMTAdmob();

        public event EventHandler OnInterstitialOpened;

        public bool IsInterstitialLoaded()
        {
            return false;
        }

        public void LoadInterstitial(string adUnitId)
        {
        }

        public void ShowInterstitial()
        {
        }
    }
}

namespace Plugin.MtAdmob
{
    public class CrossMtAdmob
    {
        public static CrossMtAdmob Current { get; } = new CrossMtAdmob();

        public void LoadBanner(string adUnitId)
        {
        }
    }
}
