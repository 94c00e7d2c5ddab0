/*
 * Runs the gatcha screen: a panel with a paid draw button that costs 100 coins, a free draw button
 * tied to an ad and a cooldown, a coin counter and seven ball sprites. Each frame, Update advances
 * several animations, each driven by its own int timer where 0 means idle. A click only starts a
 * button-press animation; the chosen action runs on that animation's 12th tick and may start the
 * ball animation. When the ball animation ends, it opens screen_gatcha_result with a drawn index.
 * m_TempVec is a scratch vector that each step sets or reloads before using it.
 */
using UnityEngine;

public class screen_gatcha : MonoBehaviour {

	UIPanel			m_UIPanel;
	UISprite		m_UIButton;
	UISprite		m_UIButton_Free;
	UISprite		m_UIButtonBack;
	UISprite		m_UIBall_1;
	UISprite		m_UIBall_2;
	UISprite		m_UIBall_3;
	UISprite		m_UIBall_4;
	UISprite		m_UIBall_5;
	UISprite		m_UIBall_6;
	UISprite		m_UIBall_7;
	UILabel			m_UIFree;
	UILabel			m_UICoin;
	UILabel			m_UIButtonCount;
	
	/// <summary>
	/// Sibling screens found under "UI Root" in Awake; Update checks three of them to decide
	/// whether the back key belongs to this screen.
	/// </summary>
	screen_gatcha_result m_UIResultPOP;
	screen_game		m_Game;
	screen_intro	m_Intro;
	screen_get_coin	m_GetCoinPOP;
	pop_all_iap     m_PopIAP;

	
	Transform		m_TransButton;
	
	Vector3			m_TempVec;
	/// <summary>
	/// Slide timer read by Update_PopMotion: 1–10 slides the panel in, 1001–1010 slides it out and
	/// hides the screen, and 0 is idle.
	/// </summary>
	int				m_PopTimer;
	/// <summary>
	/// Draw animation timer: 0 is idle, 1–55 jiggles balls 1–6, and 101–120 drops ball 7 and opens
	/// the result. While it is nonzero, both start buttons ignore clicks.
	/// </summary>
	int				m_BallTimer;
	/// <summary>
	/// Press animation timer shared by all three buttons; m_TransButton says which button scales
	/// and m_ButtonSort says what runs at tick 12.
	/// </summary>
	int				m_ButtonTimer;
	BUTTON			m_ButtonSort;
	int				m_CoinTimer;
	/// <summary>
	/// Coin count shown on the label; it can lag DEF.GetCoin() so that UpdateCoinGetMotion can
	/// count it up.
	/// </summary>
	int				m_ShowCoin;
	/// <summary>
	/// Drives the pulse of the paid button's count and the fade of the free button's effect.
	/// </summary>
	int				m_MotionTimer;
	
	enum BUTTON{
		START = 0,
		FREE,
		CLOSE,
		
	};
	
