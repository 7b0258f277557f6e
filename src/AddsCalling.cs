/*
 * Gates ad requests on the persisted isAdsoff preference, doing nothing unless it is 0. Every
 * method except BannerAds makes that check directly or through Play. Play alternates between two
 * interstitial networks, and Level, Pause, LevelFailed, LevelCompleted and RewardedVideo only
 * forward to it.
 */
using UnityEngine;

public class AddsCalling : MonoBehaviour {

    public static void Play()
    {
        if (PlayerPrefs.GetInt("isAdsoff") == 0)
        {
            // The LevelCompleted preference toggles between 0 and 1 to alternate networks and
            // persists between sessions, and a missing key reads as 0. Trace: the first call shows
            // the InterstitialAdTest ad and stores 1, and the next shows Admob and stores 0. Any
            // other stored value matches neither branch, so nothing is shown.
            if (PlayerPrefs.GetInt("LevelCompleted") == 0)
            {
                InterstitialAdTest.instance.ShowInterstitial();
                PlayerPrefs.SetInt("LevelCompleted", 1);
            }
            else if (PlayerPrefs.GetInt("LevelCompleted") == 1)
            {
                AdmobScript.instance.showInterstitial();
                PlayerPrefs.SetInt("LevelCompleted", 0);

            }
        }
    }
    public static void Level()
    {
        Play();
    }

    public static void Pause()
    {
        Play();
    }

    public static void LevelFailed()
    {
        Play();
    }

    public static void LevelCompleted()
    {
        Play();
    }

    public static void RewardedVideo()
    {
        Play();
    }
    public static void LoadFbInterstitial()
    {
        if (PlayerPrefs.GetInt("isAdsoff") == 0)
        {
            InterstitialAdTest.instance.LoadInterstitial();
        }
    }
    public static void BannerAtTop()
    {
        if (PlayerPrefs.GetInt("isAdsoff") == 0)
        {
            AdViewTest.instance.ShowBannerTop();
        }
    }
    public static void BannerAtBottom()
    {
        if (PlayerPrefs.GetInt("isAdsoff") == 0)
        {
            AdViewTest.instance.ShowBannerBottom();
        }
    }
    public static void ShowFbNative()
    {
        if (PlayerPrefs.GetInt("isAdsoff") == 0)
        {
            NativeAdTest.instance.LoadAd();
        }
    }
    public static void HideFbNative()
    {
        if (PlayerPrefs.GetInt("isAdsoff") == 0)
        {
            NativeAdTest.instance.OnDestroy();
        }
    }
	/// <summary>
	/// Shows banners on three networks and hides all three within the same call, with no isAdsoff
	/// check.
	/// </summary>
	public static void BannerAds()
	{
		AdmobScript.BannerTR();
		AdViewTest.instance.ShowBannerTop ();
		UnityAdsHelper.ShowBannerAd();

		AdmobScript.Hidee();
		AdViewTest.instance.Hidee ();
		UnityAdsHelper.Hidee ();
	}

}
