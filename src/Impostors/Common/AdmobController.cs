/*
 * Loads and shows Google Mobile Ads banner, interstitial and rewarded ads through one scene-wide
 * instance. Awake registers that instance and starts the SDK, and the first banner, interstitial
 * and rewarded requests run only in the initialisation callback. Each request method builds a
 * fresh ad object, wires its event handlers and loads it with a request from CreateAdRequest.
 * After a show or a load failure, the request methods run again, so the fields point at a newly
 * loading ad rather than the one last used.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdmobController : MonoBehaviour
{
	private BannerView bannerView;

	public InterstitialAd interstitial;

	public RewardedAd rewardedAd;

	/// <summary>
	/// Set in Awake; if several controllers wake, the last one wins, and the init callback calls
	/// through this field rather than through this.
	/// </summary>
	public static AdmobController instance;

	private void Awake()
	{
		AdmobController.instance = this;
		MobileAds.SetiOSAppPauseOnBackground(true);
		// The three loads are deferred until the SDK reports that initialisation has finished.
		MobileAds.Initialize(delegate(InitializationStatus initStatus)
		{
			AdmobController.instance.RequestBanner();
			AdmobController.instance.RequestInterstitial();
			AdmobController.instance.CreateAndLoadRewardedAd();
		});
	}

	public void RequestBanner()
	{
		// Destroys the previous banner before replacing it, so repeated calls don't keep an older
		// banner alive with its handlers attached.
		if (this.bannerView != null)
		{
			this.bannerView.Destroy();
		}
		this.bannerView = new BannerView("BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);
		this.bannerView.OnAdLoaded += this.HandleAdLoaded;
		this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
		this.bannerView.OnAdOpening += this.HandleAdOpened;
		this.bannerView.OnAdClosed += this.HandleAdClosed;
		this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
		this.bannerView.LoadAd(this.CreateAdRequest());
	}

	public void RequestInterstitial()
	{
		// Handlers are attached before LoadAd so that the load callbacks reach them.
		this.interstitial = new InterstitialAd("INTERSTITIAL_AD_UNIT_ID");
		this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
		this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
		this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
		this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
		this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;
		this.interstitial.LoadAd(this.CreateAdRequest());
	}

	public void CreateAndLoadRewardedAd()
	{
		this.rewardedAd = new RewardedAd("REWARDED_AD_UNIT_ID");
		this.rewardedAd.OnAdLoaded += this.HandleRewardedAdLoaded;
		this.rewardedAd.OnAdFailedToLoad += this.HandleRewardedAdFailedToLoad;
		this.rewardedAd.OnAdOpening += this.HandleRewardedAdOpening;
		this.rewardedAd.OnAdFailedToShow += this.HandleRewardedAdFailedToShow;
		this.rewardedAd.OnUserEarnedReward += this.HandleUserEarnedReward;
		this.rewardedAd.OnAdClosed += this.HandleRewardedAdClosed;
		this.rewardedAd.LoadAd(this.CreateAdRequest());
	}

	private AdRequest CreateAdRequest()
	{
		// Each call builds a new request with the same test devices, keyword, targeting and extra
		// value, and all three ad types share it.
		return new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator).AddTestDevice("TEST_DEVICE_ID").AddKeyword("game").SetGender(Gender.Male).SetBirthday(new DateTime(1985, 1, 1)).TagForChildDirectedTreatment(false).AddExtra("color_bg", "9B30FF").Build();
	}

	public void ShowInterstitial(InterstitialAd ad)
	{
		Debug.Log("Showing interstitial ad.");
		ad.Show();
	}

	public void ShowBanner()
	{
		this.bannerView.Show();
	}

	public void DestroyBanner()
	{
		this.bannerView.Destroy();
	}

	public bool ShowInterstitial()
	{
		bool result;
		// Random.Range with int bounds excludes the upper bound, so 0, 1 and 2 are equally likely
		// and an ad is shown on about one call in three. After a show, a replacement starts
		// loading at once. The result tells the caller whether a show was attempted.
		if (UnityEngine.Random.Range(0, 3) == 0)
		{
			this.ShowInterstitial(this.interstitial);
			this.RequestInterstitial();
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public void ShowRewardedAd()
	{
		// Alternates using the stored ShowAd flag. If the flag is set, this call shows an
		// interstitial and clears it; otherwise it shows a loaded rewarded ad and sets the flag,
		// or falls back to the interstitial when none is loaded. With a rewarded ad loaded each
		// time, two calls give rewarded, then interstitial.
		if (PlayerPrefs.GetInt("ShowAd", 0) > 0)
		{
			PlayerPrefs.SetInt("ShowAd", 0);
			this.ShowInterstitial(this.interstitial);
		}
		else if (this.rewardedAd.IsLoaded())
		{
			PlayerPrefs.SetInt("ShowAd", 1);
			this.rewardedAd.Show();
		}
		else
		{
			this.ShowInterstitial(this.interstitial);
		}
		// Whichever branch ran, both references are cleared and all three ad types are reloaded,
		// the banner included.
		this.rewardedAd = null;
		this.interstitial = null;
		this.RequestInterstitial();
		this.RequestBanner();
		this.CreateAndLoadRewardedAd();
	}

	public void HandleAdLoaded(object sender, EventArgs args)
	{
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("Admob: Failed to load: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
	}

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("Admob: Failed to load: " + args.Message);
		// Retries at once by creating and loading a new interstitial, with no delay or retry
		// count.
		this.interstitial = null;
		this.RequestInterstitial();
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
	}

	public void HandleRewardedAdLoaded(object sender, EventArgs args)
	{
	}

	public void HandleRewardedAdFailedToLoad(object sender, AdErrorEventArgs args)
	{
		MonoBehaviour.print("Admob: Failed to load: " + args.Message);
		// Retries the rewarded ad straight away in the same way, with no delay or retry count.
		this.rewardedAd = null;
		this.CreateAndLoadRewardedAd();
	}

	public void HandleRewardedAdOpening(object sender, EventArgs args)
	{
	}

	public void HandleRewardedAdFailedToShow(object sender, AdErrorEventArgs args)
	{
		MonoBehaviour.print("Admob: Failed to Show: " + args.Message);
		// Reloads every ad type, as ShowRewardedAd does after a show.
		this.rewardedAd = null;
		this.interstitial = null;
		this.RequestInterstitial();
		this.RequestBanner();
		this.CreateAndLoadRewardedAd();
	}

	public void HandleRewardedAdClosed(object sender, EventArgs args)
	{
	}

	public void HandleUserEarnedReward(object sender, Reward args)
	{
	}
}