	void Awake()
	{
	    m_UIPanel = transform.GetComponent<UIPanel>();
	    m_UIButton = m_UIPanel.transform.Find("button_ok").GetComponent<UISprite>();
	    m_UIButton_Free = m_UIPanel.transform.Find("button_free").GetComponent<UISprite>();
	    m_UIButtonCount = m_UIButton.transform.Find("count").GetComponent<UILabel>();
	    m_UIButtonBack = m_UIPanel.transform.Find("back_button").GetComponent<UISprite>();
	    m_UIBall_1 = m_UIPanel.transform.Find("ball1").GetComponent<UISprite>();
	    m_UIBall_2 = m_UIPanel.transform.Find("ball2").GetComponent<UISprite>();
	    m_UIBall_3 = m_UIPanel.transform.Find("ball3").GetComponent<UISprite>();
	    m_UIBall_4 = m_UIPanel.transform.Find("ball4").GetComponent<UISprite>();
	    m_UIBall_5 = m_UIPanel.transform.Find("ball5").GetComponent<UISprite>();
	    m_UIBall_6 = m_UIPanel.transform.Find("ball6").GetComponent<UISprite>();
	    m_UIBall_7 = m_UIPanel.transform.Find("ball7").GetComponent<UISprite>();
	    m_UICoin = m_UIPanel.transform.Find("coin").Find("count").GetComponent<UILabel>();
		
	    // Each lookup assumes the named child exists; Find returns null for a missing one, and
	    // GetComponent on that throws.
	    m_GetCoinPOP = GameObject.Find("UI Root").transform.Find("screen_get_coin").GetComponent<screen_get_coin>();
	    m_UIResultPOP = GameObject.Find("UI Root").transform.Find("screen_gatcha_result").GetComponent<screen_gatcha_result>();
	    m_PopIAP = GameObject.Find("UI Root").transform.Find("pop_all_iap").GetComponent<pop_all_iap>();

	    m_Game = GameObject.Find("UI Root").transform.Find("screen_game").GetComponent<screen_game>();
	    m_UIFree = m_UIButton_Free.transform.Find("time").GetComponent<UILabel>();
	    m_Intro = GameObject.Find("UI Root").transform.Find("screen_intro").GetComponent<screen_intro>();
		
		m_TempVec.Set(0.0f, 0.0f, 0.0f);
		this.transform.localPosition = m_TempVec;
		
		// The screen starts hidden; OnClick_Open activates it, and Update does not run while it is
		// inactive.
		this.gameObject.SetActive(false);
	}
	
	void Update()
	{
		// The animations run before the popup checks below, so the counter, the ball draw and
		// button presses keep moving while a popup covers the screen.
		CheckFreeGatcha();
		UpdateCoinGetMotion();
        Update_PopMotion();
        Update_BallMotion();
        Update_ButtonMotion();
        Update_ButtonFreeMotion();
		
		// Back key handling is skipped while any of the three popups is up, leaving DEF.gBACKKEY
		// to them. screen_gatcha_result stays active through its scale-out, so this stays skipped
		// until it is fully hidden.
		if(m_GetCoinPOP.gameObject.activeSelf)
			return;

		if(m_UIResultPOP.gameObject.activeSelf)
			return;

        if( m_PopIAP .gameObject .activeSelf )
            return;

		if(DEF.gBACKKEY)
		{
			OnClick_Close();			
		}		
	}
	
	public void OnClick_Start()
	{
  		// Only queues the press animation and calls MyParse.GATCHA(); the coin check and charge
  		// happen at tick 12 in Update_ButtonMotion.
  		if(m_BallTimer == 0)
		{
			m_ButtonSort = BUTTON.START;
			m_TransButton = m_UIButton.transform;
			m_ButtonTimer = 1;
            MyParse.GATCHA();
		}
	}

	public void OnClick_Free_Start()
	{
		// A gFreeGatcha above zero means the free draw is still cooling down.
		if(DEF.gFreeGatcha > 0)
			return;
		
		if(m_BallTimer == 0)
		{
			m_ButtonSort = BUTTON.FREE;
			m_TransButton = m_UIButton_Free.transform;
			m_ButtonTimer = 1;
			// MyParse.SHOW_UNITY_AD is called with the label now; the ad itself is shown from
			// Update_ButtonMotion at tick 12.
			MyParse.SHOW_UNITY_AD("Gatcha");
			
		}
	}
	
	/// <summary>
	/// Public static flag: once it is set true, the next CheckFreeGatcha call clears it and starts
	/// a draw without charging coins.
	/// </summary>
	public static bool		gUnityAD = false;
	
	void CheckFreeGatcha()
	{
		if(gUnityAD)
		{
			gUnityAD = false;
			m_BallTimer = 1;
			// Ball 7 is put back at its rest spot (0, -47, 0) because the drop animation moves it
			// by offsets from wherever it is.
			m_TempVec.Set(0, -47, 0);
			m_UIBall_7.transform.localPosition = m_TempVec;
		}			
	}

	public void OnClick_Close()
	{
		// Cleared so that one back press closes only once. ShowPlus on the intro runs now, while
		// the screen itself is hidden at tick 12 of the press animation.
		DEF.gBACKKEY = false;
		m_ButtonSort = BUTTON.CLOSE;
		m_TransButton = m_UIButtonBack.transform;
		m_ButtonTimer = 1;
		m_Intro.ShowPlus();
	}
	
