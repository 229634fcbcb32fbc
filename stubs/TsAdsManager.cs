// Stand-in for the ads and store service behind TsAdsManager: no ad or store service is here, so each call
// only says that nothing is shown.
public static class TsAdsManager
{
    public static void InitializeAdmobInterstitial() => NothingShown(nameof(InitializeAdmobInterstitial));
    public static void ShowAdmobInterstitial() => NothingShown(nameof(ShowAdmobInterstitial));
    public static void ShowUnityAd() => NothingShown(nameof(ShowUnityAd));
    public static void ShowChartboost() => NothingShown(nameof(ShowChartboost));
    public static void RateUs() => NothingShown(nameof(RateUs));

    static void NothingShown(string call) => UnityEngine.Engine.Print("ads: " + call + ": no ad service here, nothing shown");
}
