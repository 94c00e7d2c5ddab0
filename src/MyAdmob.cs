/*
 * Wraps the Google Mobile Ads banner and interstitial in one MyAdmob object, created on the first
 * GetInstance call and reused after that. The ad unit is the Android id on Android and the iOS id
 * on every other platform. ShowBanner and HideBanner do nothing until RequestBanner has made the
 * view.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class MyAdmob : MonoBehaviour
{
	private static MyAdmob _instance;

	public BannerView bannerView;
	public InterstitialAd interstitial;

	public static MyAdmob GetInstance()
	{
		if(_instance == null) _instance = new GameObject("MyAdmob").AddComponent<MyAdmob>();
		return _instance;
	}

	public void RequestBanner()
	{
		string adUnitId = DEF.IOS_ADMOB_SMALL;
		if(Application.platform == RuntimePlatform.Android) adUnitId = DEF.ANDROID_ADMOB_SMALL;

		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		bannerView.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowBanner()
	{
		// A Batch reward removes the ads, and with it the banner.
		if(DEF.ADMOB == false) return;

		if(bannerView != null) bannerView.Show();
	}

	public void HideBanner()
	{
		if(bannerView != null) bannerView.Hide();
	}

	public void RequestInterstitial()
	{
		string adUnitId = DEF.IOS_ADMOB_BIG;
		if(Application.platform == RuntimePlatform.Android) adUnitId = DEF.ANDROID_ADMOB_BIG;

		interstitial = new InterstitialAd(adUnitId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowInterstitial()
	{
		// An interstitial that has not finished loading is skipped rather than queued, so the show
		// request is lost.
		if(interstitial != null && interstitial.IsLoaded()) interstitial.Show();
	}
}