	public void OnClick_Open()
	{
        this.gameObject.SetActive(true);
		
		// The shown total is synced to the real coin count, so the counter does not animate on
		// open. For example, 250 coins shows 2 on the paid button, the number of 100-coin draws.
		m_ShowCoin = DEF.GetCoin();
		m_CoinTimer = 0;
		int		button_count = DEF.GetCoin()/100;
		m_UIButtonCount.text = button_count.ToString();
		// Music is lowered while this screen is open and set back to 1.0 when it closes.
		m_Game.VolumeBGM(0.2f);
	}
	
    void UpdateCoinGetMotion()
    {
		// coin 띄워줘야 할 때
        if (m_GetCoinPOP.gameObject.activeSelf)
        {
            // Held at 1 while the coin popup is up, so counting starts only after it closes; the
            // sound then starts on the second frame.
            m_CoinTimer = 1;
            return;
        }
		// 움직임...
        if (m_CoinTimer > 0)
        {
			m_CoinTimer++;
			if(m_CoinTimer == 3)
			{
				m_Game.SoundEffectPlay(DEF_SOUND.getCoinInterface);
			}
			if(m_ShowCoin < DEF.GetCoin())
			{
				// Counts up by 2 a frame and clamps. For example, shown 100 and real 105 gives
				// 102, 104, then 106, which is clamped to 105; that ends the count and stops the
				// sound.
				m_ShowCoin += 2;
				if(m_ShowCoin >= DEF.GetCoin())
				{
					m_ShowCoin = DEF.GetCoin();
					m_CoinTimer = 0;
					m_Game.SoundEffectStop(DEF_SOUND.getCoinInterface);
				}
				m_UICoin.text = m_ShowCoin.ToString();
			}
			else
			{
				// Nothing left to count, e.g. a paid draw synced the shown total.
				m_CoinTimer = 0;
				m_Game.SoundEffectStop(DEF_SOUND.getCoinInterface);
			}
        }
		else
		{
			// When idle, the label still tracks m_ShowCoin; this is how the total set by a paid
			// draw reaches the label.
			m_UICoin.text = m_ShowCoin.ToString();
		}
    }
     
    /// <summary>
    /// Out: ticks 1002–1010 move the panel right by 50 per tick, from x 100 to 500, then the screen
    /// hides and music returns to 1.0. In: ticks 2–10 move it from x 400 to 0, then the timer
    /// resets.
    /// </summary>
    void Update_PopMotion()
    {
		// out
        if (m_PopTimer > 1000)
        {
            m_PopTimer += 1;
            m_TempVec.Set(50 * (m_PopTimer-1000), 0.0f, 0.0f);
            if( m_PopTimer == 1010 )
            {
                m_PopTimer = 0;
                this.gameObject.SetActive (false);
				m_Game.VolumeBGM(1.0f);
            }
            m_UIPanel.transform.localPosition = m_TempVec;
        }
		// in
        else if (m_PopTimer > 0)
        {
            m_PopTimer += 1;
            m_TempVec.Set(500-50 * m_PopTimer, 0.0f, 0.0f);
			if( m_PopTimer == 10 )
			{
				m_PopTimer = 0;
			}
            m_UIPanel.transform.localPosition = m_TempVec;
        }
    }  
    
