/*
 * Wraps the Unity Social API so the game can sign in, report achievement progress and scores, and
 * open the achievements and leaderboard screens on Android through Google Play Games and on iOS
 * through Game Center. A lazily created singleton is the entry point. InitGameCenter must run
 * first, because on Android it installs Play Games as the active Social platform before signing
 * in. Each report or show call checks sign-in before using Social: iOS branches read
 * Social.localUser.authenticated, Android branches go through IsLogin, and other platforms fall
 * through every branch and do nothing.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class MyGameCenter : MonoBehaviour
{
	private static MyGameCenter _instance;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
	}   

	public static MyGameCenter GetInstance()
	{
		// Creates a GameObject carrying this component on first use. Unity's overloaded null check
		// also treats a destroyed component as null, so if the object is destroyed, for example by
		// a scene load, the next call builds a fresh one.
		if(_instance == null) _instance = new GameObject("MyGameCenter").AddComponent<MyGameCenter>();
		return _instance;
	}

    public void InitGameCenter()
    {
        DEF.DEBUG("InitGameCenter Start");

        // Only Android and iPhone players are handled; in the editor or on any other platform just
        // the two debug lines run.
        if (Application.platform == RuntimePlatform.Android)
        {
            DEF.DEBUG("ANDROID");
            InitGameCenterAndroid();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            DEF.DEBUG("IOS");
            InitGameCenterIOS();
        }

        DEF.DEBUG("InitGameCenter End");
    }

    void InitGameCenterAndroid()
    {
        // A default configuration is registered before Activate, and Activate makes
        // PlayGamesPlatform the implementation behind Social, which is why LoginAndroid and the
        // Android branches below can use the generic Social calls.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);

        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

        LoginAndroid();
    }

    public void LoginAndroid()
    {
        // Authentication is asynchronous and the callback only logs the outcome, so callers learn
        // the state later through IsLogin rather than from this method.
        Social.localUser.Authenticate(result =>
        {
            if(result)
                Debug.Log("Start Play Game Success");
            else
                Debug.Log("Start Play Game Fail");
        });
    }

    public void LogoutAndroid()
    {
        // Sign-out runs only when a session exists, so calling this while signed out does nothing.
        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.SignOut();
        }
    }

    /// <summary>
    /// Reads Play Games state directly, so it is meaningful only after InitGameCenterAndroid has
    /// initialised the platform.
    /// </summary>
    public bool IsLogin()
    {
        if (PlayGamesPlatform.Instance.IsAuthenticated())
        {
            return true;
        }
        return false;
    }

    void InitGameCenterIOS()
    {
        // On success, logs the user's name, id and underage flag, starts loading achievements and
        // their descriptions (which only reach the debug log), and turns on the built-in
        // completion banner.
        Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("InitGameCenterIOS Authentication successful");
                    string userInfo = "Username: " + Social.localUser.userName +
                        "\nUser ID: " + Social.localUser.id +
                        "\nIsUnderage: " + Social.localUser.underage;
                    Debug.Log(userInfo);

                    Social.LoadAchievements(HandleAchievementsLoaded);
                    Social.LoadAchievementDescriptions(HandleLoadAchievementDescriptionsLoaded);
                    GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
                }
                else
                    Debug.Log("InitGameCenterIOS Authentication failed");
            });
    }

    void HandleAuthenticated(bool success)
    {
        DEF.DEBUG("--HandheAuthenticated:success : " + success);

        if (success)
        {
            Social.LoadAchievements(HandleAchievementsLoaded);
            Social.LoadAchievementDescriptions(HandleLoadAchievementDescriptionsLoaded);
        }
    }

    void HandleAchievementsLoaded(IAchievement[] achievements)
    {
        foreach (IAchievement achievement in achievements)
        {
            DEF.DEBUG("achievement : " + achievement);
        }
    }

    void HandleLoadAchievementDescriptionsLoaded(IAchievementDescription[] achievementDescriptions)
    {
        foreach (IAchievementDescription achievementDescription in achievementDescriptions)
        {
            DEF.DEBUG("achievementDescription : " + achievementDescription);
        }
    }

    /// <summary>
    /// On iOS the id is reported as given, while on Android it is first mapped through
    /// DEF.MISSION_ANDROID, so one achievementID argument is translated per platform.
    /// </summary>
    public void ReportProgress(string achievementID, double progress)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            DEF.DEBUG("achievement ID : " + achievementID.ToString());

            if (Social.localUser.authenticated)
            {
                Social.ReportProgress(achievementID, progress, HandleReportProgress);
            }
            else
            {
                DEF.DEBUG("FAIL : authenticated !!");
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // When not signed in on Android the report is dropped without a log, unlike the iOS
            // branch; a failed Android report is also silent, only success is logged.
            if(IsLogin() == true)
            {
                Social.ReportProgress(DEF.MISSION_ANDROID(achievementID), progress, (bool success) =>
                    {
                        if (success)
                        {
                            Debug.Log("Clear : " + achievementID);
                        }
                    }
                );
            }
        }
    }

    void HandleReportProgress(bool success)
    {
        Debug.Log("--HandleReportProgress:success : " + success);
    }

    /// <summary>
    /// The score goes to one fixed leaderboard per platform, DEF.LEADER_BOARD_IOS or
    /// DEF.LEADER_BOARD_ANDROID.
    /// </summary>
    public void ReportScore(long score)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportScore(score, DEF.LEADER_BOARD_IOS, HandleReportScore);
            }
            else
            {
                DEF.DEBUG("FAIL : authenticated !!");
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (IsLogin() == true)
            {
                Social.ReportScore(score, DEF.LEADER_BOARD_ANDROID, (bool success) => {
                    if (success)
                    {
                        Debug.Log("Rank UP : " + score);
                    }
                    });
            }
        }
    }

    void HandleReportScore(bool success)
    {
        Debug.Log("--HandleReportScore:success : " + success);
    }

    /// <summary>
    /// Returns true only when the native achievements UI was requested; false means the player is
    /// not signed in or the platform is neither iPhone nor Android.
    /// </summary>
    public bool ShowAchievement()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Social.localUser.authenticated)
            {
                Social.ShowAchievementsUI();
                return true;
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (IsLogin() == true)
            {
                Social.ShowAchievementsUI();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same contract as ShowAchievement, but for the leaderboard UI.
    /// </summary>
    public bool ShowLeaderBoard()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Social.localUser.authenticated)
            {
                Social.ShowLeaderboardUI();
                return true;
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (IsLogin() == true)
            {
                Social.ShowLeaderboardUI();
                return true;
            }
        }
        return false;
    }
}
