/*
 * Runs the title screen. Update waits until DEF.LOAD is set and three seconds have passed, then
 * advances m_LogoTimer once per frame through one-shot startup calls while the logo fades out.
 * After that, the menu animations run. DrawIntroMotion reads m_StartMotion as shared state: values
 * 1 to 15 fade the title in and slide the eight icons in pairs. OnClick_Start sets it to 1001,
 * which slides the icons back out, and at 1022 StartGame hands over to screen_game. Open resets
 * the same state when the screen returns, and Awake must run first because it resolves every
 * sprite and screen by child name.
 */
using UnityEngine;

public class screen_intro : MonoBehaviour {

	private Vector3				m_TempVec;
	private UISprite			m_UITitle;
	private UISprite			m_UIPress;
	
	private UISprite			m_UIShop;
	private UISprite			m_UIGatcha;
	private UISprite			m_UIMoreGame;
	private UISprite			m_UIRanking;
	private UISprite			m_UIAchieve;
	private UISprite			m_UISetting;
	private UISprite			m_UIRate;
	private UISprite			m_UIShare;
	
	private UISprite			m_UILogo;
	
	private screen_shop			m_ScreenShop;
	private screen_gatcha		m_ScreenGatcha;
	private pop_end_android		m_PopEnd;
	private pop_setting			m_PopSetting;
	private pop_melneren			m_PopMelneren;
	
	private GameObject			m_UIBanner;
	
	private int					m_HintCount;
	private int					m_HintTimer;
	private float				m_HintFrame;
	
	private int					m_IconTimer;
	/// <summary>
	/// Holds 0 when idle, 1 to 15 during the entry animation, and 1001 to 1022 during the exit
	/// animation.
	/// </summary>
	private int					m_StartMotion;
	private int					m_IntroCount;
	/// <summary>
	/// Static, so every instance shares it; Open and the end of the logo reset it, and
	/// DrawIntroMotion adds one per frame to drive the blinking press prompt.
	/// </summary>
	public static int			m_Timer;
	
	/// <summary>
	/// Created hidden in Awake; Open and ShowPlus show it, and each handler that leaves the screen
	/// hides it.
	/// </summary>
	private AN_PlusButton PlusButton;
	
	string PlusUrl = "https://play.google.com/store/apps/details?id=com.melneren.dighero";
	
	/// <summary>
	/// On Android, a false result from ShowAchievement leads to LoginAndroid; on other platforms a
	/// false result is ignored.
	/// </summary>
	public void OnClick_Achievement() {
		bool show = MyGameCenter.GetInstance().ShowAchievement();
		
		if(Application.platform==RuntimePlatform.Android && show==false) {
			MyGameCenter.GetInstance().LoginAndroid();
		}
	}
	
	public void OnClick_Leader() {
		bool show = MyGameCenter.GetInstance().ShowLeaderBoard();
		
		if(Application.platform==RuntimePlatform.Android && show==false) {
			MyGameCenter.GetInstance().LoginAndroid();
		}
	}
	
	public void OnClick_Setting() {
		// Any value other than 1 becomes 1, so the flag ends up as 0 or 1. PlayBGM is called only
		// after the flag has changed.
		DEF.gSound_ON = (DEF.gSound_ON==1) ? 0 : 1;
		GameObject.Find("UI Root").transform.Find("screen_game").GetComponent<screen_game>().PlayBGM();
		
		if(DEF.gSound_ON==1) {
			m_UISetting.spriteName = "intro_sound_on";
		}
		else {
			m_UISetting.spriteName = "intro_sound_off";
		}
	}
	
	public void OnClick_Rate() {
		MyAllPlugin.GetInstance().Rate();
		
		MyParse.CLICK_RATE_INTRO();
	}
	
	public void OnClick_Shop() {
		m_ScreenShop.OnClick_Open();
		
		MyParse.CLICK_SHOP_INTRO();
		
		PlusButton.Hide();
	}
	
	public void OnClick_Gatcha() {
		m_ScreenGatcha.OnClick_Open();
		
		MyParse.CLICK_GATCHA_INTRO();
		
		PlusButton.Hide();
	}
	