    /// <summary>
    /// Two phases chosen by m_BallTimer: above 100, ball 7 drops and bounces; from 1 to 100, balls
    /// 1–6 jiggle.
    /// </summary>
    void Update_BallMotion()
    {
		// 큰거 나오는 중...
		if(m_BallTimer > 100)
		{
			m_BallTimer++;
            // The position is read back each tick so offsets add up. Ticks 102–107 lower ball 7 by
            // 60 in all, 108–113 bounce it by +20, −20, +10, −10, +5 and −5, and 114–119 hold it
            // still.
            m_TempVec = m_UIBall_7.transform.localPosition;
			if(m_BallTimer == 102)
			{
				m_TempVec.y -= 10.0f;
			}
			else if(m_BallTimer == 103)
			{
				m_TempVec.y -= 10.0f;
			}
			else if(m_BallTimer == 104)
			{
				m_TempVec.y -= 10.0f;
			}
			else if(m_BallTimer == 105)
			{
				m_TempVec.y -= 10.0f;
			}
			else if(m_BallTimer == 106)
			{
				m_TempVec.y -= 10.0f;
			}
			else if(m_BallTimer == 107)
			{
				m_TempVec.y -= 10.0f;
			}
			else 			
			if(m_BallTimer == 108)
			{
				m_TempVec.y += 20.0f;
				m_Game.SoundEffectPlay(DEF_SOUND.getSound_Shop_Gatcha_ball);
			}
			else if(m_BallTimer == 109)
			{
				m_TempVec.y -= 20.0f;
			}
			else if(m_BallTimer == 110)
			{
				m_TempVec.y += 10.0f;
			}
			else if(m_BallTimer == 111)
			{
				m_TempVec.y -= 10.0f;
			}
			else if(m_BallTimer == 112)
			{
				m_TempVec.y += 5.0f;
			}
			else if(m_BallTimer == 113)
			{
				m_TempVec.y -= 5.0f;
			}
			else if(m_BallTimer == 120)
			{
				// At tick 120 the timer goes idle and ball 7 returns to rest. Random.Range(0,
				// 1000000) gives 0–999999, which is reduced mod 18000 to 0–17999 before
				// Datamager.GATCHA_PERCENT turns it into the index the result popup opens with.
				m_BallTimer = 0;

                m_TempVec.Set( 0, -47, 0 );
                int         index = Datamager.GATCHA_PERCENT(Random.Range(0, 1000000)%18000);
                m_UIResultPOP.Open(index);
			}
            m_UIBall_7.transform.localPosition = m_TempVec;
        }
        // 총총총 
		else if(m_BallTimer > 0)
		{
			int		motion;
			m_BallTimer++;
			// Each ball runs the same six offsets (−3, +6 and −3 in x; −4, +8 and −4 in y) in its
			// own order of motion. The balls therefore shake out of step, yet every six ticks each
			// one is back where it started.
			motion = m_BallTimer%6;
            m_TempVec = m_UIBall_1.transform.localPosition;
			if(motion == 0)
			{
				m_TempVec.x -= 3.0f;
			}
			else if(motion == 1)
			{
				m_TempVec.x += 6.0f;
			}
			else if(motion == 2)
			{
				m_TempVec.y -= 4.0f;
			}
			else if(motion == 3)
			{
				m_TempVec.y += 8.0f;
			}
			else if(motion == 4)
			{
				m_TempVec.x -= 3.0f;
			}
			else if(motion == 5)
			{
				m_TempVec.y -= 4.0f;
			}
            m_UIBall_1.transform.localPosition = m_TempVec;

            m_TempVec = m_UIBall_2.transform.localPosition;
			if(motion == 2)
			{
				m_TempVec.x -= 3.0f;
			}
			else if(motion == 4)
			{
				m_TempVec.x += 6.0f;
			}
			else if(motion == 5)
			{
				m_TempVec.y -= 4.0f;
			}
			else if(motion == 3)
			{
				m_TempVec.y += 8.0f;
			}
			else if(motion == 0)
			{
				m_TempVec.x -= 3.0f;
			}
			else if(motion == 1)
			{
				m_TempVec.y -= 4.0f;
			}
            m_UIBall_2.transform.localPosition = m_TempVec;

            m_TempVec = m_UIBall_3.transform.localPosition;
			if(motion == 4)
			{
				m_TempVec.x -= 3.0f;
			}
			else if(motion == 1)
			{
				m_TempVec.x += 6.0f;
			}
			else if(motion == 2)
			{
				m_TempVec.y -= 4.0f;
			}
			else if(motion == 0)
			{
				m_TempVec.y += 8.0f;
			}
			else if(motion == 3)
			{
				m_TempVec.x -= 3.0f;
			}
			else if(motion == 5)
			{
				m_TempVec.y -= 4.0f;
			}
            m_UIBall_3.transform.localPosition = m_TempVec;
            m_TempVec = m_UIBall_4.transform.localPosition;

			if(motion == 0)
			{
				m_TempVec.x -= 3.0f;
			}
			else if(motion == 5)
			{
				m_TempVec.x += 6.0f;
			}
			else if(motion == 3)
			{
				m_TempVec.y -= 4.0f;
			}
			else if(motion == 1)
			{
				m_TempVec.y += 8.0f;
			}
			else if(motion == 2)
			{
				m_TempVec.x -= 3.0f;
			}
			else if(motion == 4)
			{
				m_TempVec.y -= 4.0f;
			}
            m_UIBall_4.transform.localPosition = m_TempVec;

            m_TempVec = m_UIBall_5.transform.localPosition;

			if(motion == 1)
			{
				m_TempVec.x -= 3.0f;
			}
			else if(motion == 3)
			{
				m_TempVec.x += 6.0f;
			}
			else if(motion == 2)
			{
				m_TempVec.y -= 4.0f;
			}
			else if(motion == 4)
			{
				m_TempVec.y += 8.0f;
			}
			else if(motion == 0)
			{
				m_TempVec.x -= 3.0f;
			}
			else if(motion == 5)
			{
				m_TempVec.y -= 4.0f;
			}
            m_UIBall_5.transform.localPosition = m_TempVec;

            m_TempVec = m_UIBall_6.transform.localPosition;
			if(motion == 3)
			{
				m_TempVec.x -= 3.0f;
			}
			else if(motion == 4)
			{
				m_TempVec.x += 6.0f;
			}
			else if(motion == 5)
			{
				m_TempVec.y -= 4.0f;
			}
			else if(motion == 0)
			{
				m_TempVec.y += 8.0f;
			}
			else if(motion == 1)
			{
				m_TempVec.x -= 3.0f;
			}
			else if(motion == 2)
			{
				m_TempVec.y -= 4.0f;
			}
            m_UIBall_6.transform.localPosition = m_TempVec;
			
			// The first tick with motion 1 above 50 is 55, so this phase runs ticks 2–55: nine
			// full cycles, leaving balls 1–6 at their start. Setting 101 hands over to the ball 7
			// phase on the next tick.
			if(motion == 1 && m_BallTimer > 50)
			{
				m_BallTimer = 101;
			}
		}
    }

