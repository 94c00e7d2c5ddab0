/*
 * Holds the game's global state in static fields and persists it through EncryptedPlayerPrefs.
 * INIT must run first: it flags screens that are not 16:9, resets progress to defaults through the
 * Set helpers, fills the prefs key array and then calls LOAD_DATA, which replaces the defaults
 * only when a save exists. Several counters live in their fields only in XOR-masked form, so
 * callers go through the paired Set and Get methods. SAVE and LOAD_DATA copy the masked values
 * straight to and from storage. It also maps mission names to achievement IDs, paces interstitial
 * ads by play count and formats countdown text.
 */
using UnityEngine;

public class DEF 
{
	 /// <summary>
	 /// Saved and loaded as is, with no mask. Its presence in storage is what LOAD_DATA checks to
	 /// decide whether a save exists.
	 /// </summary>
	 public static int gRATE;
	
	 public static int gCOIN =0;
	 /// <summary>
	 /// gCOIN, gLevel, gScore, gPlayerIndex, gScoreLevel, gCoinLevel and gSuperLevel hold masked
	 /// values, so read them only through the matching Get method.
	 /// </summary>
	 public static int gLevel;

	 public static int gScore;
	 /// <summary>
	 /// Unlike gScore, gBestScore is stored without a mask.
	 /// </summary>
	 public static int gBestScore;

	 public static int gScoreLevel;
	 public static int gCoinLevel;
	 public static int gSuperLevel;

	 public static int gPlayerIndex=0;
	
	 /// <summary>
	 /// Holds one XOR-masked slot per hero, HERO_MAX long, to be read and written through
	 /// GetHeroOpen and SetHeroOpen. A decoded 100 is the value INIT gives hero 0 and the value
	 /// LOAD_DATA normalizes other nonzero entries to.
	 /// </summary>
	 public static int[] gHeroOpen = new int[HERO_MAX];
	
	 public static int gSound_ON =1;
	
	public     static int[] gHeroNew = new int[HERO_MAX];

	//SOCIAL_URL
	public static string FACEBOOK_URL_WEB 	= "https://www.facebook.com/example.studio";
   	public static string TWITTER_KR_URL_WEB	= "https://twitter.com/ExampleStudio_kr";
	public static string TWITTER_EN_URL_WEB	= "https://twitter.com/ExampleStudio";

	public static string FACEBOOK_URL 		= "fb://profile/000000000000000";
	public static string TWIITER_URL_KR		= "twitter://user?screen_name=ExampleStudio_kr";
	public static string TWIITER_URL_EN		= "twitter://user?screen_name=ExampleStudio";
	public static string GOOGLEPLUS_URL_IOS	= "fb://profile/000000000000000";

	//GAME URL(새로운 제품 출시시 마다 여기를 리부트.)
	public static string ANDROID_URL	    	= "https://play.google.com/store/apps/details?id=com.example.dighero";
	public static string IOS_URL			   	= "https://itunes.apple.com/us/app/id000000000?mt=8";

	//MORE GAME URL
	public static string ANDROID_MOREGAME_URL	= "https://play.google.com/store/apps/dev?id=0000000000000000000";
	public static string IOS_MOREGAME_URL		= "itms-apps://itunes.apple.com/us/artist/example-developer/id000000000";	

	//BANNERS AD URL
	public static string BANNER_URL;
	
	//ADMOB
	public static string ANDROID_ADMOB_SMALL	= "YOUR_ANDROID_ADMOB_SMALL_ID";
	public static string ANDROID_ADMOB_BIG		= "YOUR_ANDROID_ADMOB_BIG_ID";

	public static string IOS_ADMOB_SMALL		= "YOUR_IOS_ADMOB_SMALL_ID";
	public static string IOS_ADMOB_BIG			= "YOUR_IOS_ADMOB_BIG_ID";

