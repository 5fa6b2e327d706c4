using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Defines a wrapper around Google mobile ads unity plugin banner client operations.
    internal interface IBannerClient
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
        /// Size and position are set only here; no member below changes them afterward.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Returns nothing. Success or failure arrives only through OnAdLoaded or OnAdFailedToLoad.
        /// </summary>
        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
