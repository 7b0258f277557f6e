/*
 * Holds ad network identifiers as static members that any script can read without an AddIds
 * instance. The two Chartboost values are compile-time constants, and the rest are static fields
 * that code can reassign at runtime.
 */
using UnityEngine;
using ChartboostSDK;

public class AddIds : MonoBehaviour
{
    public static string AdmobBannerId = string.Empty;
    public static string FBBanner = "YOUR_FB_BANNER_PLACEMENT_ID";

    public static string AdmobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";

    public static string FBInit = "YOUR_FB_INTERSTITIAL_PLACEMENT_ID";
    public static string FBNative = "YOUR_FB_NATIVE_PLACEMENT_ID";

    public static string UnityAdId = string.Empty;

    public static string Appkey = string.Empty;

    //Chartbost
    public const string ChartbostApp = "YOUR_CHARTBOOST_APP_ID";

    public const string ChartboostSig = "YOUR_CHARTBOOST_APP_SIGNATURE";
}
