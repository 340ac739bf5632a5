/*
 * Tests build each script the way the engine would: add the component, which runs Awake, then send
 * Start. Each test then reads back the console lines written by the stubs and the analytics calls,
 * or the PlayerPrefs values. Console output goes to one StringWriter per test instance, and tests
 * clear it to compare only what follows a step. The constructor resets the static Unity Ads game
 * id before each test, and tests set the PlayerPrefs keys they read first, since those values
 * persist in a file between runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state (instance fields, PlayerPrefs, the SDKs), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of ../shared/jobs.md, then the rules they rest on. The scripts are joined as the
/// example joins them; analytics events are read from the console.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test starts with an empty buffer.
    /// </summary>
    StringWriter console = new StringWriter();

    public GameTests()
    {
        Console.SetOut(console);
        // Some tests blank this static id so that Unity Ads is not ready, and without this reset
        // the blank value would carry over to the next test.
        AdsIds.UnityAdIdAndroid = "YOUR_UNITY_ADS_GAME_ID";
    }

    List<string> Lines()
    {
        // Empty entries are dropped, so an empty buffer gives an empty list and Assert.Empty can
        // check that nothing was written.
        return new List<string>(console.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }

    /// <summary>
    /// When this returns, the component has run both Awake and Start, as in the example's start-up.
    /// </summary>
    static T Started<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject gameObject = new GameObject(name);
        T component = gameObject.AddComponent<T>();
        gameObject.SendMessage("Start");
        return component;
    }

    [Fact]
    public void GameBootStartLogsGameBooted()
    {
        Started<GameBoot>("GameBoot");
        Assert.Contains("GameBooted", Lines());
    }

    [Fact]
    public void AdmobStartsTheSdkPutsUpTheBannerAndPreloadsBothAds()
    {
        AdmobHelperScript admob = Started<AdmobHelperScript>("Admob");
        Assert.Same(admob, AdmobHelperScript.instance);
        // The exact order is checked: the SDK starts, then the bottom banner is shown, then both
        // full-screen ads are preloaded.
        Assert.Equal(new[] {
            "Mobile Ads: started with app " + AdsIds.AdmobAppid,
            "Mobile Ads: Bottom banner shown",
            "Mobile Ads: interstitial " + AdsIds.GetAdmobInterstitailAdUnitId() + " loaded",
            "Mobile Ads: rewarded video " + AdsIds.GetAdmobRewardAdUnitId() + " loaded" }, Lines());
        Assert.True(admob.interstitial.IsLoaded());
    }

    [Theory]
    [InlineData("BannerTL", "TopLeft")]
    [InlineData("BannerTR", "TopRight")]
    [InlineData("BannerTC", "Top")]
    [InlineData("BannerBL", "BottomLeft")]
    [InlineData("BannerBR", "BottomRight")]
    [InlineData("BannerBC", "Bottom")]
    public void BannerMethodDestroysTheBannerOnScreenBeforePuttingOneAtItsPlace(string method, string position)
    {
        AdmobHelperScript admob = Started<AdmobHelperScript>("Admob");
        // Drops the start-up lines so only the banner swap is compared.
        console.GetStringBuilder().Clear();
        admob.gameObject.SendMessage(method);
        // For example, BannerTL must give bottom hidden, bottom destroyed, then TopLeft shown, in
        // that order.
        Assert.Equal(new[] {
            "Mobile Ads: Bottom banner hidden",
            "Mobile Ads: Bottom banner destroyed",
            "Mobile Ads: " + position + " banner shown" }, Lines());
        Assert.True(admob.isBannerShown);
    }

    [Fact]
    public void HideBannerTakesTheBannerAwayAndDoesNothingWhenNoneIsShown()
    {
        AdmobHelperScript admob = Started<AdmobHelperScript>("Admob");
        console.GetStringBuilder().Clear();
        admob.HideBanner();
        Assert.Equal(new[] { "Mobile Ads: Bottom banner hidden", "Mobile Ads: Bottom banner destroyed" }, Lines());
        Assert.False(admob.isBannerShown);
        console.GetStringBuilder().Clear();
        // With no banner up, the second call must write nothing.
        admob.HideBanner();
        Assert.Empty(Lines());
    }

    [Fact]
    public void AdmobInterstitialShowsLogsAndLoadsTheNext()
    {
        AdmobHelperScript admob = Started<AdmobHelperScript>("Admob");
        InterstitialAd shown = admob.interstitial;
        admob.showInterstitial();
        Assert.Contains("Interstitial_Admob", Lines());
        Assert.Contains("Mobile Ads: interstitial " + AdsIds.GetAdmobInterstitailAdUnitId() + " shown", Lines());
        // The stub's Close clears loaded, so a spent ad can't be shown again, and a new loaded
        // InterstitialAd must take its place.
        Assert.NotSame(shown, admob.interstitial);
        Assert.True(admob.interstitial.IsLoaded());

        // A tap that leaves the game through the ad.
        Delegate leaving = (Delegate)typeof(Ad).GetField("OnAdLeavingApplication", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(admob.interstitial);
        leaving.DynamicInvoke(admob.interstitial, EventArgs.Empty);
        // [^1] is the last line, so the click must be the latest thing logged.
        Assert.Equal("Interstitial_Clicked", Lines()[^1]);
    }

    [Fact]
    public void AdmobInterstitialShowsNothingWhenNoneIsLoaded()
    {
        AdmobHelperScript admob = Started<AdmobHelperScript>("Admob");
        // Never loaded, so IsLoaded is false and Show would do nothing.
        InterstitialAd unloaded = new InterstitialAd("unloaded");
        admob.interstitial = unloaded;
        console.GetStringBuilder().Clear();
        admob.showInterstitial();
        Assert.Empty(Lines());
        // No new ad is loaded in this case; the unloaded one stays.
        Assert.Same(unloaded, admob.interstitial);
    }

    [Fact]
    public void RewardedVideoPlaysThePreloadedVideoAndTheNextOneToo()
    {
        AdmobHelperScript admob = Started<AdmobHelperScript>("Admob");
        admob.ShowRewardBasedVideo();
        Assert.Contains("Mobile Ads: rewarded video " + AdsIds.GetAdmobRewardAdUnitId() + " played", Lines());
        console.GetStringBuilder().Clear();
        // Passes only if a new video was loaded after the first one closed.
        admob.ShowRewardBasedVideo();
        Assert.Contains("Mobile Ads: rewarded video " + AdsIds.GetAdmobRewardAdUnitId() + " played", Lines());
    }

    [Fact]
    public void PickerShowsUnityAdsFirst()
    {
        Started<AdmobHelperScript>("Admob");
        Ads ads = Started<Ads>("Ads");
        // The game id from the constructor is not empty, so Unity Ads is ready and AdMob must not
        // be used.
        Assert.True(ads.showInterstitial());
        Assert.Equal(new[] { "Unity Ads: default ad played", "Interstitial_Unity" }, Lines().GetRange(Lines().Count - 2, 2));
        Assert.DoesNotContain("Interstitial_Admob", Lines());
    }

    [Fact]
    public void PickerFallsBackToAdmobThenToNoAd()
    {
        // With no game id, Advertisement.IsReady is false, so the AdMob interstitial preloaded by
        // Started must be shown instead.
        AdsIds.UnityAdIdAndroid = string.Empty;
        AdmobHelperScript admob = Started<AdmobHelperScript>("Admob");
        Ads ads = Started<Ads>("Ads");
        Assert.True(ads.showInterstitial());
        Assert.Contains("Interstitial_Admob", Lines());

        admob.interstitial = new InterstitialAd("unloaded");
        // With neither network ready, the picker returns false and logs No Ad Available last.
        Assert.False(ads.showInterstitial());
        Assert.Equal("No Ad Available", Lines()[^1]);
        Assert.DoesNotContain("Interstitial_Unity", Lines());
    }

    [Fact]
    public void PickerLogsASkippedUnityAdAndNothingForAFailedOne()
    {
        Ads ads = Started<Ads>("Ads");
        // The stub's Show only produces Finished or Failed, so this private handler is called
        // through reflection to feed it Skipped.
        MethodInfo handleShowResult = typeof(Ads).GetMethod("HandleShowResult", BindingFlags.Instance | BindingFlags.NonPublic);
        console.GetStringBuilder().Clear();
        handleShowResult.Invoke(ads, new object[] { ShowResult.Skipped });
        handleShowResult.Invoke(ads, new object[] { ShowResult.Failed });
        Assert.Equal(new[] { "Interstitial_Unity_Skipped" }, Lines());
    }

    [Fact]
    public void AdsStartKeepsTheScreenOnAndStartsUnityAds()
    {
        // Set to 0 first, since the static value may carry over from another test; the assertion
        // then proves that Start changed it.
        Screen.sleepTimeout = 0;
        GameObject gameObject = new GameObject("Ads");
        // isTest is set after Awake and before Start, and the log line shows Start passing it on
        // as test mode True.
        gameObject.AddComponent<Ads>().isTest = true;
        gameObject.SendMessage("Start");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Contains("Unity Ads: started with game " + AdsIds.GetUnityAdUnitId() + ", test mode True", Lines());
        Assert.True(Advertisement.IsReady());
    }

    [Fact]
    public void RatePanelAppearsAfterTheThirdStartAndRateUsOpensTheStorePage()
    {
        SceneManager.LoadScene("MainMenu");
        PlayerPrefs.SetInt("Rated", 0);
        // Rated 0 with a count of 3 makes the prompt due, and Start must then reset the count to
        // 1.
        PlayerPrefs.SetInt("BootCount", 3);
        GameObject ratePanel = new GameObject("RatePanel");
        ratePanel.SetActive(false);
        GameObject gameObject = new GameObject("MainMenu");
        MainMenu menu = gameObject.AddComponent<MainMenu>();
        menu.rateUS_ = ratePanel;
        gameObject.SendMessage("Start");
        Assert.Equal(1, PlayerPrefs.GetInt("BootCount"));

        menu.rateUs();
        Assert.Contains("Open https://play.google.com/store/apps/details?id=" + UnityEngine.Application.identifier, Lines());
        Assert.Equal("Rated", Lines()[^1]);
        Assert.Equal(1, PlayerPrefs.GetInt("Rated"));

        // The panel is still hidden right after rateUs. The stub runs coroutines on their own
        // thread, so the loop checks every 100 ms and gives up after 100 tries, about 10 seconds.
        Assert.False(ratePanel.activeSelf);
        for (int waited = 0; waited < 100 && !ratePanel.activeSelf; waited++)
        {
            Thread.Sleep(100);
        }
        Assert.True(ratePanel.activeSelf);
    }

    /// <summary>
    /// When no panel is due the count is not started again, so it tells whether the prompt came.
    /// </summary>
    [Theory]
    [InlineData(1, 3, "MainMenu", 4)]
    [InlineData(0, 2, "MainMenu", 3)]
    [InlineData(0, 1, "Shop", 1)]
    public void RatePanelIsNotDueForARatedPlayerNorBeforeTheCountPassesTwoAndTheShopCountsNothing(int rated, int bootCount, string scene, int countAfter)
    {
        // The cases: rated 1 with a count of 3 gives 4; not rated with a count of 2 gives 3; in
        // the Shop scene a count of 1 stays 1.
        SceneManager.LoadScene(scene);
        PlayerPrefs.SetInt("Rated", rated);
        PlayerPrefs.SetInt("BootCount", bootCount);
        GameObject gameObject = new GameObject("MainMenu");
        gameObject.AddComponent<MainMenu>().rateUS_ = new GameObject("RatePanel");
        gameObject.SendMessage("Start");
        Assert.Equal(countAfter, PlayerPrefs.GetInt("BootCount"));
    }

    [Fact]
    public void FinishedRewardedVideoPaysFiftyCoins()
    {
        Started<Ads>("Ads");
        PlayerPrefs.SetInt("AvlblCoins", 10);
        // 10 coins plus 50 for the finished video gives 60, and RewardedShown must come right
        // after the rewardedVideo placement plays.
        new GameObject("MainMenu").AddComponent<MainMenu>().showReWarded();
        Assert.Equal(new[] { "Unity Ads: rewardedVideo ad played", "RewardedShown" }, Lines().GetRange(Lines().Count - 2, 2));
        Assert.Equal(60, PlayerPrefs.GetInt("AvlblCoins"));
    }

    [Fact]
    public void FailedRewardedVideoPaysNothing()
    {
        // With no game id the Unity Ads show fails, so no event is logged and the coins stay at
        // 10.
        AdsIds.UnityAdIdAndroid = string.Empty;
        Started<Ads>("Ads");
        PlayerPrefs.SetInt("AvlblCoins", 10);
        new GameObject("MainMenu").AddComponent<MainMenu>().showReWarded();
        Assert.DoesNotContain("RewardedShown", Lines());
        Assert.Equal(10, PlayerPrefs.GetInt("AvlblCoins"));
    }
}
