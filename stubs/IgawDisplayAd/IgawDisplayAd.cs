// Stand-in for the IGAWorks display-ad SDK (IgawDisplayAd and its Banner, Interstitial, PopupAd,
// NativeAd and Common namespaces). No ad service is asked: a load or show succeeds and raises its
// events, a shown ad is then closed, the ending ad's button answers OnBtnClickListener, and each
// call is logged with its spot key.
using System;
using UnityEngine;

namespace IgawDisplayAd.Common
{
	public class ErrorResult
	{
		public int errorCode;
		public string errorMessage;
	}
}

namespace IgawDisplayAd
{
	public static class IgawDisplayAdPlugin
	{
		public static Action<bool> OnBtnClickListener;

		internal static void Log(string text) { Debug.Log("[igawda] " + text); }

		public static void init(bool enableLog, bool isTest) { Log("init"); }
		public static void loadEndingAd(string spotKey) { Log("ending ad " + spotKey + " loaded"); }

		public static void showEndingAd(string spotKey)
		{
			Log("ending ad " + spotKey + " shown");
			if (OnBtnClickListener != null) OnBtnClickListener(true);
		}

		public static void destroy() { Log("destroy"); }
	}
}

namespace IgawDisplayAd.Banner
{
	public class Banner
	{
		public const int GRAVITY_BOTTOM = 80;

		readonly string m_Spot;

		public event EventHandler OnBannerAdReceiveSuccess;
		public event EventHandler<Common.ErrorResult> OnBannerAdReceiveFailed;

		public Banner(string spotKey, int gravity) { m_Spot = spotKey; }

		public void startBannerAd()
		{
			IgawDisplayAdPlugin.Log("banner " + m_Spot + " started");
			if (OnBannerAdReceiveSuccess != null) OnBannerAdReceiveSuccess(this, EventArgs.Empty);
		}

		public void pauseBannerAd() { IgawDisplayAdPlugin.Log("banner " + m_Spot + " paused"); }
		public void stopBannerAd() { IgawDisplayAdPlugin.Log("banner " + m_Spot + " stopped"); }
	}
}

namespace IgawDisplayAd.Interstitial
{
	public class Interstitial
	{
		readonly string m_Spot;

		public event EventHandler OnInterstitialReceiveSuccess;
		public event EventHandler<Common.ErrorResult> OnInterstitialReceiveFailed;
		public event EventHandler OnInterstitialClosed;

		public Interstitial(string spotKey) { m_Spot = spotKey; }

		public void showInterstitialAd()
		{
			IgawDisplayAdPlugin.Log("interstitial " + m_Spot + " shown");
			if (OnInterstitialReceiveSuccess != null) OnInterstitialReceiveSuccess(this, EventArgs.Empty);
			if (OnInterstitialClosed != null) OnInterstitialClosed(this, EventArgs.Empty);
		}
	}
}

namespace IgawDisplayAd.PopupAd
{
	public class PopupAd
	{
		readonly string m_Spot;

		public event EventHandler OnPopupAdReceiveSuccess;
		public event EventHandler<Common.ErrorResult> OnPopupAdReceiveFailed;
		public event EventHandler OnPopupAdClosed;

		public PopupAd(string spotKey) { m_Spot = spotKey; }

		public void showPopupAd()
		{
			IgawDisplayAdPlugin.Log("popup ad " + m_Spot + " shown");
			if (OnPopupAdReceiveSuccess != null) OnPopupAdReceiveSuccess(this, EventArgs.Empty);
			if (OnPopupAdClosed != null) OnPopupAdClosed(this, EventArgs.Empty);
		}
	}
}

namespace IgawDisplayAd.NativeAd
{
	public class NativeAdModel { }

	public class NativeAd
	{
		readonly string m_Spot;

		public event EventHandler<NativeAdModel> OnNativeAdRequestSucceeded;
		public event EventHandler<Common.ErrorResult> OnNativeAdRequestFailed;

		public NativeAd(string spotKey) { m_Spot = spotKey; }

		public void loadAd()
		{
			IgawDisplayAdPlugin.Log("native ad " + m_Spot + " loaded");
			if (OnNativeAdRequestSucceeded != null) OnNativeAdRequestSucceeded(this, new NativeAdModel());
		}

		public void clickAction() { IgawDisplayAdPlugin.Log("native ad " + m_Spot + " clicked"); }
		public void impressionAction() { IgawDisplayAdPlugin.Log("native ad " + m_Spot + " impression"); }
		public void destroyAd() { IgawDisplayAdPlugin.Log("native ad " + m_Spot + " destroyed"); }
	}
}
