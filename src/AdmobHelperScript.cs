using GoogleMobileAds.Api;
using System;
using UnityEngine;

/// <summary>
/// Scene-persistent AdMob manager. Awake starts the SDK and shows a bottom-center banner; Start
/// preloads the interstitial and the rewarded video.
/// </summary>
public class AdmobHelperScript : MonoBehaviour
{
    public static AdmobHelperScript instance;
    public BannerView bannerView;
    public InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;
    public bool isinterstatialRewarding;
    public bool isBannerShown;
    AdSize bannerAdSize = AdSize.SmartBanner;

    void Awake()
    {
        // Set in Awake so scripts that use instance in their own Start find it. A later Awake on
        // another copy overwrites it.
        instance = this;
        // Initialize the Google Mobile Ads SDK
        MobileAds.Initialize(AdsIds.AdmobAppid);
        DontDestroyOnLoad(gameObject);
        // Put up through BannerBC, which flags it, so HideBanner and BannerXX can take it away.
        BannerBC();
    }
    void Start()
    {
        // Must be assigned before RequestRewardBasedVideo, which subscribes to this object's
        // events and would otherwise dereference null.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        // interstitial stays null until this runs, and both showInterstitial methods dereference
        // it, so calling them before Start throws.
        RequestInterstitial();
        RequestRewardBasedVideo();
    }

    #region InterstitialAds

