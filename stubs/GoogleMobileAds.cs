// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): the ad service can't be had here,
// so every load fills at once and an ad is shown by a line on the console. Only the members that
// src/ calls.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Console.WriteLine("Mobile Ads: started with app " + appId);
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
    }

    /// <summary>
    /// The events that banners, interstitials and rewarded videos share.
    /// </summary>
    public abstract class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        /// <summary>
        /// Nothing in this stub raises this event; the SDK raises it when a tap on the ad leaves
        /// the app.
        /// </summary>
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        protected bool loaded;

        protected void Load()
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        protected void Open()
        {
            OnAdOpening?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A closed ad is spent.
        /// </summary>
        protected void Close()
        {
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        AdPosition position;

        /// <summary>
        /// The ad unit id and size are ignored in this stub; the SDK uses them to request the
        /// banner.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            Console.WriteLine("Mobile Ads: " + position + " banner shown");
        }

        public void Hide()
        {
            Console.WriteLine("Mobile Ads: " + position + " banner hidden");
        }

        public void Destroy()
        {
            Console.WriteLine("Mobile Ads: " + position + " banner destroyed");
        }
    }

    public class InterstitialAd : Ad
    {
        string adUnitId;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Load();
            Console.WriteLine("Mobile Ads: interstitial " + adUnitId + " loaded");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
            {
                Open();
                Console.WriteLine("Mobile Ads: interstitial " + adUnitId + " shown");
                // Here the ad closes within the same call; in the SDK, Show returns while the ad
                // is on screen and OnAdClosed comes only when the user dismisses it.
                Close();
            }
        }

        public void Destroy()
        {
            Console.WriteLine("Mobile Ads: interstitial " + adUnitId + " destroyed");
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        string adUnitId;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            Load();
            Console.WriteLine("Mobile Ads: rewarded video " + adUnitId + " loaded");
        }

        public void Show()
        {
            if (loaded)
            {
                Open();
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                Console.WriteLine("Mobile Ads: rewarded video " + adUnitId + " played");
                OnAdRewarded?.Invoke(this, new Reward());
                Close();
            }
        }
    }
}
