// Stands in for the Google Mobile Ads plug-in's BannerView: loads succeed, Show prints.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        private readonly string adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            // Succeeds at once here; the real plug-in loads asynchronously and may fail.
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            Debug.Log("Ad shown: banner " + adUnitId);
        }

        public void Destroy()
        {
        }
    }
}
