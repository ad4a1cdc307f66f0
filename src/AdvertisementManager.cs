/*
 * Persistent component that drives banner, interstitial and rewarded ads through the AdinCube SDK
 * and reports ad launches and clicks to analytics. Start reads the no-ads flag and the saved
 * banner offset from PlayerPrefs. It then loads a banner and prepares both full-screen ad kinds. A
 * banner load hands off through the loaded event to showBanner, and then to a coroutine that
 * measures the banner height frame by frame. WatchAd routes each request to a coroutine that waits
 * briefly for readiness, shows the ad and prepares the next one.
 */
using UnityEngine;
using System.Collections;

public class AdvertisementManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so it is null until this component's first Start has run.
	/// </summary>
	public static AdvertisementManager _singleton;
	public enum advertisementType
	{
		Challenge, OneMoreLife, TenGems, Interstitial, OneMoreHeartPause
	};

	string heightShiftKEY = "heightShift";
	
	void Start()
	{
		_singleton = this;
		
		// The no-ads choice is stored as 1 or 0; a missing key is written as 0 on first launch, so
		// later runs read it directly.
		if (PlayerPrefs.HasKey ("noAds")) {
						GV._noAds = PlayerPrefs.GetInt ("noAds") == 1;
		}else{
			PlayerPrefs.SetInt ("noAds",0);
			PlayerPrefs.Save();
			GV._noAds = false;
		}
		
		AdinCube.SetAndroidAppKey("YOUR_ADINCUBE_APP_KEY");

		loadBanner();

		AdinCube.Interstitial.Init();
		AdinCube.Rewarded.Fetch();

		if(PlayerPrefs.HasKey(heightShiftKEY))
		{
			GV._heightShift = PlayerPrefs.GetFloat(heightShiftKEY);
		}	
		// Keeps this manager and its running coroutines alive across scene loads.
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public void loadBanner()
	{
		// Subscribes before Load so showBanner catches the loaded event; with ads disabled the
		// handler stays attached and no banner is requested.
		AdinCubeBannerEventManager.OnAdLoaded += showBanner;

		if(!GV._noAds) {
			AdinCube.Banner.Load(AdinCube.Banner.Size.Default, AdinCube.Banner.Position.Top);
		}	
	}

	private void showBanner(){

		// Unsubscribing first stops a later load, such as the retry in WaitToShowBanner, from
		// stacking duplicate handlers.
		AdinCubeBannerEventManager.OnAdLoaded -= showBanner;
		
		AdinCubeBannerEventManager.OnAdClicked += clickedBanner;

		FacebookAnalyticsFunctions.BannerLaunched();

		AdinCube.Banner.Show(AdinCube.Banner.Size.Default, AdinCube.Banner.Position.Top);

		StartCoroutine(WaitToShowBanner());

	}

	IEnumerator WaitToShowBanner()
	{
		int t = 0;
		// Polls once per frame, for at most 100 frames, until the banner reports a nonzero height.
		while(AdinCube.Banner.GetHeight() == 0 && t < 100){
			yield return null;
			t++;
		}
		if(t < 100){
			if(!PlayerPrefs.HasKey(heightShiftKEY)){
				// The shift is 1.75 times the banner height, so a height of 100 gives 175; it is
				// saved only once, and later sessions reuse that first measurement.
				GV._heightShift = (0.75f)*AdinCube.Banner.GetHeight() + AdinCube.Banner.GetHeight();

				PlayerPrefs.SetFloat(heightShiftKEY, GV._heightShift);
				PlayerPrefs.Save();
			}
		}else{
			// No height appeared within 100 frames, so the banner load is retried, which
			// subscribes showBanner again.
			loadBanner();
		}
	}


	private void clickedBanner(){
		FacebookAnalyticsFunctions.BannerClicked();
		AnalyticsFunctions.BannerClicked();
		AdinCubeBannerEventManager.OnAdClicked -= clickedBanner;
	}
	
	public void WatchAd(advertisementType adType)
	{
		// Every type except Interstitial uses the rewarded ad, and only interstitials are skipped
		// when ads are disabled.
		if(adType != advertisementType.Interstitial) {
			StartCoroutine(WaitToBeReadyRewarded());
		}
		else {
			if(!GV._noAds) StartCoroutine(WaitToBeReadyInterstitial());
		}
	}

	IEnumerator WaitToBeReadyInterstitial()
	{
		int i=0;


		// Waits at most 100 steps of at least 0.01 s each for the ad to become ready.
		while (AdinCube.Interstitial.IsReady() == false && i < 100){
			yield return new WaitForSeconds(0.01f);
			i++;
		}


		if(AdinCube.Interstitial.IsReady()){
			FacebookAnalyticsFunctions.InterstitialAdLaunched();
			AdinCubeInterstitialEventManager.OnAdClicked += clickedInterstitial;
			AdinCube.Interstitial.Show();
		} else { 
			Debug.Log("Ad reward has not been shown");
		}
		// Re-initialised whether or not an ad was shown, to prepare the next request.
		AdinCube.Interstitial.Init(); 
	}

	private void clickedInterstitial(){
		FacebookAnalyticsFunctions.InterstitialAdClicked();
		AnalyticsFunctions.InterstitialAdClicked();
		AdinCubeInterstitialEventManager.OnAdClicked -= clickedInterstitial;
	}

	IEnumerator WaitToBeReadyRewarded()
	{
		int i=0;
		
		while (AdinCube.Rewarded.IsReady() == false && i < 100){
			yield return new WaitForSeconds(0.01f);
			i++;
		}
		
		if(AdinCube.Rewarded.IsReady()){

			FacebookAnalyticsFunctions.RewardAdLaunched();
			AdinCubeRewardedEventManager.OnAdClicked += clickedRewarded;
			AdinCube.Rewarded.Show();
		}else{
			// Resets the pressed flag when no rewarded ad could be shown.
			GV._buttonPressed = false;
			Debug.Log("Ad reward has not been shown");
		}

		// Fetches the next rewarded ad after every attempt.
		AdinCube.Rewarded.Fetch();
	}

	private void clickedRewarded(){
		FacebookAnalyticsFunctions.RewardAdClicked();

		AnalyticsFunctions.RewardAdClicked();
		AdinCubeRewardedEventManager.OnAdClicked -= clickedRewarded;
	}
}
