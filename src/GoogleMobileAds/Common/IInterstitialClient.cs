/*
 * Platform interstitial contract: create for an ad unit id, LoadAd, use IsLoaded to check
 * readiness, then show and destroy; load and lifecycle outcomes arrive as events.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    public interface IInterstitialClient
    {

        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