	public void OnClick_MoreGame() {
		MyAllPlugin.GetInstance().MoreGame();
		
		MyParse.CLICK_MOREGAME_INTRO();
	}
	
	public void OnClick_Share() {
		m_PopMelneren.Open();
	}
	
	/// <summary>
	/// The guard also blocks taps during the entry animation, because m_StartMotion is 1 to 15
	/// then. Setting it to 1001 sends DrawIntroMotion into its exit branch.
	/// </summary>
	public void OnClick_Start() {
		if(m_StartMotion>0) {
			return;
		}
		m_StartMotion = 1001;
		
		GameObject.Find("UI Root").transform.Find("MyInHouse").GetComponent<MyInHouse>().HiddenIcon();
		
		PlusButton.Hide();
	}
	
	/// <summary>
	/// The count only grows. Taps one to four each start a title shake. The fifth tap unlocks hero
	/// 1 and marks it new (gHeroNew above 0 turns on the shop badge in Check_Shop_New_Gatcha_Num),
	/// saves, and shows the result screen. Later taps do nothing.
	/// </summary>
	public void OnClick_Title() {
		m_HintCount++;
		
		if(m_HintCount==5) {
			DEF.SetHeroOpen(1, 100);
			DEF.gHeroNew[1] = 100;
			DEF.SAVE();

			GameObject.Find("UI Root").transform.Find("screen_gatcha_result").GetComponent<screen_gatcha_result>().Open(1);

			MyGameCenter.GetInstance().ReportProgress("mission_2_dighero", 100);
		}
		else if(m_HintCount<5) {
			m_HintTimer = 1;
			
			m_TempVec = m_UITitle.transform.localPosition;
			// The title is centred first so that the shake in DrawTitle, which nets to zero, ends
			// at x = 0.
			m_TempVec.x = 0;
			m_UITitle.transform.localPosition = m_TempVec;
		}
	}
	
	
	
	
	/// <summary>
	/// m_IntroCount is kept across opens for the life of the object. With gTurn_On_Count above 1
	/// the limit is 7, so the eighth Open is the first to call ShowIcon; otherwise the fourteenth
	/// Open is.
	/// </summary>
	public void Open() {
		gameObject.SetActive(true);
		m_Timer      = 0;
		// Restarts the entry animation, which also brings back the icons the exit animation moved
		// off screen.
		m_StartMotion     = 1;
		m_TempVec.Set(0, 0, 0);
		GameObject.Find("UI Root").transform.Find("Camera").transform.localPosition = m_TempVec;
		
		int iOpenCount = 13;
		if(DEF.gTurn_On_Count > 1) {
			iOpenCount = 7;
		}
		
		m_IntroCount++;
		if(m_IntroCount>iOpenCount) {
			GameObject.Find("UI Root").transform.Find("MyInHouse").GetComponent<MyInHouse>().ShowIcon();
		}
		
		PlusButton.Show();
	}
	
	public void ShowPlus() {
		DEF.DEBUG("!!!!!!!!!!!!!!!!!!!!!!!!!! Show Google Plus !!!!!!!!!!!!!!!!!!!!!!!!!!");
		PlusButton.Show();
	}
	
	public void HidePlus() {
		DEF.DEBUG("!!!!!!!!!!!!!!!!!!!!!!!!!! Hide Google Plus !!!!!!!!!!!!!!!!!!!!!!!!!!");
		PlusButton.Hide();
	}
	
	void PlusButtonClicked() {
		DEF.DEBUG("!!!!!!!!!!!!!!!!!!!!!!!!!! Google Plus !!!!!!!!!!!!!!!!!!!!!!!!!!");
		MyParse.CLICK_MELNEREN_PLUS();
	}
	
	
	
	
	
	
	

