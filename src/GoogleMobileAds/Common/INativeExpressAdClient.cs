using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Defines a wrapper around Google mobile ads unity plugin NativeExpressAd client operations.
    internal interface INativeExpressAdClient
    {
        // Raised when an ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the ad is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the ad would be leaving the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Size and position are fixed at creation; no member below changes them afterward.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Returns nothing. Results come back only through OnAdLoaded or OnAdFailedToLoad.
        /// </summary>
        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
