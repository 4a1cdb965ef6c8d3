/*
 * Internal contract for a banner implementation. It creates a view from an ad unit id, a size and
 * a position, then loads it with a request and can show, hide or destroy it. It raises five
 * lifecycle events, from loaded or failed to load through to closed or leaving the application.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    using UnityEngine;

    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();

    }
}