	/// <summary>
	/// transform.Find returns null for a missing child, so renaming any child in the hierarchy
	/// makes the GetComponent call after it throw a NullReferenceException.
	/// </summary>
	void Awake()
	{
		m_UITitle		= transform.Find("title").GetComponent<UISprite>();
		m_UIPress		= transform.Find("press").GetComponent<UISprite>();

		m_UIShop		= transform.Find("icon_shop").GetComponent<UISprite>();
		m_UIGatcha		= transform.Find("icon_gatcha").GetComponent<UISprite>();
		m_UIMoreGame			= transform.Find("icon_moregame").GetComponent<UISprite>();
		m_UIRanking		= transform.Find("icon_ranking").GetComponent<UISprite>();
		m_UIAchieve		= transform.Find("icon_achieve").GetComponent<UISprite>();
		m_UISetting		= transform.Find("icon_setting").GetComponent<UISprite>();
		m_UIRate		= transform.Find("icon_rate").GetComponent<UISprite>();
		m_UIShare	= transform.Find("icon_share").GetComponent<UISprite>();
		
		m_ScreenGatcha  = GameObject.Find("UI Root").transform.Find("screen_gatcha").GetComponent<screen_gatcha>();
		m_ScreenShop    = GameObject.Find("UI Root").transform.Find("screen_shop").GetComponent<screen_shop>();
		m_PopEnd  		= GameObject.Find("UI Root").transform.Find("pop_end_android").GetComponent<pop_end_android>();
		m_PopSetting    = transform.Find("pop_setting").GetComponent<pop_setting>();
		m_UIBanner  	= GameObject.Find("UI Root").transform.Find("MyInHouse").Find("Banner").gameObject;
		
		m_PopMelneren      = transform.Find("pop_melneren").GetComponent<pop_melneren>();
		
		
		
		m_UILogo = transform.Find("logo").GetComponent<UISprite>();
		m_UILogo.gameObject.SetActive(true);
		
		// The platform decides which title variant under the logo is shown and which sprite names
		// the ranking and achievement icons use.
		if(Application.platform == RuntimePlatform.Android)
		{
			m_UILogo.transform.Find("title").Find("ios").gameObject.SetActive(false);
			m_UILogo.transform.Find("title").Find("google").gameObject.SetActive(true);
			
			m_UIRanking.spriteName = "intro_ranking";
			m_UIAchieve.spriteName = "intro_achieve";
		}
		else
		{
			m_UILogo.transform.Find("title").Find("ios").gameObject.SetActive(true);
			m_UILogo.transform.Find("title").Find("google").gameObject.SetActive(false);
			
			m_UIRanking.spriteName = "intro_ranking_ios";
			m_UIAchieve.spriteName = "intro_achieve_ios";
		}
		
		// All menu sprites start hidden. DrawIntroMotion turns on the title and the press prompt,
		// and the entry steps turn on the icons two at a time.
		m_UITitle.gameObject.SetActive(false);
		m_UIPress.gameObject.SetActive(false);
		m_UIShop.gameObject.SetActive(false);
		m_UIGatcha.gameObject.SetActive(false);
		m_UIMoreGame.gameObject.SetActive(false);
		m_UIRanking.gameObject.SetActive(false);
		m_UIAchieve.gameObject.SetActive(false);
		m_UISetting.gameObject.SetActive(false);
		m_UIRate.gameObject.SetActive(false);
		m_UIShare.gameObject.SetActive(false);
		
		if(DEF.gSound_ON==1) {
			m_UISetting.spriteName = "intro_sound_on";
		}
		else {
			m_UISetting.spriteName = "intro_sound_off";
		}
		
		
		PlusButton = new AN_PlusButton(PlusUrl, AN_PlusBtnSize.SIZE_STANDARD, AN_PlusBtnAnnotation.ANNOTATION_BUBBLE);
		PlusButton.ButtonClicked += PlusButtonClicked;
		PlusButton.Hide();
	}
	

	void OnApplicationQuit() {
		// Each of the instance, the banner and the interstitial is null-checked, so Destroy is
		// called only on objects that exist.
		if(MyAdmob.GetInstance() != null) {
			if(MyAdmob.GetInstance().bannerView != null)
				MyAdmob.GetInstance().bannerView.Destroy();
			if (MyAdmob.GetInstance().interstitial != null)
				MyAdmob.GetInstance().interstitial.Destroy();
		}
		
		Debug.Log ("############### OnApplicationQuit ################");
	}
	
	
	
