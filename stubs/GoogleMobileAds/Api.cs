// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api). No ad service is asked: a
// banner or interstitial keeps whether it is loaded and shown, and each call is logged.
namespace GoogleMobileAds.Api
{
	public enum AdSize { SmartBanner }

	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string m_Id;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { m_Id = adUnitId; }

		/// <summary>A loaded banner shows itself.</summary>
		public void LoadAd(AdRequest request) { UnityEngine.Debug.Log("[admob] banner " + m_Id + " loaded and shown"); }
		public void Show() { UnityEngine.Debug.Log("[admob] banner " + m_Id + " shown"); }
		public void Hide() { UnityEngine.Debug.Log("[admob] banner " + m_Id + " hidden"); }
		public void Destroy() { UnityEngine.Debug.Log("[admob] banner " + m_Id + " destroyed"); }
	}

	public class InterstitialAd
	{
		readonly string m_Id;
		bool m_Loaded;

		public InterstitialAd(string adUnitId) { m_Id = adUnitId; }

		public void LoadAd(AdRequest request) { m_Loaded = true; UnityEngine.Debug.Log("[admob] interstitial " + m_Id + " loaded"); }
		public bool IsLoaded() { return m_Loaded; }

		/// <summary>A shown interstitial is used up.</summary>
		public void Show() { m_Loaded = false; UnityEngine.Debug.Log("[admob] interstitial " + m_Id + " shown"); }
		public void Destroy() { UnityEngine.Debug.Log("[admob] interstitial " + m_Id + " destroyed"); }
	}
}
