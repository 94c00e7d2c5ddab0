// Stand-in for the IGAWorks Unity plug-in for Android (analytics, offerwall, push, promotion). No
// service is asked: each call is logged with the values the game passed. Its object
// "IgaworksUnityPluginAOS" takes the Android side's reward message,
// "send IgaworksUnityPluginAOS RewardInfo campaignkey,campaignname,quantity,cv,rewardkey".
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// No IGAWorks service is reached here: nearly every call only writes a log line. didGiveRewardItem
/// reports success to OnDidGiveRewardItemRequestResult at once. openOfferwall shows no page and
/// calls OnClosedOfferwallPage straight away. LiveOps pushes are only kept in a list and counted,
/// never delivered. RewardInfo splits its argument on commas into the five values passed to
/// OnGetRewardInfo.
/// </summary>
public class IgaworksUnityPluginAOS : MonoBehaviour
{
	public delegate void GetRewardInfo(string campaignkey, string campaignname, string quantity, string cv, string rewardkey);
	public delegate void DidGiveRewardItemRequestResult(bool isSuccess, string rewardkey);
	public delegate void ClosedOfferwallPage();

	public static GetRewardInfo OnGetRewardInfo;
	public static DidGiveRewardItemRequestResult OnDidGiveRewardItemRequestResult;
	public static ClosedOfferwallPage OnClosedOfferwallPage;

	static void Log(string text) { Debug.Log("[igaw] " + text); }

	public static void InitPlugin()
	{
		new GameObject("IgaworksUnityPluginAOS").AddComponent<IgaworksUnityPluginAOS>();
		Log("InitPlugin");
	}

	void RewardInfo(string nArgs)
	{
		string[] a = nArgs.Split(',');
		OnGetRewardInfo(a[0], a[1], a[2], a[3], a[4]);
	}

	public static class Common
	{
		public static void startApplication() { Log("startApplication"); }
		public static void setClientRewardEventListener() { Log("setClientRewardEventListener"); }
		public static void getClientPendingRewardItems() { Log("getClientPendingRewardItems: none pending"); }

		public static void didGiveRewardItem(string cv, string rewardkey)
		{
			Log("didGiveRewardItem " + cv + " " + rewardkey);
			OnDidGiveRewardItemRequestResult(true, rewardkey);
		}

		public static void startSession() { Log("startSession"); }
		public static void endSession() { Log("endSession"); }
		public static void setUserId(string userId) { Log("setUserId " + userId); }
	}

	public static class Adpopcorn
	{
		public static void setAdpopcornOfferwallEventListener() { Log("setAdpopcornOfferwallEventListener"); }

		/// <summary>The offerwall is shown, then closed.</summary>
		public static void openOfferwall()
		{
			Log("offerwall shown");
			Log("offerwall closed");
			if (OnClosedOfferwallPage != null) OnClosedOfferwallPage();
		}
	}

	public static class LiveOps
	{
		static List<string> m_Pushes = new List<string>();

		public static void initialize() { Log("LiveOps initialize"); }
		public static void setNotificationIconName(string name) { Log("setNotificationIconName " + name); }
		public static void resume() { Log("LiveOps resume"); }
		public static void setTargetingData(string userGroup, int userData) { Log("setTargetingData " + userGroup + " = " + userData); }

		public static void setNormalClientPushEvent(long second, string content, int eventId, bool alwaysIsShown)
		{
			Keep("push " + eventId + " in " + second + " s: " + content);
		}

		public static void setBigTextClientPushEvent(long second, string contentText, string bigContentTitle, string bigText, string summaryText, int eventId, bool alwaysIsShown)
		{
			Keep("big push " + eventId + " in " + second + " s: " + contentText + " / " + bigContentTitle + " / " + bigText + " / " + summaryText);
		}

		static void Keep(string push)
		{
			m_Pushes.Add(push);
			Log(push + " (" + m_Pushes.Count + " kept)");
		}
	}

	public static class Adbrix
	{
		public static void firstTimeExperience(string name) { Log("firstTimeExperience " + name); }
		public static void retention(string name) { Log("retention " + name); }
		public static void buy(string name) { Log("buy " + name); }
	}

	public static class Promotion
	{
		public static void showAD(string campaign) { Log("promotion " + campaign); }
	}
}