	/// <summary>
	/// Value 0 means the first frame, 1 means loading or waiting, 2 to 49 are logo steps, and 50 or
	/// more means the logo is done.
	/// </summary>
	private int m_LogoTimer;
	private float m_LogoSec;
	
	/// <summary>
	/// The first frame calls InitGameCenter once. m_LogoSec keeps counting while loading continues,
	/// so the three-second minimum overlaps the load. None of the drawing, icon or back-key code
	/// below runs until both checks pass.
	/// </summary>
	void Update () {
		if(m_LogoTimer == 0) {
			m_LogoTimer = 1;
			MyGameCenter.GetInstance().InitGameCenter();
			
			Debug.Log ("############### GameStart !!!!!!! ################");
		}
		m_LogoSec += Time.deltaTime;
		if(DEF.LOAD==false) {
			return;
		}
		if(m_LogoSec<3) {
			return;
		}
		
		m_LogoTimer++;
		// Each value from 2 to 6 is reached in exactly one frame, so each of these calls happens
		// once per run.
		if(m_LogoTimer==2) {
			m_UILogo.transform.Find("title").gameObject.SetActive(false);

			MyAdmob.GetInstance().RequestBanner();
			MyAdmob.GetInstance().HideBanner();
		}
		else if(m_LogoTimer==3) {
			MyParse.START_GAME();
		}
		else if(m_LogoTimer==4) {
			MyIgaw.ADBRIX_FIRST("Install");
		}
		else if(m_LogoTimer==5) {
			MyIgaw.ADBRIX_RETENTION("TurnOn");
		}						
		else if(m_LogoTimer==6) {
			MyIgaw.PushGroupDataUpLoad("TurnOn", DEF.gTurn_On_Count);
		}						
		
        else if(m_LogoTimer >= 50) {
			// The activeSelf check makes this block run only on the first frame at 50 or later.
			if(m_UILogo.gameObject.activeSelf == true)
			{
				//로고가 끝나면 시작하자..
				m_UILogo.gameObject.SetActive(false);
				GameObject.Find("UI Root").transform.Find("screen_game").GetComponent<screen_game>().PlayBGM();
			
				m_Timer 	  = 0;
				m_StartMotion      = 1;
			}
		}
		
		if(m_UILogo.gameObject.activeSelf == true)
		{
			// For example, at 25 the alpha is 0.5 and at 49 it is 0.02; at 50 the logo is switched
			// off above, so this line is skipped.
			m_UILogo.alpha = 1.0f - 0.02f*m_LogoTimer;
		}
		
		DrawTitle();
		DrawIntroMotion();
		
		Check_Shop_New_Gatcha_Num();
		
		ControlBackKey();
	}
	
	void StartGame() {
		gameObject.SetActive(false);
		GameObject.Find("UI Root").transform.Find("screen_game").GetComponent<screen_game>().GameStart();
	}
	
	/// <summary>
	/// The shake advances only on frames where more than 0.03 seconds have built up, and any
	/// leftover time is dropped. m_HintTimer runs from 2 to 9, moving x by −5 on even steps and +5
	/// on odd steps. Those eight moves cancel out, and at 10 the timer returns to 0.
	/// </summary>
	void DrawTitle() {
		m_HintFrame += Time.deltaTime;
		
		if(m_HintFrame>0.03f) {
			m_HintFrame = 0;
		}
		else {
			return;
		}
		
		
		if(m_HintTimer>0) {
			m_HintTimer++;
			if(m_HintTimer<10) {
				m_TempVec = m_UITitle.transform.localPosition;
				if((m_HintTimer%2)==0) {
					m_TempVec.x -= 5;
				}
				else {
					m_TempVec.x += 5;
				}
				m_UITitle.transform.localPosition = m_TempVec;
			}
			else {
				m_HintTimer = 0;
			}
		}
	}
	
