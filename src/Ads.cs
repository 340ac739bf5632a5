/*
 * Picks an interstitial to show: Unity Ads when it reports ready, else the AdMob interstitial held
 * by AdmobHelperScript.instance, else it logs that no ad was available. showInterstitial returns
 * whether an ad was handed off to show. instance is set in Awake, and the object survives scene
 * loads.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour
{
    public static Ads instance;

    public bool isTest;

    void Awake()
    {
        instance = this;
    }


    void Start()
    {
        DontDestroyOnLoad(this);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Advertisement.Initialize(AdsIds.GetUnityAdUnitId(), isTest);
    }

    #region InterstitialAds

    /// <summary>
    /// First Plugins of Unity And if not ready then Admobs
    /// </summary>
    public bool showInterstitial()
    {
        if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show(options);

            return true;
        }
        else if (AdmobHelperScript.instance.interstitial.IsLoaded())
        {
            // AdmobHelperScript.showInterstitial checks IsLoaded again, then starts loading the
            // next interstitial.
            AdmobHelperScript.instance.showInterstitial();
            return true;
        }
        else
        {
            Fabric.Answers.Answers.LogCustom("No Ad Available");
            return false;
        }
    }

    /// <summary>
    /// Only Finished and Skipped are logged; any other result is ignored.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Fabric.Answers.Answers.LogCustom("Interstitial_Unity");
                break;
            case ShowResult.Skipped:
                Fabric.Answers.Answers.LogCustom("Interstitial_Unity_Skipped");
                break;
        }
    }
    #endregion
}
