/*
 * Sets up ads once at start and offers parameterless public methods suited to UI button events,
 * forwarding to AdmobScript or AddsCalling. Each method in the interstitial and other-ads regions
 * ends in AddsCalling.Play, so the ad shown depends on the flags kept there, not on the method's
 * name.
 */
using UnityEngine;

using ChartboostSDK;

public class Adds : MonoBehaviour {

    void Start () {
        // Survives scene loads, so the setup below is not torn down with the scene.
        DontDestroyOnLoad(transform.gameObject);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Requests a Chartboost interstitial ahead of time for the default location, which
        // admobdemo's CB button later shows.
        Chartboost.cacheInterstitial(CBLocation.Default);
        AdmobScript.instance.initAdmob ();

    }

	#region HIDE AND SHOW BANNERS 
    public void BannerTopLeft()
    {
        AdmobScript.BannerTL ();
    }
	public void BannerTopRight()
    {
		AdmobScript.BannerTR ();
    }
    public void BannerTopCenter()
    {
		AdmobScript.BannerTC ();
    }
    public void BannerBottomLeft()
    {
		AdmobScript.BannerBL ();
    }
    public void BannerBottomRight()
    {
		AdmobScript.BannerBR ();
    }
    public void BannerBottomCenter()
    {
		AdmobScript.BannerBC ();
    }
	public void HideAdmobBannerAd()
	{
		// Also routes through AddsCalling.Play, so hiding the banner may be followed by an
		// interstitial.
		AdmobScript.Hidee();
		AddsCalling.RewardedVideo ();
	}


    #endregion

	#region SHOW INTERSTITIALS

	public void ShowAdmobInterstitialAd()
	{
		AddsCalling.Play ();
	}


    #endregion

	#region SHOW OTHER ADS

	public void LogGoogleAnalytics()
	{
		AddsCalling.Level ();
	}
	public void ShowChartboost()
	{
		AddsCalling.Pause ();
	}
    public void ShowUnityAd()
    {
        AddsCalling.LevelFailed ();
    }
	public void AdmobReward()
	{
		AddsCalling.LevelCompleted ();
	}

	#endregion

}
