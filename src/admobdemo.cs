/*
 * Draws an immediate-mode test panel for the ad networks. In the scene named Test it draws one
 * button per network that shows an ad. The banner show, banner hide and Next buttons appear in
 * every scene. Next moves between NativeAdScene and Test, and from RewardedVideoAdScene to
 * NativeAdScene.
 */
using UnityEngine;
using ChartboostSDK;

public class admobdemo : MonoBehaviour
{



    /// <summary>
    /// OnGUI can run several times per frame, but GUI.Button returns true only on the event where
    /// it is clicked, so each action fires once per click.
    /// </summary>
    void OnGUI()
    {
        if (Application.loadedLevelName == "Test")
        {
           
            // Buttons are 70 pixels tall and stacked 75 apart, leaving a 5-pixel gap, so each new
            // button goes at the next multiple of 75.
            if (GUI.Button(new Rect(0, 0 , 500, 70), "GA"))
            {
                GoogleAnalyticsV4.instance.LogScreen(Application.loadedLevelName);
                
            }
            if (GUI.Button(new Rect(0, 75, 500, 70), "AdmobInit"))
            {
                AdmobScript.instance.showInterstitial();
            }
            if (GUI.Button(new Rect(0, 150, 500, 70), "FBInit"))
            {
                   InterstitialAdTest.instance.ShowInterstitial();
            }
            if (GUI.Button(new Rect(0, 225, 500, 70), "Unity"))
            {
                UnityAdsHelper.ShowAd();
                
            }
            if (GUI.Button(new Rect(0 ,300 , 500, 70), "CB"))
            {
                // Shows the interstitial that Adds.Start cached for the same default location.
                Chartboost.showInterstitial(CBLocation.Default);
            }
            if (GUI.Button(new Rect(0, 375, 500, 70), "Applovin"))
            {

                // Shows the rewarded interstitial when one is loaded; otherwise shows a plain
                // interstitial and requests a rewarded one for the next press.
                if ( AppLovin.IsIncentInterstitialReady())
                {
                    AppLovin.ShowRewardedInterstitial();
                }
                else
                {
                    AppLovin.ShowInterstitial();
                  AppLovin.LoadRewardedInterstitial();
                }
            }
            if (GUI.Button(new Rect(0, 450, 500, 70), "IS"))
            {
                // Rewarded video takes precedence, and after either show a new interstitial is
                // requested. If neither is ready, nothing happens.
                if (IronSource.Agent.isRewardedVideoAvailable())
                {
                    
                    IronSource.Agent.showRewardedVideo();
                    IronSource.Agent.loadInterstitial();
                }
                else
                {
                    
                    if (IronSource.Agent.isInterstitialReady())
                    {
                        IronSource.Agent.showInterstitial();
                        IronSource.Agent.loadInterstitial();
                    }
                }
                
            }


        }

         if(GUI.Button(new Rect(0 ,525 , 500, 70), "ShowBanners"))
		{
            
				AdmobScript.BannerTR();
                     AdViewTest.instance.ShowBannerBottom();
            UnityAdsHelper.ShowBannerAd();

        }
          if(GUI.Button(new Rect(0 , 600, 500, 70), "HideBanners"))
		{
				AdmobScript.Hidee();
             AdViewTest.instance.Hidee();
            UnityAdsHelper.Hidee();
        }

		if(GUI.Button(new Rect(0 , 675 , 500, 70), "Next"))
		{
            // In any scene other than these three, Next does nothing.
            if (Application.loadedLevelName == "NativeAdScene")
            {
                Application.LoadLevel("Test");
 
            }
            else
            if (Application.loadedLevelName == "Test")
            {
                Application.LoadLevel("NativeAdScene");
            }
            else if (Application.loadedLevelName == "RewardedVideoAdScene")
            {
                Application.LoadLevel("NativeAdScene");
            }
        }
        
    }

}