	//UNITY AD
	public static string ANDROID_UNITY_AD		= "YOUR_ANDROID_UNITY_AD_ID";
	public static string IOS_UNITY_AD			= "YOUR_IOS_UNITY_AD_ID";

	//GOOGLEPLAY SERVICE LB
	public static string LEADER_BOARD_IOS 		= "best_score";
	public static string LEADER_BOARD_ANDROID	= "YOUR_ANDROID_LEADERBOARD_ID";

	public static string ANDROID_SMART_CHECK_URL 	= "http://app-control.example/DigHero";
	public static string IOS_SMART_CHECK_URL 		= "http://app-control.example/DigHero_IOS";

	public static int gGatcha_Count;            //Gatcha Count 
	public static int gTurn_On_Count;           //Turn On Count
	public static int gShow_UnityAD;            //Show Unityad
	public static int gClick_MyBanner;	        //Click My App
	public static int gClick_MySmartBanner;		//Click Del My App
	
	public static int gClick_Offerwall;         //Click OfferWall
	public static int gGet_Offerwall;           //Get OfferWall

	public static int gPlay_Count = 0;
	public static string gANDROID_VERSION;
	
	public static int gTEMP_HEIGHT = -45;
	
	 public static bool LOAD = false;

	 public static bool ADMOB = true;
	
	
	public static bool gPAD = false;
	public static bool gBACKKEY = false;

	public static long gFreeGatcha = 0;
	
    /// <summary>
    /// Sizes gHeroOpen and gHeroNew, and the HERO_SKILL indices 16 to 19 fall inside this range.
    /// </summary>
    public const int HERO_MAX = 20;

    public const int HERO_SKILL_X2 = 16;
    public const int HERO_SKILL_ROBOT = 17;
    public const int HERO_SKILL_GET_COIN = 18;
    public const int HERO_SKILL_NINJA = 19;

	public static void DEBUG(string nDebug)
	{
		Debug.Log (nDebug);
	}

    public static void INIT()
    {
        int tRatio;
	    // Height is multiplied by a million in long arithmetic so that large screens do not
	    // overflow int before the division. For example, 1920 tall by 1080 wide gives 1777777.
	    tRatio = (int)((long)Screen.height*1000000/Screen.width);

        int tRatio_16_9 = 1777777;//16:9
	    int tRatio_4_3 = 1333333;
        int tRatio_3_2 = 1500000;

        // Dividing by 100000 keeps one decimal digit, so 1920x1080 gives 17, which matches 16:9. A
        // 1024x768 screen gives 13 and 2340x1080 gives 21, and both of those set gPAD.
        tRatio = tRatio/100000;
        tRatio_16_9 = tRatio_16_9/100000;
        tRatio_4_3 = tRatio_4_3/100000;
        tRatio_3_2 = tRatio_3_2/100000;

        gPAD = false;
        
	    if(tRatio == tRatio_16_9 )
	    {
            
        }
        else
        {
            gPAD = true;
        }
    
        // Defaults go through the Set helpers so the fields hold masked values. LOAD_DATA later
        // overwrites them only if a save exists; otherwise they remain.
        SetLevel(0);
        SetCoin(0);
        SetHeroIndex(0);
        for (int i=0; i<gHeroOpen.Length; i++)	SetHeroOpen(i,0);

        SetHeroOpen(0,100); //기본펭귄 맨 처음에 열림
    
        SetHeroIndex(0);

        SetScoreLevel(0);
        SetCoinLevel(0);
        SetSuperLevel(0);
        SetScore(0);
    
        // The key array is filled before LOAD_DATA so that it is already set when the prefs reads
        // there run.
        EncryptedPlayerPrefs.keys = new string[5];

        EncryptedPlayerPrefs.keys[0] = "CHANGE_ME_KEY_0";
        EncryptedPlayerPrefs.keys[1] = "CHANGE_ME_KEY_1";
        EncryptedPlayerPrefs.keys[2] = "CHANGE_ME_KEY_2";
        EncryptedPlayerPrefs.keys[3] = "CHANGE_ME_KEY_3";
        EncryptedPlayerPrefs.keys[4] = "CHANGE_ME_KEY_4";
        
	    LOAD_DATA();
    }

