using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface INativeExpressAdClient
    {
        // Called when an ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad is clicked.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the user returned from the app after an ad click.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// This overload places the view at a preset AdPosition.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId,
                                AdSize adSize,
                                AdPosition position);

        /// <summary>
        /// This overload places the view at explicit x and y coordinates instead of a preset
        /// position.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId,
                                AdSize adSize,
                                int x,
                                int y);

        /// <summary>
        /// LoadAd returns nothing, so its outcome is reported only through OnAdLoaded or
        /// OnAdFailedToLoad.
        /// </summary>
        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
