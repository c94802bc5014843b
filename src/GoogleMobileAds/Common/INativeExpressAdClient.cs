/*
 * Platform native express ad contract, mirroring the banner one: create the view for an ad unit id
 * and size at a preset AdPosition or at x,y, then LoadAd; load, failure, open, close and leave-app
 * outcomes arrive as events, while show, hide and destroy control the view.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    public interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
