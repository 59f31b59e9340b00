// Stands in for the Google Mobile Ads plug-in's InterstitialAd: loads succeed, Show prints and raises opening then closed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;

        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("Ad shown: interstitial " + adUnitId);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            // Closes at once here; the plug-in raises closed only when the user dismisses the ad.
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
