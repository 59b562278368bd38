namespace jalraren
{
    /// <summary>
    /// AdMob ad unit ids the pages load. The interstitial is the editor pages' full-screen ad;
    /// the id is Google's published sample (test) interstitial unit, which never pays.
    /// </summary>
    public static class AdsIdList
    {
        public static string InterstitialId = "ca-app-pub-3940256099942544/1033173712";
    }
}
