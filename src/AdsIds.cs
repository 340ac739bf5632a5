/*
 * Keeps the ad IDs as public static strings that the ad scripts read through the getters below.
 * Each getter returns the Android field, so none of them reads the Ios fields. The fields are read
 * at every call, so a value set at runtime reaches the next request made after it.
 */
using UnityEngine;

public class AdsIds : MonoBehaviour
{

    /// <summary>
    /// Read by AdmobHelperScript in Awake when it initializes the Mobile Ads SDK.
    /// </summary>
    public static string AdmobAppid = string.Empty;

    public static string AdmobBannerIdAndroid = string.Empty;

    public static string AdmobBannerIdIos = string.Empty;

    public static string AdmobInterstitialIdAndroid = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

    public static string AdmobInterstitialIdIos = string.Empty;

    //// rewardbased video ad unit id

    public static string AdmobRewardVideoIdAndroid = "YOUR_ADMOB_REWARDED_AD_UNIT_ID";

    public static string AdmobRewardVideoIdIos = string.Empty;

    public static string UnityAdIdAndroid = "YOUR_UNITY_ADS_GAME_ID";

    public static string UnityAdIdIos = string.Empty;

    /// <summary>
    /// GetUnityAdUnitId 
    /// </summary>
    public static string GetUnityAdUnitId()
    {
		return UnityAdIdAndroid;
    }

    /// <summary>
    /// getAdmobBannerAdUnitId
    /// </summary>
    public static string getAdmobBannerAdUnitId()
    {
		return AdmobBannerIdAndroid;
    }

    /// <summary>
    /// GetAdmobInterstitailAdUnitId()
    /// </summary>
    public static string GetAdmobInterstitailAdUnitId()
    {
		return AdmobInterstitialIdAndroid;
    }

    /// <summary>
    /// GetAdmobRewardAdUnitId()
    /// </summary>
    public static string GetAdmobRewardAdUnitId()
    {
		return AdmobRewardVideoIdAndroid;
    }
}
