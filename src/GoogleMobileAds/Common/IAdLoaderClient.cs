/*
 * Platform ad loader contract: LoadAd starts a request; failure or a loaded custom-template ad
 * arrives through events.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
