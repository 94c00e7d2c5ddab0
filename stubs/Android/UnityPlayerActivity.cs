// Stand-in for the game's Android side (its Java activity). Each call is logged and answered as
// the Java side would, by UnitySendMessage, delivered at the start of the next frame. Billing goes
// to Google Play, whose stand-in answers unpaid: nothing is delivered.
using System.Collections.Generic;
using UnityEngine;

public class UnityPlayerActivity : AndroidJavaObject
{
	public static UnityPlayerActivity Current = new UnityPlayerActivity();

	/// <summary>The stand-in device's Android version.</summary>
	public static string AndroidVersion = "6.0.1";

	/// <summary>Packages installed on the stand-in device: the start's --installed list.</summary>
	public static List<string> Installed = new List<string>();

	static void UnitySendMessage(string objectName, string methodName, string arg) { Scene.Post(objectName, methodName, arg); }

	public override void Call(string methodName, params object[] args)
	{
		string arg = args.Length > 0 ? (string)args[0] : "";
		Debug.Log("[android] " + methodName + "(" + arg + ")");

		if (methodName == "GetVersion")
		{
			UnitySendMessage("MyAndroidPlugin", "GetAndroidVersion", AndroidVersion);
			UnitySendMessage("MyIgaw", "InitPush", AndroidVersion);
		}
		else if (methodName == "isPackageExisted")
		{
			UnitySendMessage("MyInHouse", "CheckPackage_Call_From_AndroidLib", Installed.Contains(arg) ? "installed" + arg : arg);
		}
		else if (methodName == "IAP_BuyItem")
		{
			Debug.Log("[billing] " + arg + ": not paid, nothing delivered");
		}
		else if (methodName == "ShareBox")
		{
			Debug.Log("[android] intent ACTION_SEND text " + arg);
		}
		else if (methodName == "GoFacebook")
		{
			Debug.Log("[android] intent ACTION_VIEW " + DEF.FACEBOOK_URL);
		}
		else if (methodName == "GoTwitterKr")
		{
			Debug.Log("[android] intent ACTION_VIEW " + DEF.TWIITER_URL_KR);
		}
		else if (methodName == "GoTwitterEn")
		{
			Debug.Log("[android] intent ACTION_VIEW " + DEF.TWIITER_URL_EN);
		}
		else if (methodName == "GoGooglePlus")
		{
			Debug.Log("[android] intent ACTION_VIEW Google+ page");
		}
	}
}
