// Stands in for the Google Mobile Ads plug-in's RewardedAd: loads succeed, Show prints, earns the reward, then closes.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class RewardedAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;

        public event EventHandler<AdErrorEventArgs> OnAdFailedToLoad, OnAdFailedToShow;

        public event EventHandler<Reward> OnUserEarnedReward;

        public RewardedAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public bool IsLoaded()
        {
            return loaded;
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
            Debug.Log("Ad shown: rewarded " + adUnitId);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            // Always grants the reward here; the plug-in grants it only when the user watches
            // enough of the ad.
            OnUserEarnedReward?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
