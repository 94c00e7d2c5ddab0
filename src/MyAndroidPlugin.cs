/*
 * Creates a component on a GameObject named MyAndroidPlugin the first time it is asked for. On
 * Android it stores the Unity player's current activity, so that CallJavaFunc can call a named
 * Java method on that activity with one string argument. On other platforms curActivity stays
 * null, and CallJavaFunc only logs. The methods that take a single string can receive messages
 * sent to this GameObject by name; two of them write values into DEF.
 */
using UnityEngine;

public class MyAndroidPlugin : MonoBehaviour
{
	static MyAndroidPlugin _instance;
	public System.IntPtr cls_Activity;
	public System.IntPtr fid_Activity;
	public System.IntPtr obj_Activity;
	public System.IntPtr cls_helloWorldJava;
	public System.IntPtr helloWorldJava_constructor;

	AndroidJavaObject curActivity;

	public static MyAndroidPlugin GetInstance ()
	{
		if (_instance == null)
		{
			GameObject go = new GameObject ("MyAndroidPlugin");
			_instance = go.AddComponent<MyAndroidPlugin> ();
			// Init runs only here, right after creation, so the activity is looked up once per
			// instance.
			_instance.Init ();
		}
		
		return _instance;
	}
	
	void Init ()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass contextClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");

			// 안드로이드의 컨텍스트를 Unity의 curActivity에 대입
			curActivity = contextClass.GetStatic<AndroidJavaObject> ("currentActivity");
		}
	}

	public void CallJavaFunc (string nStrFuncName, string nStrArg)
	{
		// This is null on any platform other than Android.
		if (curActivity == null)
		{
			Debug.Log ("################### Android Manager NULL!!!! ###################");
			return;
		}
		Debug.Log ("################### AndroidManager Call Activitiy : ###################" + curActivity.ToString());
		curActivity.Call (nStrFuncName, nStrArg);
	}
	void SetJavaLog (string strJavaLog)
	{
		Debug.Log ("Call Unity From Android Library");
	}
	
	void GetAndroidVersion (string nVersion)
	{
		DEF.DEBUG (" ############ CALL FROM ANDROID ############ " + nVersion);
		DEF.gANDROID_VERSION = nVersion;
	}
	
	void BatchReward (string nVersion)
	{
		DEF.DEBUG ("@@@@@@@ ##### $$$$$$$$$$$$$$$$$$$$$$ MyAndroidPlugin : BatchReward $$$$$$$$$$$$$$$$$$$$");
		// This clears the ADMOB flag and passes 1000 to SetCoin before SAVE, so both changes are
		// saved together.
		DEF.ADMOB = false;
		DEF.SetCoin (1000);
		DEF.SAVE ();
	}
	
	public void ResultFromAndroid (string nMessage)
	{
		Debug.Log ("Unity Answer : " + nMessage);
	}
}