    void Update_ButtonMotion()
    {
		// Scale shrinks to 0.93 by tick 4, holds at tick 5, grows back to 1.0 by tick 8, and the
		// button's action runs at tick 12. Later ticks match no step, so the button rests at 1.0.
		if(m_ButtonTimer > 0)
		{
			m_ButtonTimer++;
			if(m_ButtonTimer == 2)
			{
				m_TempVec.Set(0.96f, 0.96f, 1.0f);
				m_TransButton.localScale = m_TempVec;
			}
			else if(m_ButtonTimer == 3)
			{
				m_TempVec.Set(0.94f, 0.94f, 1.0f);
				m_TransButton.localScale = m_TempVec;
			}
			else if(m_ButtonTimer == 4)
			{
				m_TempVec.Set(0.93f, 0.93f, 1.0f);
				m_TransButton.localScale = m_TempVec;
			}
			else if(m_ButtonTimer == 6)
			{
				m_TempVec.Set(0.94f, 0.94f, 1.0f);
				m_TransButton.localScale = m_TempVec;
			}
			else if(m_ButtonTimer == 7)
			{
				m_TempVec.Set(0.96f, 0.96f, 1.0f);
				m_TransButton.localScale = m_TempVec;
			}
			else if(m_ButtonTimer == 8)
			{
				m_TempVec.Set(1.00f, 1.00f, 1.0f);
				m_TransButton.localScale = m_TempVec;
			}
			else if(m_ButtonTimer == 12)
			{
				if(m_ButtonSort == BUTTON.CLOSE)
				{
					this.gameObject.SetActive (false);
					m_Game.VolumeBGM(1.0f);
				}
				else if(m_ButtonSort == BUTTON.START)
				{
					// Checked again at tick 12 because a draw may have started during the press,
					// for example through gUnityAD.
					if(m_BallTimer == 0)
					{
                        if (DEF.GetCoin() >= 100)
                        {
                            // Charges 100 coins (for example, 250 becomes 150) and syncs
                            // m_ShowCoin, so the label jumps to the new total instead of counting.
                            DEF.SetCoin(DEF.GetCoin() - 100);
                            m_BallTimer = 1;
                            m_TempVec.Set(0, -47, 0);
                            m_UIBall_7.transform.localPosition = m_TempVec;
                            m_ShowCoin = DEF.GetCoin();
                        }
                        else
                        {
                            // With too few coins, the IAP popup opens with an alert instead of a
                            // draw starting.
                            GameObject.Find("UI Root").transform.Find("pop_all_iap").GetComponent<pop_all_iap>().OnClick_Open_With_Alert();

                        }
					}
				}
				else if(m_ButtonSort == BUTTON.FREE)
				{
					if(m_BallTimer == 0)
					{
						// Cleared before the ad is shown so that a flag left over from earlier
						// cannot start a draw; only a set after this call does.
						gUnityAD = false;
						MyUnityAds.ShowUnityAds(MyUnityAds.FROM.GATCHA);
						
					}
				}
			}
		}
    }
    