    /// <summary>
    /// Shows the interstitial.
    /// </summary>
    public void showInterstitial()
    {
        // Does nothing when no ad has loaded yet; the pending instance keeps loading.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // A shown InterstitialAd cannot be shown again, so a new one is created and loaded at
            // once for the next call.
            RequestInterstitial();
        }
    }
    #endregion
    #region BannerAds

    /// <summary>
    /// for Initializing Top_Left position Banner
    /// </summary>
    public void InitBannerTopLeft()
    {
        string adUnitId = AdsIds.getAdmobBannerAdUnitId();
        // Each Init replaces bannerView with a new view; BannerXX calls HideBanner first when a
        // banner is flagged as shown.
        bannerView = new BannerView(adUnitId, bannerAdSize, AdPosition.TopLeft);
        // Handlers are attached before LoadAd so the load and fail callbacks of this view are not
        // missed.
        registerBannerEvents();
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.Show();
    }
    /// <summary>
    /// for Initializing Top_Right position Banner
    /// </summary>
    public void InitBannerTopRight()
    {
        string adUnitId = AdsIds.getAdmobBannerAdUnitId();
        bannerView = new BannerView(adUnitId, bannerAdSize, AdPosition.TopRight);
        registerBannerEvents();
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.Show();
    }


    /// <summary>
    /// for Initializing Top_Center position Banner
    /// </summary>
    public void InitBannerTopCenter()
    {
        string adUnitId = AdsIds.getAdmobBannerAdUnitId();
        bannerView = new BannerView(adUnitId, bannerAdSize, AdPosition.Top);
        registerBannerEvents();
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.Show();
    }

    /// <summary>
    /// for Initializing Bottom_Left position Banner
    /// </summary>
    public void InitBannerBottomLeft()
    {
        string adUnitId = AdsIds.getAdmobBannerAdUnitId();
        bannerView = new BannerView(adUnitId, bannerAdSize, AdPosition.BottomLeft);
        AdRequest request = new AdRequest.Builder().Build();
        // Here the handlers are attached after the request is built; only being before LoadAd
        // matters.
        registerBannerEvents();

        bannerView.LoadAd(request);
        bannerView.Show();
    }
    /// <summary>
    /// for Initializing Bottom_Right position Banner
    /// </summary>
    public void InitBannerBottomRight()
    {
        string adUnitId = AdsIds.getAdmobBannerAdUnitId();
        bannerView = new BannerView(adUnitId, bannerAdSize, AdPosition.BottomRight);
        registerBannerEvents();
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.Show();
    }


    /// <summary>
    /// for Initializing Bottom_Center position Banner
    /// </summary>
    public void InitBannerBottomCenter()
    {
        string adUnitId = AdsIds.getAdmobBannerAdUnitId();

        bannerView = new BannerView(adUnitId, bannerAdSize, AdPosition.Bottom);
        registerBannerEvents();

        AdRequest request = new AdRequest.Builder().Build();


        bannerView.LoadAd(request);
        bannerView.Show();
    }


    /// <summary>
    /// Register the banner ads events.
    /// </summary>
    void registerBannerEvents()
    {
        // Subscribes to whatever bannerView holds now, so it must run after the view is created.
        this.bannerView.OnAdLoaded += this.HandleOnAdLoaded;
        this.bannerView.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
        this.bannerView.OnAdOpening += this.HandleOnAdOpened;
        this.bannerView.OnAdClosed += this.HandleOnAdClosed;
        this.bannerView.OnAdLeavingApplication += this.HandleOnAdLeftApplication;
    }



    /// <summary>
    /// Admob Banner Events
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
    }
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

    }
    public void HandleOnAdOpened(object sender, EventArgs args)
    {
    }
    public void HandleOnAdClosed(object sender, EventArgs args)
    {
    }
    public void HandleOnAdLeftApplication(object sender, EventArgs args)
    {
    }

    public void HandleAdLoaded(object sender, EventArgs args)
    {

    }
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }
    public void HandleAdOpened(object sender, EventArgs args)
    {
    }
    void HandleAdClosing(object sender, EventArgs args)
    {
    }
    public void HandleAdClosed(object sender, EventArgs args)
    {

    }
    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
    }

    #region ShowBannerAds

    /// <summary>
    /// Every BannerXX method follows the same order: hide the flagged banner, set the flag, then
    /// create and show a new banner at the chosen position.
    /// </summary>
    public void BannerTL()
    {
        if (instance.isBannerShown)
        {
            HideBanner();
        }
        instance.isBannerShown = true;
        InitBannerTopLeft();
    }
    public void BannerTR()
    {
        if (isBannerShown)
        {
            HideBanner();
        }
        instance.isBannerShown = true;
        InitBannerTopRight();

    }
    public void BannerTC()
    {
        if (isBannerShown)
        {
            HideBanner();
        }
        instance.isBannerShown = true;
        InitBannerTopCenter();

    }
    public void BannerBL()
    {
        if (instance.isBannerShown)
        {
            HideBanner();
        }
        instance.isBannerShown = true;
        InitBannerBottomLeft();

    }


    public void BannerBR()
    {
        if (instance.isBannerShown)
        {
            HideBanner();
        }
        instance.isBannerShown = true;
        InitBannerBottomRight();

    }


    public void BannerBC()
    {
        if (instance.isBannerShown)
        {
            HideBanner();
        }
        instance.isBannerShown = true;
        InitBannerBottomCenter();

    }

    /// <summary>
    /// Acts only when isBannerShown is true, so bannerView is non-null whenever it runs from
    /// BannerXX.
    /// </summary>
    public void HideBanner()
    {
        if (instance.isBannerShown)
        {
            bannerView.Hide();
            bannerView.Destroy();
            instance.isBannerShown = false;
        }
    }

    #endregion
    #endregion


    #region InterstitialAd

    /// <summary>
    /// Call After every Plugins Show Interstitial for showing Another Interstitial AD
    /// </summary>
    public void RequestInterstitial()
    {
        // Runs from Start and after every AdMob interstitial show. Each call replaces interstitial
        // with a fresh instance and its own handlers.
        string adUnitId = AdsIds.GetAdmobInterstitailAdUnitId();
        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);

        // Called when the ad is closed.
        interstitial.OnAdClosed += _interstitial_OnAdClosed;
        // Called when the ad failed to load.
        interstitial.OnAdFailedToLoad += _interstitial_OnAdFailedToLoad;
        // Called when an ad leaves the application (e.g., because the user tapped a link).
        interstitial.OnAdLeavingApplication += _interstitial_OnAdLeavingApplication;
        // Called when the ad is loaded.
        interstitial.OnAdLoaded += _interstitial_OnAdLoaded;
        // Called when the ad is opened.
        interstitial.OnAdOpening += _interstitial_OnAdOpening;

    }
    #endregion
    #region RewardBasedVideoAd

    /// <summary>
    /// rewardBasedVideo is the SDK's shared instance. Each call adds one more set of handlers, and
    /// here it is called once, from Start.
    /// </summary>
    public void RequestRewardBasedVideo()
    {
        string adUnitId = AdsIds.GetAdmobRewardAdUnitId();

        // Called when an ad request has successfully loaded.
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        AdRequest request = new AdRequest.Builder().Build();

        this.rewardBasedVideo.LoadAd(request, adUnitId);

    }
    public void ShowRewardBasedVideo()
    {
        // Unlike showInterstitial, this does not check readiness; the next video is loaded when
        // this one closes.
        rewardBasedVideo.Show();
    }

    #endregion
    #region Event Listener

    private void _interstitial_OnAdOpening(object sender, EventArgs e)
    {
        // Logs an AdMob interstitial impression when it opens and clears isinterstatialRewarding.
        Fabric.Answers.Answers.LogCustom("Interstitial_Admob");

        isinterstatialRewarding = false;

    }

    void _interstitial_OnAdLoaded(object sender, EventArgs e)
    {
    }

    void _interstitial_OnAdLeavingApplication(object sender, EventArgs e)
    {
        // Logs only clicks that take the user out of the app.
        Fabric.Answers.Answers.LogCustom("Interstitial_Clicked");
    }

    void _interstitial_OnAdClosed(object sender, EventArgs e)
    {
        // showInterstitial replaces interstitial at once, so the closed ad is released through
        // sender.
        ((InterstitialAd)sender).Destroy();
    }

    void _interstitial_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // A shown video is spent, so the next one is loaded here.
        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, AdsIds.GetAdmobRewardAdUnitId());
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
    }
    #endregion
}