    public static string MISSION_ANDROID(string nAchievementID)
    {
        string tCode = "[DEF.MISSION_ANDROID] : null mission code";
        // mission_10 also starts with mission_1, so it is excluded here and caught by the last
        // branch instead. A name that matches no branch returns the fallback text that tCode
        // starts with.
        if (nAchievementID.StartsWith("mission_1") && !nAchievementID.StartsWith("mission_10"))
        {
            tCode = "YOUR_MISSION_1_ACHIEVEMENT_ID";
        }
        else if (nAchievementID.StartsWith("mission_2"))
        {
            tCode = "YOUR_MISSION_2_ACHIEVEMENT_ID";
        }
        else if (nAchievementID.StartsWith("mission_3"))
        {
            tCode = "YOUR_MISSION_3_ACHIEVEMENT_ID";
        }
        else if (nAchievementID.StartsWith("mission_4"))
        {
            tCode = "YOUR_MISSION_4_ACHIEVEMENT_ID";
        }
        else if (nAchievementID.StartsWith("mission_5"))
        {
            tCode = "YOUR_MISSION_5_ACHIEVEMENT_ID";
        }
        else if (nAchievementID.StartsWith("mission_6"))
        {
            tCode = "YOUR_MISSION_6_ACHIEVEMENT_ID";
        }
        else if (nAchievementID.StartsWith("mission_7"))
        {
            tCode = "YOUR_MISSION_7_ACHIEVEMENT_ID";
        }
        else if (nAchievementID.StartsWith("mission_8"))
        {
            tCode = "YOUR_MISSION_8_ACHIEVEMENT_ID";
        }
        else if (nAchievementID.StartsWith("mission_9"))
        {
            tCode = "YOUR_MISSION_9_ACHIEVEMENT_ID";
        }
        else if (nAchievementID.StartsWith("mission_10"))
        { 
            tCode = "YOUR_MISSION_10_ACHIEVEMENT_ID";
        }

        DEF.DEBUG("MISSION_ANDROID : " + tCode);
        return tCode;
    }
	
	public static void SAVE () 
	{		
		// The masked fields are written exactly as held, so the stored values stay masked and
		// LOAD_DATA reads them back without encoding them again.
		EncryptedPlayerPrefs.SetInt("gRATE",gRATE);
		EncryptedPlayerPrefs.SetInt("gCOIN",gCOIN);
		EncryptedPlayerPrefs.SetInt("gLevel",gLevel);
		EncryptedPlayerPrefs.SetInt("gScore",gScore);
		EncryptedPlayerPrefs.SetInt("gBestScore",gBestScore);
		EncryptedPlayerPrefs.SetInt("gPlayerIndex",gPlayerIndex);
		EncryptedPlayerPrefs.SetInt("gScoreLevel",gScoreLevel);
		EncryptedPlayerPrefs.SetInt("gCoinLevel",gCoinLevel);
		EncryptedPlayerPrefs.SetInt("gSuperLevel",gSuperLevel);
		EncryptedPlayerPrefs.SetInt("gTurn_On_Count",gTurn_On_Count);

        // Each masked slot is followed by a comma, so 20 heroes produce 20 numbers and a trailing
        // comma.
        string tHeroOpen = string.Empty;
        for (int i = 0; i < gHeroOpen.Length; ++i)
        {
            tHeroOpen += (gHeroOpen[i] + ",");
        }
        EncryptedPlayerPrefs.SetString("gHeroOpen",tHeroOpen);
		
		EncryptedPlayerPrefs.SetInt("gSound_ON",gSound_ON);

        // The long is stored as text and parsed back with Convert.ToInt64 in LOAD_DATA.
        EncryptedPlayerPrefs.SetString("gFreeGatcha", gFreeGatcha.ToString());

        if (ADMOB)EncryptedPlayerPrefs.SetInt("ADMOB", 1);
        else EncryptedPlayerPrefs.SetInt("ADMOB", 0);

        DEBUG("SAVE");
    }

