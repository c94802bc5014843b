/*
 * Wraps the Google Mobile Ads plugin. Start initializes the SDK and keeps this object across scene
 * loads. RequestBanner and RequestInterstitial each destroy the earlier ad of their kind, attach
 * logging handlers and start a load with a default request. The banner is shown right after its
 * load call, while the interstitial waits until ShowInterstitial finds it loaded.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdMobAds : Singleton<AdMobAds> {

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private NativeExpressAdView nativeExpressAdView;
    private RewardBasedVideoAd rewardBasedVideo;
    private float deltaTime;
    private static string outputMessage = string.Empty;

    public static string OutputMessage {
        set { outputMessage = value; }
    }

    public void Start() {
        string appId = "YOUR_ADMOB_APP_ID";

        MobileAds.Initialize(appId);

        // DontDestroyOnLoad keeps this object when Application.LoadLevel replaces the scene, so
        // ads requested in one scene can still be shown or destroyed from a later one.
        DontDestroyOnLoad(this);
    }

    public void Update() {
        // Exponential moving average of frame time: each frame moves the stored value a tenth of
        // the way toward the latest delta, e.g. 0.016 with a new delta of 0.026 becomes 0.016 +
        // 0.010 × 0.1 = 0.017.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    public void DestroyBanner() {
        if (bannerView != null) {
            bannerView.Destroy();
        }
    }

    public void DestroyInterstitial() {
        if (interstitial != null) {
            interstitial.Destroy();
        }
    }

    //--------Create AD Request----
    private AdRequest CreateAdRequest() {
        return new AdRequest.Builder()
            .Build();
    }

    //-----------Call for Request Banner------
    public void RequestBanner() {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        // Clean up banner ad
        if (bannerView != null) {
            // The old view is destroyed before the field is overwritten, because afterwards
            // nothing here refers to it.
            bannerView.Destroy();
        }

        // Create a smart banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Register for ad events.
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Handlers are attached to each newly created view, so no view gets a handler twice; all
        // of them only log.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        // Load a banner ad.
        bannerView.LoadAd(CreateAdRequest());
        // Show is called right after LoadAd rather than from HandleAdLoaded, so the call to show
        // does not wait for the load to finish.
        bannerView.Show();
    }

    //-------Call For Interstial--------
    public void RequestInterstitial() {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        // Clean up interstitial ad before creating a new one.
        if (interstitial != null) {
            interstitial.Destroy();
        }

        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        // This only loads the ad; display is left to ShowInterstitial, which needs
        // RequestInterstitial to have run first.
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial.LoadAd(CreateAdRequest());
    }

    public void ShowInterstitial() {
        // When the ad is still loading or failed to load, the call only logs and keeps the same
        // interstitial for a later try.
        if (interstitial.IsLoaded()) {
            interstitial.Show();
        } else {
            print("Interstitial is not ready yet");
        }
    }

    #region banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args) {
        print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args) {
        print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args) {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args) {
        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args) {
        print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        // A failed interstitial stays unloaded until RequestInterstitial runs again, so
        // ShowInterstitial keeps logging until then.
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args) {
        print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args) {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args) {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion
}
