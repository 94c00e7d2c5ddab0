// Stand-in for Unity Ads (UnityEngine.Advertisements). No ad service is asked: a shown video plays
// to its end at once, pausing the application while it plays, and answers Finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool m_Initialized;

		public static bool isSupported { get { return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer; } }
		public static bool allowPrecache { get; set; }

		public static void Initialize(string appId, bool testMode)
		{
			m_Initialized = true;
			Debug.Log("[unityads] initialized " + appId + " test " + testMode);
		}

		public static bool isReady(string zoneId) { return m_Initialized; }

		/// <summary>With pause set, the application is paused while the video plays.</summary>
		public static void Show(string zoneId, ShowOptions options)
		{
			if (options.pause) Scene.Pause(true);
			Debug.Log("[unityads] video " + zoneId + " played to its end");
			if (options.pause) Scene.Pause(false);
			options.resultCallback(ShowResult.Finished);
		}
	}
}