	/// <summary>
	/// Called every frame after loading; m_IconTimer counts those frames and drives both icon
	/// effects.
	/// </summary>
	void Check_Shop_New_Gatcha_Num() {
		m_IconTimer++;
		
		bool bShow = false;
		for(int i=0; i<DEF.gHeroNew.Length; i++) {
			if(DEF.gHeroNew[i]>0) {
				bShow = true;
				break;
			}
		}
		
		if(bShow) {
			m_UIShop.transform.Find("new").gameObject.SetActive(true);
			
			// Each value is held for 4 frames, making a 24-frame cycle. Steps 0 to 2 give scales
			// 0.85, 0.90 and 0.95, and steps 3 to 5 give 1.0, 0.95 and 0.90.
			int iScaleAni = (m_IconTimer/4) % 6;
			
			if(iScaleAni<3) {
				m_TempVec.Set(0.85f + (0.05f*iScaleAni), 0.85f + (0.05f*iScaleAni), 1);
			}
			else {
				m_TempVec.Set(1.0f - (0.05f*(iScaleAni-3)), 1.0f - (0.05f*(iScaleAni-3)), 1);
			}
			m_UIShop.transform.Find("new").transform.localScale = m_TempVec;
			
			// The shop glow flashes on frames 10 to 13 of each 20-frame cycle, and the gatcha glow
			// flashes on frames 0 to 3, so the two do not flash together.
			if(m_IconTimer%20==10) {
				m_UIShop.transform.Find("light").GetComponent<UISprite>().alpha = 1.0f;
			}
			else if(m_IconTimer%20==11) {
				m_UIShop.transform.Find("light").GetComponent<UISprite>().alpha = 0.75f;
			}
			else if(m_IconTimer%20==12) {
				m_UIShop.transform.Find("light").GetComponent<UISprite>().alpha = 0.5f;
			}
			else if(m_IconTimer%20==13) {
				m_UIShop.transform.Find("light").GetComponent<UISprite>().alpha = 0.25f;
			}
			else {
				m_UIShop.transform.Find("light").GetComponent<UISprite>().alpha = 0f;
			}
		}
		else {
			m_UIShop.transform.Find("new").gameObject.SetActive(false);
			
			m_UIShop.transform.Find("light").GetComponent<UISprite>().alpha = 0f;
		}
		
		
		
		// Integer division: 250 coins gives 2, and anything below 100 hides the count.
		int iGatchaCount = DEF.GetCoin()/100;
		if(iGatchaCount>0) {
			m_UIGatcha.transform.Find("count").gameObject.SetActive(true);
			m_UIGatcha.transform.Find("count").GetComponent<UILabel>().text = iGatchaCount.ToString();
			
			if(m_IconTimer%20==0) {
				m_UIGatcha.transform.Find("light").GetComponent<UISprite>().alpha = 1.0f;
			}
			else if(m_IconTimer%20==1) {
				m_UIGatcha.transform.Find("light").GetComponent<UISprite>().alpha = 0.75f;
			}
			else if(m_IconTimer%20==2) {
				m_UIGatcha.transform.Find("light").GetComponent<UISprite>().alpha = 0.5f;
			}
			else if(m_IconTimer%20==3) {
				m_UIGatcha.transform.Find("light").GetComponent<UISprite>().alpha = 0.25f;
			}
			else {
				m_UIGatcha.transform.Find("light").GetComponent<UISprite>().alpha = 0f;
			}
		}
		else {
			m_UIGatcha.transform.Find("count").gameObject.SetActive(false);
			m_UIGatcha.transform.Find("light").GetComponent<UISprite>().alpha = 0f;
		}
		
	}
	