    void Update_ButtonFreeMotion()
    {
		// During the cooldown the free button is grayed, its effect is hidden and the time label
		// shows the remaining time. A null string from GET_TIME_STRING ends the cooldown. The
		// early return skips the pulse and fade below.
		if(DEF.gFreeGatcha > 0L)
		{
			m_UIButton_Free.GrayScale(true);
			m_UIButton_Free.transform.Find("effect").gameObject.SetActive(false);
			m_UIFree.gameObject.SetActive(true);
			m_UIFree.text = DEF.GET_TIME_STRING(DEF.gFreeGatcha, 180, 2);
			m_UIButtonCount.gameObject.SetActive(DEF.GetCoin() >= 100);
			m_UIButtonCount.text = (DEF.GetCoin() / 100).ToString();
			if(null == DEF.GET_TIME_STRING(DEF.gFreeGatcha, 180, 2))
			{
				DEF.gFreeGatcha = 0L;
			}
			return;
		}
		else
		{
            m_UIButton_Free.GrayScale(false);
            m_UIButton_Free.transform.Find("effect").gameObject.SetActive(true);
            m_UIFree.gameObject.SetActive(false);
		}

        m_MotionTimer += 1;
        // The same count as coins / 100, so 250 coins gives 2; below 100 coins the label is
        // hidden.
        int button_count = (int)(DEF.GetCoin() * 0.01f );
        if( button_count < 1 )
        {
            m_UIButtonCount.gameObject.SetActive(false);
        }
        else
        {
            m_UIButtonCount.gameObject.SetActive(true);
            m_UIButtonCount.text = button_count.ToString();
                
            // Each pulse step lasts 4 ticks, giving scale 1.0, 1.05, 1.10, 1.05, 1.0 over a
            // 20-tick cycle.
            int motion = (m_MotionTimer / 4) % 5;
            if( motion == 0 || motion == 4 )
            {
                m_TempVec.Set(1.0f, 1.0f, 1.0f );
            }
            else if( motion == 1 || motion == 3 )
            {
                m_TempVec.Set(1.05f, 1.05f, 1.0f );
            }
            else if( motion == 2 )
            {
                m_TempVec.Set(1.10f, 1.10f, 1.0f );
            }
                
            m_UIButtonCount.transform.localScale = m_TempVec;
        }

        // Effect alpha steps down through 1.0, 0.8, 0.6, 0.4, 0.2 and 0.0, each held 8 ticks, then
        // jumps back to 1.0 every 48 ticks.
        m_UIButton_Free.transform.Find("effect").GetComponent<UISprite> ().alpha = 1.0f - (0.2f * ((m_MotionTimer / 8) % 6));
    }
}
