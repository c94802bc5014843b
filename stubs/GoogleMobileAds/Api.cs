// Stand-in for the AdMob plugin's Api classes (not the plugin): BannerView, InterstitialAd and MobileAds
// work through the plugin's client interfaces, here one LocalAdClient; no ad server, no network.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {

    public class AdRequest {
        public class Builder {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs {
    }

    public class NativeExpressAdView {
    }

    public class RewardBasedVideoAd {
    }

    public static class MobileAds {
        public static void Initialize(string appId) => ((IMobileAdsClient)new LocalAdClient()).Initialize(appId);
    }

    public class BannerView {
        readonly IBannerClient client = new LocalAdClient();

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
            client.CreateBannerView(adUnitId, adSize, position);
        }

        /// <summary>
        /// Handlers attach straight to the client, so they get the LocalAdClient as sender; the
        /// plugin raises these events with the BannerView itself as sender.
        /// </summary>
        public event EventHandler<EventArgs> OnAdLoaded { add => client.OnAdLoaded += value; remove => client.OnAdLoaded -= value; }
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add => client.OnAdFailedToLoad += value; remove => client.OnAdFailedToLoad -= value; }
        public event EventHandler<EventArgs> OnAdOpening { add => client.OnAdOpening += value; remove => client.OnAdOpening -= value; }
        public event EventHandler<EventArgs> OnAdClosed { add => client.OnAdClosed += value; remove => client.OnAdClosed -= value; }
        public event EventHandler<EventArgs> OnAdLeavingApplication { add => client.OnAdLeavingApplication += value; remove => client.OnAdLeavingApplication -= value; }

        public void LoadAd(AdRequest request) => client.LoadAd(request);

        public void Show() => client.ShowBannerView();

        public void Destroy() => client.DestroyBannerView();
    }

    public class InterstitialAd {
        readonly IInterstitialClient client = new LocalAdClient();

        public InterstitialAd(string adUnitId) {
            client.CreateInterstitialAd(adUnitId);
        }

        /// <summary>
        /// Likewise, the sender here is the client, not the InterstitialAd.
        /// </summary>
        public event EventHandler<EventArgs> OnAdLoaded { add => client.OnAdLoaded += value; remove => client.OnAdLoaded -= value; }
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add => client.OnAdFailedToLoad += value; remove => client.OnAdFailedToLoad -= value; }
        public event EventHandler<EventArgs> OnAdOpening { add => client.OnAdOpening += value; remove => client.OnAdOpening -= value; }
        public event EventHandler<EventArgs> OnAdClosed { add => client.OnAdClosed += value; remove => client.OnAdClosed -= value; }
        public event EventHandler<EventArgs> OnAdLeavingApplication { add => client.OnAdLeavingApplication += value; remove => client.OnAdLeavingApplication -= value; }

        public void LoadAd(AdRequest request) => client.LoadAd(request);

        public bool IsLoaded() => client.IsLoaded();

        public void Show() => client.ShowInterstitial();

        public void Destroy() => client.DestroyInterstitial();
    }
}