	/// <summary>
	/// While MyInHouse.gShowBanner is set, nothing advances, so both the prompt blink and any
	/// running m_StartMotion animation pause where they are.
	/// </summary>
	void DrawIntroMotion() {
		if(MyInHouse.gShowBanner) {
			return;
		}
		
		m_UITitle.gameObject.SetActive(true);
		m_UIPress.gameObject.SetActive(true);
		
		
		m_Timer++;
		
		if(m_StartMotion<1000) {
			// The phase is (m_Timer/2) % 20. Phases 0 to 9 fade the prompt from 1.0 down to 0.55,
			// and phases 10 to 19 bring it from 0.5 up to 0.95, giving a 40-frame cycle.
			int iAni = m_Timer / 2;
			
			if((iAni%20)<10) {
				m_UIPress.alpha = 1.0f - (0.05f*(iAni%20));
			}
			else {
				m_UIPress.alpha = 0.5f + (0.05f*((iAni%20)-10));
			}
		}
		if(m_StartMotion>1000) {
			// For example, 1001 gives 0.8 and 1005 gives 0, with the result clamped at 0 from then
			// on.
			float fAlpha = 1.0f - 0.2f*(m_StartMotion-1000);
			fAlpha = (fAlpha<0.0f) ? 0.0f : fAlpha;
			m_UITitle.alpha = fAlpha;
			
			// The counter is increased before the pairs are placed, so the first exit frame uses
			// 1002. Rate then gets a left anchor of −40 and an alpha of 0.7.
			m_StartMotion++;
			
			
			// The four pairs start three frames apart, at offsets 1000, 1003, 1006 and 1009. Each
			// pair moves 20 units per frame for twelve frames and fades through 0.7, 0.4 and 0.1
			// to 0.
			if(m_StartMotion>1000 && m_StartMotion<=1012) {
				m_UIRate.leftAnchor.absolute  	= -(m_StartMotion-1000)*20;
				m_UIRate.rightAnchor.absolute 	= -(m_StartMotion-1000)*20 + 70;
				m_UIShare.leftAnchor.absolute 	= -80 + (m_StartMotion-1000)*20;
				m_UIShare.rightAnchor.absolute 	= -80 + (m_StartMotion-1000)*20 + 70;
				
				fAlpha = 0;
				if(m_StartMotion==1002) {
					fAlpha = 0.7f;
				}
				else if(m_StartMotion==1003) {
					fAlpha = 0.4f;
				}
				else if(m_StartMotion==1004) {
					fAlpha = 0.1f;
				}
				m_UIRate.alpha = fAlpha;
				m_UIShare.alpha = fAlpha;
			}
			if(m_StartMotion>1003 && m_StartMotion<=1015) {
				m_UISetting.leftAnchor.absolute  	= -(m_StartMotion-1003)*20;
				m_UISetting.rightAnchor.absolute 	= -(m_StartMotion-1003)*20 + 70;
				m_UIMoreGame.leftAnchor.absolute 	= -80 + (m_StartMotion-1003)*20;
				m_UIMoreGame.rightAnchor.absolute 	= -80 + (m_StartMotion-1003)*20 + 70;
				
				fAlpha = 0;
				if(m_StartMotion==1004) {
					fAlpha = 0.7f;
				}
				else if(m_StartMotion==1005) {
					fAlpha = 0.4f;
				}
				else if(m_StartMotion==1006) {
					fAlpha = 0.1f;
				}
				m_UISetting.alpha = fAlpha;
				m_UIMoreGame.alpha = fAlpha;
			}
			
			if(m_StartMotion>1006 && m_StartMotion<=1018) {
				m_UIAchieve.leftAnchor.absolute  	= -(m_StartMotion-1006)*20;
				m_UIAchieve.rightAnchor.absolute 	= -(m_StartMotion-1006)*20 + 70;
				m_UIGatcha.leftAnchor.absolute 	= -80 + (m_StartMotion-1006)*20;
				m_UIGatcha.rightAnchor.absolute 	= -80 + (m_StartMotion-1006)*20 + 70;
				
				fAlpha = 0;
				if(m_StartMotion==1007) {
					fAlpha = 0.7f;
				}
				else if(m_StartMotion==1008) {
					fAlpha = 0.4f;
				}
				else if(m_StartMotion==1009) {
					fAlpha = 0.1f;
				}
				m_UIAchieve.alpha = fAlpha;
				m_UIGatcha.alpha = fAlpha;
			}
			
			if(m_StartMotion>1009 && m_StartMotion<=1021) {
				m_UIRanking.leftAnchor.absolute  	= -(m_StartMotion-1009)*20;
				m_UIRanking.rightAnchor.absolute 	= -(m_StartMotion-1009)*20 + 70;
				m_UIShop.leftAnchor.absolute 	= -80 + (m_StartMotion-1009)*20;
				m_UIShop.rightAnchor.absolute 	= -80 + (m_StartMotion-1009)*20 + 70;
				
				
				fAlpha = 0;
				if(m_StartMotion==1010) {
					fAlpha = 0.7f;
				}
				else if(m_StartMotion==1011) {
					fAlpha = 0.4f;
				}
				else if(m_StartMotion==1012) {
					fAlpha = 0.1f;
				}
				m_UIRanking.alpha = fAlpha;
				m_UIShop.alpha = fAlpha;
			}
			else if(m_StartMotion==1022) {
				m_StartMotion = 0;
				StartGame();
			}
		}
		else if(m_StartMotion>0) {
			// The title alpha is 0.2 times the step, so step 1 gives 0.2 and step 5 or higher
			// gives 1.0.
			if(m_StartMotion<=10) {
				float fAlpha = 0.2f*m_StartMotion;
				fAlpha = (fAlpha>1) ? 1 : fAlpha;
				m_UITitle.alpha = fAlpha;
			}
			
			m_StartMotion++;
			// Since the counter is increased first, this range starts at 2, which is when the pair
			// is switched on. At step 5 Ranking's left anchor is 0 and Shop's is −70. Step 6 then
			// snaps the pair to 10/80 and −80/−10.
			if(m_StartMotion>0 && m_StartMotion<=5) {
				if(m_StartMotion==2) {
					m_UIShop.gameObject.SetActive(true);
					m_UIRanking.gameObject.SetActive(true);
				}
				m_UIRanking.leftAnchor.absolute  	= -100 + m_StartMotion*20;
				m_UIRanking.rightAnchor.absolute 	= -100 + m_StartMotion*20 + 70;
				m_UIShop.leftAnchor.absolute 	= 30 - m_StartMotion*20;
				m_UIShop.rightAnchor.absolute 	= 30 - m_StartMotion*20 + 70;
				
				float fAlpha = 0;
				if(m_StartMotion==5) {
					fAlpha = 1;
				}
				else if(m_StartMotion==4) {
					fAlpha = 0.7f;
				}
				else if(m_StartMotion==3) {
					fAlpha = 0.4f;
				}
				else if(m_StartMotion==2) {
					fAlpha = 0.1f;
				}
				m_UIRanking.alpha = fAlpha;
				m_UIShop.alpha = fAlpha;
			}
			else if(m_StartMotion==6) {
				m_UIRanking.leftAnchor.absolute  	= 10;
				m_UIRanking.rightAnchor.absolute 	= 80;
				m_UIShop.leftAnchor.absolute 	= -80;
				m_UIShop.rightAnchor.absolute 	= -10;
			}
			
			// Each later pair starts three steps after the one before it (4, 7, 10). Each uses the
			// same 20-unit slide and the same 0.1 to 1 fade, then snaps into place on the
			// following step.
			if(m_StartMotion>3 && m_StartMotion<=8) {
				if(m_StartMotion==4) {
					m_UIGatcha.gameObject.SetActive(true);
					m_UIAchieve.gameObject.SetActive(true);
				}
				m_UIAchieve.leftAnchor.absolute  	= -100 + (m_StartMotion-3)*20;
				m_UIAchieve.rightAnchor.absolute 	= -100 + (m_StartMotion-3)*20 + 70;
				m_UIGatcha.leftAnchor.absolute 	= 30 - (m_StartMotion-3)*20;
				m_UIGatcha.rightAnchor.absolute 	= 30 - (m_StartMotion-3)*20 + 70;
				
				float fAlpha = 0;
				if(m_StartMotion==8) {
					fAlpha = 1;
				}
				else if(m_StartMotion==7) {
					fAlpha = 0.7f;
				}
				else if(m_StartMotion==6) {
					fAlpha = 0.4f;
				}
				else if(m_StartMotion==5) {
					fAlpha = 0.1f;
				}
				m_UIAchieve.alpha = fAlpha;
				m_UIGatcha.alpha = fAlpha;
			}
			else if(m_StartMotion==9) {
				m_UIAchieve.leftAnchor.absolute  	= 10;
				m_UIAchieve.rightAnchor.absolute 	= 80;
				m_UIGatcha.leftAnchor.absolute 	= -80;
				m_UIGatcha.rightAnchor.absolute 	= -10;
			}
			
			if(m_StartMotion>6 && m_StartMotion<=11) {
				if(m_StartMotion==7) {
					m_UIMoreGame.gameObject.SetActive(true);
					m_UISetting.gameObject.SetActive(true);
				}
				m_UISetting.leftAnchor.absolute  	= -100 + (m_StartMotion-6)*20;
				m_UISetting.rightAnchor.absolute 	= -100 + (m_StartMotion-6)*20 + 70;
				m_UIMoreGame.leftAnchor.absolute 	= 30 - (m_StartMotion-6)*20;
				m_UIMoreGame.rightAnchor.absolute 	= 30 - (m_StartMotion-6)*20 + 70;
				
				float fAlpha = 0;
				if(m_StartMotion==11) {
					fAlpha = 1;
				}
				else if(m_StartMotion==10) {
					fAlpha = 0.7f;
				}
				else if(m_StartMotion==9) {
					fAlpha = 0.4f;
				}
				else if(m_StartMotion==8) {
					fAlpha = 0.1f;
				}
				m_UISetting.alpha = fAlpha;
				m_UIMoreGame.alpha = fAlpha;
			}
			else if(m_StartMotion==12) {
				m_UISetting.leftAnchor.absolute  	= 10;
				m_UISetting.rightAnchor.absolute 	= 80;
				m_UIMoreGame.leftAnchor.absolute 	= -80;
				m_UIMoreGame.rightAnchor.absolute 	= -10;
			}
			
			
			if(m_StartMotion>9 && m_StartMotion<=14) {
				if(m_StartMotion==10) {
					m_UIRate.gameObject.SetActive(true);
					m_UIShare.gameObject.SetActive(true);
				}
				m_UIRate.leftAnchor.absolute  	= -100 + (m_StartMotion-9)*20;
				m_UIRate.rightAnchor.absolute 	= -100 + (m_StartMotion-9)*20 + 70;
				m_UIShare.leftAnchor.absolute 	= 30 - (m_StartMotion-9)*20;
				m_UIShare.rightAnchor.absolute 	= 30 - (m_StartMotion-9)*20 + 70;
				
				float fAlpha = 0;
				if(m_StartMotion==14) {
					fAlpha = 1;
				}
				else if(m_StartMotion==13) {
					fAlpha = 0.7f;
				}
				else if(m_StartMotion==12) {
					fAlpha = 0.4f;
				}
				else if(m_StartMotion==11) {
					fAlpha = 0.1f;
				}
				m_UIRate.alpha = fAlpha;
				m_UIShare.alpha = fAlpha;
			}
			else if(m_StartMotion==15) {
				m_UIRate.leftAnchor.absolute  	= 10;
				m_UIRate.rightAnchor.absolute 	= 80;
				m_UIShare.leftAnchor.absolute 	= -80;
				m_UIShare.rightAnchor.absolute 	= -10;
				
				// Entry ends here, and ads start only after the full entry animation has played.
				m_StartMotion = 0;
				
				DEF.ADSTART(true);
			}
		}
	}
	
	void ControlBackKey() {
		// The back key is not handled while the banner object is active.
		if(m_UIBanner.activeSelf) {
			return;
		}
		
		if(DEF.gBACKKEY==true) {
			
			// If any listed screen is open, gBACKKEY stays set. The end popup then opens on the
			// first frame when all of them are closed.
			if(m_ScreenGatcha.gameObject.activeSelf == false
				&& m_ScreenShop.gameObject.activeSelf == false
				&& m_PopEnd.gameObject.activeSelf == false
				&& m_PopSetting.gameObject.activeSelf == false
				&& m_PopMelneren.gameObject.activeSelf == false)
			{
			
				m_PopEnd.Open();
				DEF.gBACKKEY = false;
			}
			
		}
	}
}
