/*
 * Creates, on first use, one GameObject holding this component, and sends sharing, rating, store
 * and social-page requests either to native iOS functions linked through DllImport("__Internal")
 * or, elsewhere, to Java methods on the current activity through MyAndroidPlugin, or to URLs
 * opened by Application.OpenURL. Screenshot sharing saves the screen to a PNG named by the current
 * time, waits one second in a coroutine, then passes the file path under persistentDataPath to the
 * native post call chosen by SocialType. The platform is checked on every call, so the same
 * methods serve both platforms.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.Runtime.InteropServices;

public class MyAllPlugin : MonoBehaviour
{
	public enum SocialType {
		Twitter,
		Facebook,
		All,
	}
	
	/// <summary>
	/// Holds the instance built by GetInstance; other MyAllPlugin components placed in a scene are
	/// not recorded here.
	/// </summary>
	static MyAllPlugin	_instance;
	/// <summary>
	/// These native functions are resolved only where the player binary is linked with them, as in
	/// an iOS build.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void PostImageToTwitter(string filePath);
	[DllImport("__Internal")]
	private static extern void PostImageToFacebook(string filePath);
	[DllImport("__Internal")]
	private static extern void PostImageToCommonShare(string filePath,string urlPath);
	[DllImport("__Internal")]
	private static extern bool CheckTwitter();
	[DllImport("__Internal")]
	private static extern bool CheckFacebook();
	
	[DllImport("__Internal")]
	private static extern void _OpenMelnerenFacebook ();
	[DllImport("__Internal")]
	private static extern void _OpenMelnerenTwitterKR ();
	[DllImport("__Internal")]
	private static extern void _OpenMelnerenTwitterEN ();
	[DllImport("__Internal")]
	private static extern void	_OpenAppInStore(int appID);

	StringBuilder	m_TempStr = new StringBuilder ();

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// The first call builds a GameObject named MyAllPlugin and attaches this component, and later
	/// calls return that same instance. The object is not marked DontDestroyOnLoad, so a scene
	/// unload destroys it; Unity's null check then reports it as null, and the next call builds a
	/// new one.
	/// </summary>
	public static MyAllPlugin GetInstance ()
	{
		if (_instance == null)
		{
			GameObject go = new GameObject ("MyAllPlugin");
			_instance = go.AddComponent<MyAllPlugin> ();
		}
		
		return _instance;
	}
	
	/////////////////// 소셜 공유
	
	public void	Share ()
	{
		// This goes through CallJavaFunc, which only logs and returns when no Android activity was
		// found.
		MyAndroidPlugin.GetInstance ().CallJavaFunc ("ShareBox", DEF.ANDROID_URL);
	}
	
	/////////////////// 평가하기
	public void Rate ()
	{
		OpenAppStore (DEF.ANDROID_URL, DEF.IOS_URL);
	}
	
	/////////////////// 더 많은 게임
	public void MoreGame ()
	{
		Application.OpenURL (DEF.ANDROID_MOREGAME_URL);
	}
	
	/////////////////// 앱스토어 이동
	public void OpenAppStore (string nAndroid, string nIOS)
	{
		// Every platform other than the iPhone player, the editor included, takes the Android
		// branch and opens the first URL.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			Application.OpenURL (nIOS);
		else
			Android_OpenAppstore (nAndroid);
	}
	
	public void Android_OpenAppstore (string nUrl)
	{
		Application.OpenURL (nUrl);
	}
	
	public void IOS_OpenAppstore (int nID)
	{
		_OpenAppInStore (nID);
	}
	
	/// <summary>
	/// 0 opens Facebook, 1 opens Twitter and 2 opens Google; any other value does nothing.
	/// </summary>
	public void GoMelnerenFacebookPage (int nSort)
	{
		if (nSort == 0)
			StartCoroutine (GoMelnerenFacebook ());
		else if (nSort == 1)
			StartCoroutine (GoMelnerenTwitter ());
		else if (nSort == 2)
			StartCoroutine (GoMelnerenGoogle ());
	}
	
	IEnumerator	GoMelnerenFacebook ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_OpenMelnerenFacebook ();
		}
		else
		{
			MyAndroidPlugin.GetInstance ().CallJavaFunc ("GoFacebook", "YOUR_FACEBOOK_PAGE_ID");
		}
		yield return null;
	}
	
	IEnumerator	GoMelnerenTwitter ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// On iOS, the Korean system language selects the KR page and every other language
			// selects the EN page.
			if (Application.systemLanguage == SystemLanguage.Korean)
			{
				_OpenMelnerenTwitterKR ();
			}
			else
			{
				_OpenMelnerenTwitterEN ();
			}
		}
		else
		{
			if (Application.systemLanguage == SystemLanguage.Korean)
			{
				MyAndroidPlugin.GetInstance ().CallJavaFunc ("GoTwitterKr", string.Empty);
			}
			else
			{
				MyAndroidPlugin.GetInstance ().CallJavaFunc ("GoTwitterEn", string.Empty);
			}
		}
		yield return null;
	}
	
	IEnumerator	GoMelnerenGoogle ()
	{
		// On iOS this coroutine does nothing except yield.
		if (Application.platform != RuntimePlatform.IPhonePlayer)
		{
			MyAndroidPlugin.GetInstance ().CallJavaFunc ("GoGooglePlus", string.Empty);
		}
		yield return null;
	}
	
	/////////////////// iOS 3.0 버전 소셜 공유
	
	void ShareBoxIOS (SocialType type, string nUrl)
	{
		StartCoroutine (PostImageCoroutine (type, nUrl));
	}
	
	IEnumerator PostImageCoroutine (SocialType type, string nUrl)
	{	
		// capture and upload
		Debug.Log ("Facebook PostImage Start");

		string fileName = getCaptureFileName ();
		Debug.Log ("Facebook Post : " + fileName);
		// The capture is written asynchronously, so the one-second wait below gives the file time
		// to appear before its path is passed on.
		Application.CaptureScreenshot(fileName);

		// wait for writing image...
		yield return new WaitForSeconds( 1.0F );
		// For All on Android, Share sends only the store URL, and the captured image is not used.
		if (type == SocialType.All) {
			if (Application.platform == RuntimePlatform.Android) {
				Share ();
			} else {
				PostImageToCommonShare (string.Format ("{0}/{1}", Application.persistentDataPath, fileName), nUrl);
			}
			Debug.Log ("Twitter Post : " + fileName);
		}

		if (type == SocialType.Facebook)
		{
			PostImageToFacebook(string.Format ("{0}/{1}", Application.persistentDataPath, fileName));
			Debug.Log ("Facebook Post : " + fileName);
		}

		if (type == SocialType.Twitter)
		{
			PostImageToTwitter(string.Format ("{0}/{1}", Application.persistentDataPath, fileName));
			Debug.Log ("Twitter Post : " + fileName);
		}
	}
		
	string getCaptureFileName ()
	{
		// The timestamp is precise to the second, so two captures within one second get the same
		// name and the later file replaces the earlier.
		string fileName = string.Format("capture_{0}.png", System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
		return fileName;
	}
	
	bool CheckInstallTwitter ()
	{
		return CheckTwitter ();
	}

	bool  CheckInstallFacebook ()
	{
		return CheckFacebook ();
	}
}