	public static void LOAD_DATA () 
	{
		// Without gRATE the method returns at once, leaving every value that INIT set.
		if (!EncryptedPlayerPrefs.HasKey("gRATE")) 
		{
			DEBUG("HAVE NO SAVE FILE");
			return;
		}		
	
		gRATE = EncryptedPlayerPrefs.GetInt("gRATE");
		gCOIN = EncryptedPlayerPrefs.GetInt("gCOIN");
		gLevel = EncryptedPlayerPrefs.GetInt("gLevel");
		gScore = EncryptedPlayerPrefs.GetInt("gScore");
		gBestScore = EncryptedPlayerPrefs.GetInt("gBestScore");
		gPlayerIndex = EncryptedPlayerPrefs.GetInt("gPlayerIndex");

        string tHeroOpen = EncryptedPlayerPrefs.GetString("gHeroOpen");
        DEBUG("tHeroOpen : " + tHeroOpen);
        // The trailing comma from SAVE yields one extra empty entry, which the emptiness check
        // skips. A shorter list leaves the remaining slots at their INIT values.
        string[] tHeroOpenList = tHeroOpen.Split(',');

        DEBUG("OPEN LIST LENGTH : " + tHeroOpenList.Length);

        for (int i = 0; i < gHeroOpen.Length; ++i)
        {
            if (i < tHeroOpenList.Length)
            {
                if (tHeroOpenList[i] != string.Empty)
                {
                    gHeroOpen[i] = int.Parse(tHeroOpenList[i]);

                    // For the first 15 heroes, a decoded value from 10 to 99 is lowered by 10;
                    // then any decoded value from 1 to 99 becomes 100. For example, 15 becomes 5
                    // and then 100, while 0 stays closed and 100 stays as it is.
                    if (i < 15)
                    {
                        if (GetHeroOpen(i) >= 10 && GetHeroOpen(i) < 100)
                        {
                            //광고제거 유료 영웅적용시 Fix
                            SetHeroOpen(i, GetHeroOpen(i) - 10);
                        }
                    }

                    if (GetHeroOpen(i) > 0 && GetHeroOpen(i) < 100)
                        SetHeroOpen(i, 100);
                }
            }
        }
		
		// Read without a HasKey check, unlike the guarded blocks below, which keep the INIT values
		// when their key is absent.
		gSound_ON = EncryptedPlayerPrefs.GetInt("gSound_ON");

        if (EncryptedPlayerPrefs.HasKey("gFreeGatcha"))
        {
            string tLong = EncryptedPlayerPrefs.GetString("gFreeGatcha");
            gFreeGatcha = System.Convert.ToInt64(tLong);
        }

        // The three upgrade levels share one guard on the gScoreLevel key.
        if (EncryptedPlayerPrefs.HasKey("gScoreLevel"))
        {
            gScoreLevel = EncryptedPlayerPrefs.GetInt("gScoreLevel");
            gCoinLevel = EncryptedPlayerPrefs.GetInt("gCoinLevel");
            gSuperLevel = EncryptedPlayerPrefs.GetInt("gSuperLevel");
        }

        if (EncryptedPlayerPrefs.HasKey("gTurn_On_Count")) gTurn_On_Count = EncryptedPlayerPrefs.GetInt("gTurn_On_Count");

        // A stored 1 turns ads on and any other stored value turns them off. A missing key keeps
        // the current ADMOB value.
        if (EncryptedPlayerPrefs.HasKey("ADMOB"))
        {
            int bAdmob = EncryptedPlayerPrefs.GetInt("ADMOB");
            if (bAdmob == 1) DEF.ADMOB = true;
            else DEF.ADMOB = false;
        }
    }

