/*
 * Shows the end-of-run result popup: Open captures the run's score, the best score and the coin
 * total, saves a new best, and decides whether the level gauge animation runs or input is enabled
 * at once. Each Update frame then advances frame-counter animations: a scale bounce when the popup
 * opens, the gauge fill with its level-up sequence, a coin count-up and a blinking ad icon. Input
 * is gated by m_TouchOK, which only ReadyToGame sets, and most buttons also wait until the coin
 * count-up (m_CoinTimer) is idle. OK either shows the rating popup once or clears the game and
 * opens the intro screen.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class screen_result : MonoBehaviour {
	/// <summary>
	/// Reused scratch vector for the scale values written each frame, so no new Vector3 is built
	/// per step.
	/// </summary>
	private Vector3				m_TempVec;
	
	private UILabel 			m_UICoin					;
	private UISprite[] 			m_UIBestScore				;
	private UISprite[] 			m_UINowScore				;
	private UISprite			m_UIBest					;
	private UISprite			m_UINewRecord				; 
	private screen_get_coin		m_UIGetCoinPOP				;
	private effect_coin[]		m_UICoinEffect				;
	private pop_rate			m_POPRate					;

	/// <summary>
	/// Coin count-up frame counter: 0 means idle, any positive value means counting. While positive
	/// it blocks the gauge, the ad blink and most buttons.
	/// </summary>
	private int					m_CoinTimer					;
	private int					m_ShowCoin					;

	private bool				m_ShowEveryPlay				;

	/// <summary>
	/// Set to 1 by Open and then incremented once per frame. Frames 2 to 6 scale the popup, and
	/// every frame after that runs the steady-state branch of DrawFadeIn.
	/// </summary>
	private int					m_FadeInTimer            	;

	private int					m_ShowScore					;
	private int					m_ShowBestScore				;
	private int					m_ShowGab					;
	private int					m_ShowBestGab				;
	private int					m_ShowScoreFocus			;
	/// <summary>
	/// 0 means the run set no new best, and the gauge branch is skipped. Otherwise it counts frames
	/// and drives the new-record pulse.
	/// </summary>
	private int					m_ShowBestScoreFocus		;
	private StringBuilder		m_TempStr					= new StringBuilder();
	private int					m_RatePOPCount				;

	private bool				m_TouchOK					;

	private float				m_GradeGageShow				;
	/// <summary>
	/// Level-up sequence frame counter: 0 means idle. While it is positive, the gauge does not
	/// advance.
	/// </summary>
	private int					m_GradeTimer 				;
	
	private bool 				m_ShowUnityAD				;
	private int					m_UnityTimer				;
	
	private int					m_ResultCount				;
	
	private screen_game			m_Game						;
	private float				m_FadeInFrame				;
	private int 				m_FadeOutTimer				;
	private float				m_FrameOutFrame				;
	
	// Use this for initialization
	void Awake () {	
		// Requires "UI Root" to hold children named screen_game and screen_get_coin; a missing one
		// leaves Find returning null, and the chained GetComponent call then throws.
		m_Game = GameObject.Find("UI Root").transform.Find("screen_game").GetComponent<screen_game>();
		m_UIGetCoinPOP = GameObject.Find("UI Root").transform.Find("screen_get_coin").GetComponent<screen_get_coin>();
		
		m_UICoin 					= transform.Find("pop").Find("coin").GetComponent<UILabel>();
		
		// Seven digit sprites per score, looked up by name; UG.DrawNum receives the whole array.
		m_UIBestScore				= new UISprite[ 7 ];
		m_UIBestScore[0] 			= transform.Find("pop").Find("best").Find("num_1").GetComponent<UISprite>();
		m_UIBestScore[1] 			= transform.Find("pop").Find("best").Find("num_2").GetComponent<UISprite>();
		m_UIBestScore[2] 			= transform.Find("pop").Find("best").Find("num_3").GetComponent<UISprite>();
		m_UIBestScore[3] 			= transform.Find("pop").Find("best").Find("num_4").GetComponent<UISprite>();
		m_UIBestScore[4] 			= transform.Find("pop").Find("best").Find("num_5").GetComponent<UISprite>();
		m_UIBestScore[5] 			= transform.Find("pop").Find("best").Find("num_6").GetComponent<UISprite>();
		m_UIBestScore[6] 			= transform.Find("pop").Find("best").Find("num_7").GetComponent<UISprite>();
		
		m_UINowScore				= new UISprite[ 7 ];
		m_UINowScore[0] 			= transform.Find("pop").Find("now").Find("num_1").GetComponent<UISprite>();
		m_UINowScore[1] 			= transform.Find("pop").Find("now").Find("num_2").GetComponent<UISprite>();
		m_UINowScore[2] 			= transform.Find("pop").Find("now").Find("num_3").GetComponent<UISprite>();
		m_UINowScore[3] 			= transform.Find("pop").Find("now").Find("num_4").GetComponent<UISprite>();
		m_UINowScore[4] 			= transform.Find("pop").Find("now").Find("num_5").GetComponent<UISprite>();
		m_UINowScore[5] 			= transform.Find("pop").Find("now").Find("num_6").GetComponent<UISprite>();
		m_UINowScore[6] 			= transform.Find("pop").Find("now").Find("num_7").GetComponent<UISprite>();
		
		m_UIBest 					= transform.Find("pop").Find("best_title").GetComponent<UISprite>();
		m_UINewRecord 				= transform.Find("pop").Find("new_record").GetComponent<UISprite>();
		
		// Ten coin effects are cloned from one template under the same parent at unit scale. The
		// template is then hidden so that only the clones appear.
		m_UICoinEffect 				= new effect_coin[ 10 ];
		effect_coin coinTemplate 	= transform.Find("pop").Find("effect_coin").GetComponent<effect_coin>();
		for( int i=0; i<m_UICoinEffect.Length; i++ ) {
			m_UICoinEffect[ i ] = GameObject.Instantiate( coinTemplate, coinTemplate.transform.position, Quaternion.identity );
			m_UICoinEffect[ i ].transform.parent = coinTemplate.transform.parent;
			m_UICoinEffect[ i ].transform.localScale = new Vector3( 1, 1, 1 );
			m_UICoinEffect[ i ].Init();
		}
		coinTemplate.gameObject.SetActive( false );
		
		m_POPRate	= transform.Find("touch").Find("rate_pop").gameObject.GetComponent<pop_rate>();			
	}
		
	void Update () {
		DrawFadeIn();
		DrawFadeOut();
		DrawCoin();
		DrawUnityAD();
		
		
		// The draw steps above still run while a popup is open; only the back key is ignored, so
		// it cannot close the result behind the popup.
		if( m_UIGetCoinPOP.gameObject.activeSelf ) {
			return;
		}

		if( m_POPRate.gameObject.activeSelf ) {
			return;
		}
		
		if( DEF.gBACKKEY ) {
			OnClick_OK();
		}
	}
	
	public void Open(){
		gameObject.SetActive(true);
		m_Game.VolumeBGM(0.2f);
		
		transform.Find("pop").Find("fx_grade_color").gameObject.SetActive(false);
			
		// Starting at 1 arms DrawFadeIn; its first increment makes it 2, the first scale step.
		m_FadeInTimer = 1;
		
		m_ShowScore 				= DEF.GetScore();
		m_ShowBestScore 			= DEF.gBestScore;
		// Score gap is 5% of the score and best gap a tenth of the improvement, both raised to at
		// least 1. For example, score 300 and best 250 give 15 and 5.
		m_ShowGab 					= (int)(DEF.GetScore()*0.05f);
		m_ShowGab					= m_ShowGab == 0 ? 1:m_ShowGab;
		m_ShowBestGab 				= (DEF.GetScore( ) - DEF.gBestScore)/10;
		m_ShowBestGab				= m_ShowBestGab == 0 ? 1:m_ShowBestGab;
		m_ShowScoreFocus			= 0;
		m_ShowBestScoreFocus		= 0;
				
				
		m_CoinTimer = 0;
		m_ShowCoin = DEF.GetCoin();
		m_UICoin.text = m_ShowCoin.ToString();
		
		m_UINewRecord.gameObject.SetActive( false );
		
		// Must run before the best score is overwritten below, otherwise the comparison would
		// never see a new best.
		if( DEF.GetScore() > DEF.gBestScore ) {
			m_ShowEveryPlay = true;
							
			MyGameCenter.GetInstance().ReportScore( DEF.GetScore() );
			
			// Arms the rating popup at most once per instance, and only when no rating state is
			// stored, the score is over 150 and more than 10 games have been played. gRATE 100
			// makes the next OK show the popup.
			if( DEF.gRATE == 0 && m_RatePOPCount < 1  && DEF.GetScore() > 150 && DEF.gPlay_Count > 10) {
				m_RatePOPCount++;
				DEF.gRATE = 100;
			}
		}
		else {
			m_ShowEveryPlay = false;
		}
		
		// A score of 0 enables input at once; any other score disables it until the gauge logic or
		// the branch below calls ReadyToGame.
		if( DEF.GetScore() == 0  ) {
			ReadyToGame();
		}
		else {
			m_TouchOK = false;
		}
		
		
		m_GradeTimer 			= 0;
		// The gauge starts from GET_GRADE_GAGE(true) and DrawFadeIn moves it toward
		// GET_GRADE_GAGE(false).
		m_GradeGageShow 		= Datamager.GET_GRADE_GAGE(true);
		
		transform.Find("pop").Find("gage").GetComponent<UISprite>().fillAmount = m_GradeGageShow;	
		transform.Find("pop").Find("gage").Find("grade_back").GetComponent<UISprite>().spriteName 	= Datamager.GET_GRADE_BACK_IMAGE_NAME();
		transform.Find("pop").Find("gage").Find("grade").GetComponent<UISprite>().spriteName 		= Datamager.GET_GRADE_IMAGE_NAME();
		
		
		m_UIGetCoinPOP.gameObject.SetActive( false );
		
		transform.Find("touch").Find("rate_pop").gameObject.SetActive( false );
		transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().spriteName	= "result_ad";
		transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().GrayScale(true);
		transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().color 	= UG.COLOR(100f,100f,100f);
		transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().alpha 	= 0.4f;
		
		MyAdmob.GetInstance().ShowBanner();
		
		DEF.ADSTART( false );
		
		
		// A new best turns on the gauge branch in DrawFadeIn and saves the score. m_ShowBestScore
		// still holds the old best captured above, so the display counts up from it. Without a new
		// best, input is enabled now.
		if( DEF.GetScore() > DEF.gBestScore ) {
			m_ShowBestScoreFocus = 1;
			
			DEF.gBestScore = DEF.GetScore();
			DEF.SAVE();
			m_Game.SoundEffectPlay( DEF_SOUND.getSound_Grade_Gage );
		}
		else {
			ReadyToGame();
		}
		
		// Digits are drawn right away so they are visible during the first bounce frames.
		UG.DrawNum( m_UINowScore, m_ShowScore, "big_num_" );
		UG.DrawNum( m_UIBestScore, m_ShowBestScore, "small_num_" );
		
		m_Game.SoundEffectPlay( DEF_SOUND.getSound_Result_Open );
	}
	
		
	/// <summary>
	/// Frames 2 to 6 scale the popup 1, 1.05, 1.1, 1.05, 1. From frame 7 on, the else branch runs
	/// every frame while the popup is open.
	/// </summary>
	void DrawFadeIn() {
		if( m_FadeInTimer > 0 ) {
			m_FadeInTimer++;
			if( m_FadeInTimer == 2 ) {
				m_TempVec.Set( 1f, 1f, 1f );
				gameObject.transform.localScale = m_TempVec;
			}
			else if( m_FadeInTimer == 3 ) {
				m_TempVec.Set( 1.05f, 1.05f, 1f );
				gameObject.transform.localScale = m_TempVec;
			}
			else if( m_FadeInTimer == 4 ) {
				m_TempVec.Set( 1.1f, 1.1f, 1f );
				gameObject.transform.localScale = m_TempVec;
			}
			else if( m_FadeInTimer == 5 ) {
				m_TempVec.Set( 1.05f, 1.05f, 1f );
				gameObject.transform.localScale = m_TempVec;
			}
			else if( m_FadeInTimer == 6 ) {
				m_TempVec.Set( 1f, 1f, 1f );
				gameObject.transform.localScale = m_TempVec;
			}
			else {
				UG.DrawNum( m_UINowScore, m_ShowScore, "big_num_" );
				UG.DrawNum( m_UIBestScore, m_ShowBestScore, "small_num_" );
				
				// If the coin popup is up, the coin count-up starts and the ad offer is withdrawn
				// and greyed out.
				if( m_UIGetCoinPOP.gameObject.activeSelf ){
					m_CoinTimer = 1;
					m_ShowUnityAD = false;
					transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().GrayScale(true);
					transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().color 	= UG.COLOR(100f,100f,100f);
					transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().alpha 	= 0.4f;
				}
				
				if( m_ShowBestScoreFocus == 0 ) {
					
				}
				else {
					m_ShowBestScoreFocus++;
					
					// The gauge steps only when neither the level-up sequence nor the coin
					// count-up is running.
					if ( m_GradeTimer == 0 && m_CoinTimer == 0) {
						if( m_GradeGageShow < Datamager.GET_GRADE_GAGE(false) ) {
							// Each step adds 2% of the gap between the two level scores to the
							// shown best, at least 1. Level scores of 1000 and 500 give 10 per
							// step, and the gauge rises 0.02, so a full bar takes about 50 steps.
							int differScore = (int)((Datamager.GET_LEVEL_SCORE(true) - Datamager.GET_LEVEL_SCORE(false))*0.02f);
							differScore = differScore == 0 ? 1:differScore;
							m_GradeGageShow += 0.02f;
							m_ShowBestScore += differScore;
							
							// Clamped so the gauge never passes its target; this makes the exact
							// equality check below reachable.
							m_GradeGageShow = m_GradeGageShow > Datamager.GET_GRADE_GAGE(false) ? Datamager.GET_GRADE_GAGE(false):m_GradeGageShow;
							// A full bar levels up: the gauge resets to 0, the shown best jumps to
							// a level score, and the level-up sequence and the 100-coin popup
							// start.
							if( m_GradeGageShow >= 1f ) {
								m_Game.SoundEffectStop( DEF_SOUND.getSound_Grade_Gage );
								DEF.SetLevel( DEF.GetLevel() + 1 );
								m_GradeGageShow = 0;
								m_ShowBestScore = Datamager.GET_LEVEL_SCORE(false);
								
								m_GradeTimer = 1;
								m_Game.SoundEffectPlay( DEF_SOUND.getSound_GradeUP );
								
								MyParse.RANK_UP();
								MyIgaw.ADBRIX_FIRST("LevelUP : "+DEF.GetLevel() );
								MyIgaw.PushGroupDataUpLoad("Level", DEF.GetLevel());
								
								m_UIGetCoinPOP.Open(100);
								
								if( DEF.gRATE == 0 && DEF.GetLevel() > 1 && DEF.gPlay_Count > 10) {
									DEF.gRATE = 100;
								}
								
								DEF.SAVE();
								
								// Reports one progress entry per new level from 1 to 8; higher
								// levels report nothing.
								if( DEF.GetLevel() == 1 ) {
									MyGameCenter.GetInstance().ReportProgress("mission_3_dighero",100);
								}
								else if( DEF.GetLevel() == 2 ) {
									MyGameCenter.GetInstance().ReportProgress("mission_4_dighero",100);
								}
								else if( DEF.GetLevel() == 3 ) {
									MyGameCenter.GetInstance().ReportProgress("mission_5_dighero",100);
								}
								else if( DEF.GetLevel() == 4 ) {
									MyGameCenter.GetInstance().ReportProgress("mission_6_dighero",100);
								}
								else if( DEF.GetLevel() == 5 ) {
									MyGameCenter.GetInstance().ReportProgress("mission_7_dighero",100);
								}
								else if( DEF.GetLevel() == 6 ) {
									MyGameCenter.GetInstance().ReportProgress("mission_8_dighero",100);
								}
								else if( DEF.GetLevel() == 7 ) {
									MyGameCenter.GetInstance().ReportProgress("mission_9_dighero",100);
								}
								else if( DEF.GetLevel() == 8 ) {
									MyGameCenter.GetInstance().ReportProgress("mission_10_dighero",100);
								}
								
							}
							
							// Once the gauge sits exactly on its target, input is enabled and the
							// gauge sound stops.
							if( m_GradeGageShow == Datamager.GET_GRADE_GAGE(false)) {
								ReadyToGame();
								m_Game.SoundEffectStopAll();
							}
						}
						else {
							// Gauge done: the shown best snaps to the real score and the
							// new-record badge pulses.
							m_ShowBestScore = DEF.GetScore();
							m_Game.SoundEffectStopAll();
							m_UINewRecord.gameObject.SetActive( true );
							
							// 20-frame cycle: frames 0 to 9 scale 1.00 to 1.09, and frames 10 to
							// 19 scale 1.10 down to 1.01. For example, focus 13 gives 1.07.
							int focus = m_ShowBestScoreFocus%20;
							if( focus < 10 ) {
								m_TempVec.Set(1+ 0.01f*focus, 1+ 0.01f*focus, 1f );
							}
							else {
								m_TempVec.Set(1.1f - 0.01f*(focus-10), 1.1f - 0.01f*(focus-10), 1f );
							}
							m_UINewRecord.transform.localScale	= m_TempVec;
						}					
					}
					
					if( m_GradeTimer > 0 ) {
						m_GradeTimer++;
						
						// Frame 3 swaps the gauge art, emits particles and starts the coin
						// count-up. Frames 4 to 6 bounce the gauge 1.12, 1.04, 1. Frame 50 ends
						// the sequence and hides the up marker.
						if( m_GradeTimer == 3 ) {
							transform.Find("pop").Find("gage").Find("grade_back").GetComponent<UISprite>().spriteName 	= "new_grade_effect";
							transform.Find("pop").Find("gage").Find("grade").gameObject.SetActive( false );
							transform.Find("pop").Find("fx_grade").Find("Explosion 25").GetComponent<ParticleEmitter>().Emit( );
							transform.Find("pop").Find("fx_grade").Find("spark 08s").GetComponent<ParticleEmitter>().Emit( );
							transform.Find("pop").Find("fx_grade_color").gameObject.SetActive( true );
							
							m_CoinTimer = 1;
						}
						else if( m_GradeTimer == 4 ) {
							transform.Find("pop").Find("gage").Find("up").gameObject.SetActive( true );
							
							transform.Find("pop").Find("gage").Find("grade").gameObject.SetActive( true );
							transform.Find("pop").Find("gage").Find("grade_back").GetComponent<UISprite>().spriteName 	= Datamager.GET_GRADE_BACK_IMAGE_NAME();
							transform.Find("pop").Find("gage").Find("grade").GetComponent<UISprite>().spriteName 		= Datamager.GET_GRADE_IMAGE_NAME();
							m_TempVec.Set(1.12f, 1.12f, 1f );
							transform.Find("pop").Find("gage").transform.localScale					= m_TempVec;
						}
						else if( m_GradeTimer == 5 ) {
							m_TempVec.Set(1.04f, 1.04f, 1f );
							transform.Find("pop").Find("gage").transform.localScale					= m_TempVec;
						}
						else if( m_GradeTimer == 6 ) {
							m_TempVec.Set(1f, 1f, 1f );
							transform.Find("pop").Find("gage").transform.localScale					= m_TempVec;
						}
						else if( m_GradeTimer == 50 ) {
							m_GradeTimer = 0;
							transform.Find("pop").Find("gage").Find("up").gameObject.SetActive( false );
						}
					}
				}
				
				// Written every frame so the bar tracks the animated value, including the reset to
				// 0 on level-up.
				transform.Find("pop").Find("gage").GetComponent<UISprite>().fillAmount = m_GradeGageShow;	
				
			}
		}
	}
	
	/// <summary>
	/// Runs only while m_FadeOutTimer is positive. Frames 2 to 5 bounce the scale, and the next
	/// frame hides the popup, opens the intro and re-enables ads.
	/// </summary>
	void DrawFadeOut() {
		if( m_FadeOutTimer > 0 ) {
			m_FadeOutTimer++;
		
			if( m_FadeOutTimer == 2 ) {
				transform.localScale = new	Vector3(1.05f,1.05f,1f);
			}
			else if( m_FadeOutTimer == 3 ) {
				transform.localScale = new	Vector3(1.1f,1.1f,1f);
			} 
			else if( m_FadeOutTimer == 4 ) {
				transform.localScale = new	Vector3(1.05f,1.05f,1f);
			} 
			else if( m_FadeOutTimer == 5 ) {
				transform.localScale = new	Vector3(1f,1f,1f);
			}
			else {
				m_FadeOutTimer = 0;
				gameObject.SetActive(false);
				GameObject.Find("UI Root").transform.Find("screen_intro").gameObject.SetActive(true);
				DEF.ADSTART( true );
			}
		}
	}
	
	void DrawCoin() {
		if( m_CoinTimer > 0 ) {
			m_CoinTimer++;
			
			// The count-up sound starts on the third frame, not at once.
			if( m_CoinTimer == 3 ) {
				m_Game.SoundEffectPlay( DEF_SOUND.getCoinInterface );
			}
			
			// Counts up 2 coins per frame and snaps to the real total, so an odd difference never
			// overshoots. A shown count already at or above the total ends the count at once.
			if( m_ShowCoin < DEF.GetCoin() ) {
				m_ShowCoin += 2;
				
				// On finishing, all sounds stop, and the gauge sound restarts if the gauge is
				// still short of its target and will resume.
				if( m_ShowCoin >= DEF.GetCoin() ) {
					m_ShowCoin = DEF.GetCoin();
					m_CoinTimer = 0;
					m_Game.SoundEffectStop( DEF_SOUND.getCoinInterface );
					
					m_Game.SoundEffectStopAll();
					if( m_GradeGageShow < Datamager.GET_GRADE_GAGE(false) ) {
						m_Game.SoundEffectPlay( DEF_SOUND.getSound_Grade_Gage );
					}
				}
				
				m_UICoin.text = m_ShowCoin.ToString();
			}
			else {
				m_CoinTimer = 0;
				m_Game.SoundEffectStop( DEF_SOUND.getCoinInterface );
			}
		}
		else {
			// When idle, the label mirrors the shown count each frame.
			m_UICoin.text = m_ShowCoin.ToString();
		}
	}
	
	/// <summary>
	/// Uses the first effect slot whose Setting returns true; if none accepts, no effect is
	/// spawned.
	/// </summary>
	void MakeCoinEffect() {
		for( int i=0; i<m_UICoinEffect.Length; i++ ) {
			if( m_UICoinEffect[ i ].Setting(effect_coin.FROM.Result, m_TempVec ) ) {
				break;
			}
		}
	}
	
	/// <summary>
	/// Blinks the ad icon on a 30-frame cycle, 15 frames per sprite, only while input is enabled,
	/// an ad is offered and no coin count is running.
	/// </summary>
	void DrawUnityAD () {
		if( m_TouchOK && m_ShowUnityAD && m_CoinTimer == 0 ) {
			m_UnityTimer++;
			
			int timerTemp = m_UnityTimer%30;
			
			if( timerTemp < 15 ) {
				transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().spriteName = "result_ad";
			}
			else {
				transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().spriteName = "result_ad_1";
			}
		}
	}
	
	/// <summary>
	/// The only place that enables input. It also decides the ad offer and sets the icon to full
	/// colour or greyed out to match.
	/// </summary>
	void ReadyToGame() {
		m_TouchOK = true;
		
		// An ad is offered when the play count ends in 4, for example 14 or 24.
		if( DEF.gPlay_Count%10 == 4 ) {
			m_ShowUnityAD = true;
		}
		
		if( m_ShowUnityAD ) {
			m_UnityTimer = 0;
			
			
			transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().GrayScale(false);
			transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().color 	= UG.COLOR(255f,255f,255f);
			transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().alpha 	= 1f;
		}
		else {
			transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().GrayScale(true);
			transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().color 	= UG.COLOR(100f,100f,100f);
			transform.Find("pop").Find("unityad_icon").GetComponent<UISprite>().alpha 	= 0.4f;
		}
	}
	
	/// <summary>
	/// Enables input after the given number of seconds.
	/// </summary>
	IEnumerator ShowEveryPlay( float duration ) {
		yield return new WaitForSeconds( duration );
		ReadyToGame();
	} 
	
	public void OnClick_OK() {
		// Cleared first so a held back-key flag does not call this again on every frame.
		DEF.gBACKKEY = false;
		
		if( m_TouchOK && m_CoinTimer == 0) {
			transform.Find("pop").Find("fx_grade_color").gameObject.SetActive( false );
			
			// The rating popup takes priority over leaving. Resetting gRATE to 0 means the next OK
			// leaves the screen.
			if( DEF.gRATE == 100 ) {
				m_POPRate.gameObject.SetActive( true );
				DEF.gRATE = 0;
			}
			else {
				m_Game.GameScreenClear();
				
				// Restores the music volume that Open lowered to 0.2.
				m_Game.VolumeBGM(1f);
				MyUnityAds.gADFresh = 0;
				gameObject.SetActive( false );
				GameObject.Find("UI Root").transform.Find("screen_intro").GetComponent<screen_intro>().Open();
			}
		}
	}
	public void OnClick_Share() {
		if( m_TouchOK && m_CoinTimer == 0) {
			MyAllPlugin.GetInstance().Share();
			MyParse.CLICK_SHARE_RESULT();
		}
	}
	public void OnClick_Upgrade() {
		if( m_TouchOK && m_CoinTimer == 0) {
			GameObject.Find("UI Root").transform.Find("screen_upgrade").GetComponent<screen_upgrade>().OnClick_Open();
		}
	}
	
	public void OnClick_UnityAD()
	{
		// Not gated on the coin count-up, unlike the other buttons. Clearing the flag allows one
		// ad per offer.
		if( m_TouchOK && m_ShowUnityAD ) {
			m_ShowUnityAD = false;
			MyUnityAds.ShowUnityAds( MyUnityAds.FROM.RESULT );
			MyParse.SHOW_UNITY_AD( "result" );
		} 
	}
	public void OnClick_RatePOP_OK() {
		// A stored -1 matches neither the 0 that arms the rating popup in Open and DrawFadeIn nor
		// the 100 that OK checks, so the popup does not appear again.
		DEF.gRATE = -1;
		DEF.SAVE();
		
		MyAllPlugin.GetInstance().Rate();
		MyParse.CLICK_POP_RATE();
	}
}
