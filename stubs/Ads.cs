// Stand-ins for the ad and analytics SDKs that the scripts call (AdMob, Facebook Audience Network,
// Chartboost, Unity Ads, AppLovin, ironSource, Google Analytics), which are not on these machines
// and are not rebuilt: each call prints one line, the network and what was asked. Where the scripts
// ask whether an ad is ready, a load makes one ready and a show uses it up.
using System;

namespace ChartboostSDK
{
    public enum CBLocation
    {
        Default
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) => Console.WriteLine("Chartboost: cache interstitial at " + location);
        public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost: show interstitial at " + location);
    }
}

public class AdmobScript
{
    public static AdmobScript instance = new AdmobScript();
    private static void Say(string what) => Console.WriteLine("AdMob: " + what);
    public void initAdmob() => Say("initialise");
    public void showInterstitial() => Say("show interstitial");
    public static void BannerTL() => Say("banner top left");
    public static void BannerTR() => Say("banner top right");
    public static void BannerTC() => Say("banner top center");
    public static void BannerBL() => Say("banner bottom left");
    public static void BannerBR() => Say("banner bottom right");
    public static void BannerBC() => Say("banner bottom center");
    public static void Hidee() => Say("hide banner");
}

public class InterstitialAdTest
{
    public static InterstitialAdTest instance = new InterstitialAdTest();
    public void LoadInterstitial() => Console.WriteLine("FB: load interstitial");
    public void ShowInterstitial() => Console.WriteLine("FB: show interstitial");
}

public class AdViewTest
{
    public static AdViewTest instance = new AdViewTest();
    public void ShowBannerTop() => Console.WriteLine("FB: banner top");
    public void ShowBannerBottom() => Console.WriteLine("FB: banner bottom");
    public void Hidee() => Console.WriteLine("FB: hide banner");
}

public class NativeAdTest
{
    public static NativeAdTest instance = new NativeAdTest();
    public void LoadAd() => Console.WriteLine("FB: show native ad");
    public void OnDestroy() => Console.WriteLine("FB: hide native ad");
}

public static class UnityAdsHelper
{
    public static void ShowAd() => Console.WriteLine("Unity Ads: show ad");
    public static void ShowBannerAd() => Console.WriteLine("Unity Ads: show banner");
    public static void Hidee() => Console.WriteLine("Unity Ads: hide banner");
}

public static class AppLovin
{
    private static bool rewardedReady;
    public static bool IsIncentInterstitialReady() => rewardedReady;
    public static void ShowInterstitial() => Console.WriteLine("AppLovin: show interstitial");
    public static void LoadRewardedInterstitial()
    {
        rewardedReady = true;
        Console.WriteLine("AppLovin: load rewarded interstitial");
    }

    public static void ShowRewardedInterstitial()
    {
        rewardedReady = false;
        Console.WriteLine("AppLovin: show rewarded interstitial");
    }
}

/// <summary>ironSource loads its rewarded video by itself: one is ready at start.</summary>
public class IronSource
{
    public static IronSource Agent = new IronSource();
    private bool rewardedReady = true, interstitialReady;
    public bool isRewardedVideoAvailable() => rewardedReady;
    public bool isInterstitialReady() => interstitialReady;

    public void showRewardedVideo()
    {
        rewardedReady = false;
        Console.WriteLine("IronSource: show rewarded video");
    }

    public void loadInterstitial()
    {
        interstitialReady = true;
        Console.WriteLine("IronSource: load interstitial");
    }

    public void showInterstitial()
    {
        interstitialReady = false;
        Console.WriteLine("IronSource: show interstitial");
    }
}

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
    public void LogScreen(string title) => Console.WriteLine("Google Analytics: screen " + title);
}