    /// <summary>
    /// ===========================인코딩===========================
    /// </summary>
    public static void SetScore(int nScore) { gScore = nScore ^ 0x12345678; }
    public static int GetScore() { return gScore ^ 0x12345678; }

    public static void SetLevel(int nLevel) { gLevel = nLevel ^ 0x12345678; }
    public static int GetLevel() { return gLevel ^ 0x12345678; }

    public static void SetCoin(int nCoin) { gCOIN = nCoin ^ 0x12346F78; }
    public static int GetCoin() { return gCOIN ^ 0x12346F78; }

    public static void SetHeroIndex(int nIndex) { gPlayerIndex = nIndex ^ 0x12348888; }
    public static int GetHeroIndex() { return gPlayerIndex ^ 0x12348888; }

    public static void SetHeroOpen(int nIndex, int nValue) { gHeroOpen[nIndex] = nValue ^ 0x12340031; }
    public static int GetHeroOpen(int nIndex) { return gHeroOpen[nIndex] ^ 0x12340031; }

    public static void SetScoreLevel(int nIndex) { gScoreLevel = nIndex ^ 0x12348888; }
    public static int GetScoreLevel() { return gScoreLevel ^ 0x12348888; }

    public static void SetCoinLevel(int nIndex) { gCoinLevel = nIndex ^ 0x12348888; }
    public static int GetCoinLevel() { return gCoinLevel ^ 0x12348888; }

    public static void SetSuperLevel(int nIndex) { gSuperLevel = nIndex ^ 0x12348888; }
    public static int GetSuperLevel() { return gSuperLevel ^ 0x12348888; }
    /// <summary>
    /// ===========================인코딩===========================
    /// </summary>

    public static void ADSTART(bool nShow)
    {
        // With nShow false, a request is made when gPlay_Count mod 4 is 2. With nShow true, an
        // interstitial is shown when it is 3 and ADMOB is on. For example, counts 2 and 6 request
        // and counts 3 and 7 show. The request path does not check ADMOB.
        if (nShow)
        {
            if (DEF.ADMOB == false) return;

            if (gPlay_Count % 4 == 3)
            {
                DEBUG("###################### Show Admob AD ######################");
                MyAdmob.GetInstance().ShowInterstitial();
            }
        }
        else
        {
            if (gPlay_Count % 4 == 2)
            {
                MyAdmob.GetInstance().RequestInterstitial();
            }
        }
    }

	public static string GET_TIME_STRING(long nStartTime, int nMaxTime, int nStep)
	{
        // Computes the elapsed whole seconds since nStartTime, which must be in DateTime.Now
        // ticks. The remainder against nMaxTime is what gets formatted.
        int nCurTime = (int)((System.DateTime.Now.Ticks - nStartTime) / System.TimeSpan.TicksPerSecond);

		long time = nMaxTime - nCurTime;
	
		if (time > 0)
		{
			string sec;	
			string min;
			string hour;		
	
			// Only hour and sec are zero-padded. For example, 3725 seconds left gives sec 05, min
			// 2 and hour 01, so step 3 returns 01 : 2 : 05. Any nStep other than 1 or 2 uses the
			// full form, and the null below means time is up.
			sec = (time%60).ToString();
			min = ((time/60)%60).ToString();
			hour = ((time/3600)%60) .ToString();
			 
			if(hour.Length<2) hour="0"+hour;
			if(sec.Length<2) sec="0"+sec;
			 
			
			if (nStep == 1) return sec;
			if (nStep == 2) return min+":"+sec;
			if (nStep == 3) return hour+" : "+min+" : "+sec;
			return hour+" : "+min+" : "+sec;
		}
		else
		{
			return null;
		}
	}
}
