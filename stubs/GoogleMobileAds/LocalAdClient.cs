// Stand-in for the AdMob plugin's platform client (not the plugin): one local client for banners,
// interstitials and start-up. No ad server, no network: a load always succeeds, and each call writes a log line.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common {

    public class LocalAdClient : IBannerClient, IInterstitialClient, IMobileAdsClient {
#pragma warning disable CS0067 // a local ad never fails to load nor leaves the application
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore CS0067

        string ad = "ads";
        bool loaded;

        void Log(string message) => Debug.Log(ad + " " + message);

        public void Initialize(string appId) => Log("initialized for " + appId);

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) {
            ad = "banner " + adUnitId;
            Log("created at " + position);
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y) {
            ad = "banner " + adUnitId;
            Log("created at " + x + "," + y);
        }

        public void CreateInterstitialAd(string adUnitId) {
            ad = "interstitial " + adUnitId;
            Log("created");
        }

        public void LoadAd(AdRequest request) {
            loaded = true;
            Log("loaded");
            // Raised before LoadAd returns; the plugin reports a load later, when the ad arrives.
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        // Loaded until shown or destroyed.
        public bool IsLoaded() => loaded;

        public void ShowBannerView() => Log("shown");

        public void HideBannerView() => Log("hidden");

        public void DestroyBannerView() => Log("destroyed");

        public void ShowInterstitial() {
            loaded = false;
            Log("shown");
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            // Closed follows at once; a real interstitial closes only when the user dismisses it.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void DestroyInterstitial() {
            loaded = false;
            Log("destroyed");
        }
    }
}
