/*
 * Connects the game to the Igaworks Android plugin for offerwall rewards, push notifications,
 * session tracking and Adbrix events. Awake initialises the plugin, registers the reward and
 * offerwall callbacks, asks for pending rewards and requests the Android version through
 * MyAndroidPlugin; InitPush sets up push from a version string. Rewards arrive in two steps:
 * mOnGetRewardInfo stores the campaign and quantity in static fields and confirms delivery, then
 * the confirmation callback shows the stored quantity as coins. The static helpers forward push
 * and analytics calls on Android and do nothing on iOS.
 */
using UnityEngine;

using LitJson;

public class MyIgaw : MonoBehaviour
{
	/// <summary>
	/// Static, so only one pending reward is held at a time and a newer reward info overwrites the
	/// previous one before its confirmation arrives.
	/// </summary>
	public static string Campaign;
	public static string Reward;

	void Awake()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			IgaworksUnityPluginAOS.InitPlugin();
			IgaworksUnityPluginAOS.Common.startApplication();
			IgaworksUnityPluginAOS.Common.setClientRewardEventListener();
			IgaworksUnityPluginAOS.Adpopcorn.setAdpopcornOfferwallEventListener();

			IgaworksUnityPluginAOS.OnGetRewardInfo = this.mOnGetRewardInfo;//[필수] 전면형 리워드 정보를 받기 위해 delegate함수를 선언 해 줍니다.
			IgaworksUnityPluginAOS.OnDidGiveRewardItemRequestResult = this.mOnDidGiveRewardItemRequestResult;//[필수] did give rewar item 응답 결과 콜백처리를 해주기위해 delegate함수를 선언 해 줍니다.
			IgaworksUnityPluginAOS.OnClosedOfferwallPage = this.mOnClosedOfferwallPage;//(옵션) 오퍼월을 닫았을때 불리워지는 delegate 함수를 등록 해 줍니다.

			// Asks for rewards earned but not yet delivered; the answers arrive through the
			// delegates registered just above, so registration has to come first.
			IgaworksUnityPluginAOS.Common.getClientPendingRewardItems();

            MyAndroidPlugin.GetInstance().CallJavaFunc("GetVersion", string.Empty);
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
		}
	}

    void InitPush(string nVersion)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            //UserID수집 설정  -> 푸쉬 만을 위한 동의
            string deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
            // The device's unique identifier becomes the plugin's user id.
            IgaworksUnityPluginAOS.Common.setUserId(deviceUniqueIdentifier);

            // The check is on the first character only: a version string like 5.0.2 skips LiveOps
            // setup, while 4.4, 6.0 or 10 initialise it with the push_icon notification icon. A
            // session is started in either case.
            if (nVersion.StartsWith("5") == false)
            {
                IgaworksUnityPluginAOS.LiveOps.initialize();
                IgaworksUnityPluginAOS.LiveOps.setNotificationIconName("push_icon");

                DEF.DEBUG("$$$$$$$$$$$$$ PUSH INIT $$$$$$$$$$$$$ " + DEF.gANDROID_VERSION);
            }
            else
            {
                DEF.DEBUG("$$$$$$$$$$$$$ PUSH INIT FAIL $$$$$$$$$$$$$ " + DEF.gANDROID_VERSION);
            }
            IgaworksUnityPluginAOS.Common.startSession();
        }
    }

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
    }

	void OnDestroy()
	{   
        if (Application.platform == RuntimePlatform.Android)
        {
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
	}

	void Update()
	{   
	   
	}

	void OnApplicationPause(bool pauseStatus)
    {
        // Going to the background ends the plugin session; returning starts a new session and
        // resumes LiveOps. iOS has no handling.
        if (pauseStatus)
        {
            //	pause start
            Debug.Log("go to Background");
            if (Application.platform == RuntimePlatform.Android)
            {
                IgaworksUnityPluginAOS.Common.endSession();
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
            }
        }
        else
        {
            //	resume start
            Debug.Log("go to Foreground");
            if (Application.platform == RuntimePlatform.Android)
            {
                IgaworksUnityPluginAOS.Common.startSession();
                IgaworksUnityPluginAOS.LiveOps.resume();
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
            }
        }
    }

	private void mOnGetRewardInfo(string campaignkey, string campaignname, string quantity, string cv, string rewardkey) {
		DEF.DEBUG(":::::: mOnGetRewardInfo :::::: RewardInfo >>>>> " + campaignname + " // " + quantity);

		// Kept for mOnDidGiveRewardItemRequestResult, which receives only a success flag and
		// reward key.
		Campaign = campaignname;
		Reward = quantity;

		IgaworksUnityPluginAOS.Common.didGiveRewardItem(cv, rewardkey);//did give reward item 응답을 해줬는지 체크하기위해 꼭!! callback 함수내에서 호출 되시기 바랍니다.
	}
	
	private void mOnDidGiveRewardItemRequestResult(bool isSuccess, string rewardkey) {
		DEF.DEBUG(":::::: mOnDidGiveRewardItemRequestResult :::::: ");
		DEF.DEBUG(":::::: isSuccess >>>>> " + isSuccess);
		DEF.DEBUG(":::::: rewardkey >>>>> " + rewardkey);

		if(isSuccess)
		{
			DEF.DEBUG(":::::: 1 >>>>> ");
			// Reward holds the quantity as text, parsed to a coin count, so "500" opens the coin
			// popup with 500. The popup is not activated first here, and nothing is saved.
			GameObject.Find("UI Root").transform.Find("screen_get_coin").GetComponent<screen_get_coin>().Open(int.Parse(Reward));
			DEF.DEBUG(":::::: 2 >>>>> ");
		}
	}

	private void mOnClosedOfferwallPage()
	{
		// Requests pending rewards again when the offerwall closes, so rewards earned there are
		// delivered through the same callbacks.
		IgaworksUnityPluginAOS.Common.getClientPendingRewardItems ();
	}

	public static void OnClick_Offerwall()
	{
		DEF.DEBUG("OnClick_Offerwall");
        if (Application.platform == RuntimePlatform.Android)
        {
           IgaworksUnityPluginAOS.Adpopcorn.openOfferwall();
        }
	}

    // Push
    public static void PushGroupDataUpLoad(string user_group, int user_data)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            IgaworksUnityPluginAOS.LiveOps.setTargetingData(user_group, user_data);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
           
        }
    }

    public static void LocalPush(long nSecond, string nContent, int nEventID)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The arguments go unchanged to the plugin, with the last one fixed to true.
            IgaworksUnityPluginAOS.LiveOps.setNormalClientPushEvent(nSecond, nContent, nEventID, true);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
    }

    public static void LocalPushBig(long nSecond, string nContentText, string nBigContentTitle, string nBigText, string nSummaryText, int nEventId)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            IgaworksUnityPluginAOS.LiveOps.setBigTextClientPushEvent(nSecond, nContentText, nBigContentTitle, nBigText, nSummaryText, nEventId, true);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
    }

    // AD_BRIX
    public static void ADBRIX_FIRST(string nTag)
    {
        // Each Adbrix helper passes its tag straight through on Android and does nothing
        // elsewhere.
        if (Application.platform == RuntimePlatform.Android)
        {
            IgaworksUnityPluginAOS.Adbrix.firstTimeExperience(nTag);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
    }

    public static void ADBRIX_RETENTION(string nTag)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            IgaworksUnityPluginAOS.Adbrix.retention(nTag);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
    }

    public static void ADBRIX_BUY(string nTag)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            IgaworksUnityPluginAOS.Adbrix.buy(nTag);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
    }
}
