using UnityEngine;

/// <summary>
/// The round itself, driven frame by frame from Update: the hero runs between the outer columns and
/// turns on a tap, lasers fire down the eight columns, and coins appear on the hero's row. Every
/// timer is a frame counter, and zero means idle. It also owns the sounds and reads the back key
/// for every screen.
/// </summary>
public class screen_game : MonoBehaviour {
	// The DR-X hero's extra life, 1 at the start of a round with that hero.
	public static int				gLifeCount;
	// Set while the application is paused; the round stands still.
	public static bool				gGamePause;
	
	private Vector3					m_TempVec;
	
	private Transform				m_UIGame;
	private UISprite				m_UIHero;
	private UILabel					m_UIScore;
	private UILabel					m_UICoin;
	private GameObject				m_UIRetry;
	
	private effect_game_abstacle[]	m_Abstacle;
	private bool[]					m_AbstacleAction;
	private effect_game_coin[]		m_Coin;
	private effect_coin[]			m_CoinEffect;
	
	private MySound					m_BGM;
	private MySound[]				m_Effect;
	private int						m_EffectIndex;
	
	private bool					m_Play;
	private bool					m_GameOver;
	private bool					m_Retry;
	private int						m_OverTimer;
	private int						m_ReadyTimer;
	private int						m_AbstacleTimer;
	private int						m_CoinTimer;
	private int						m_TurnTimer;
	private int						m_FrameTimer;
	private int						m_Direct;
	
	void Awake () {
		DEF.INIT();
		DEF_SOUND.LoadSound();
		MyIAP.GetInstance().InAppInit();
		
		m_BGM 		= transform.Find("bgm").GetComponent<MySound>();
		m_Effect 	= new MySound[ 4 ];
		for( int i=0; i<m_Effect.Length; i++ ) {
			m_Effect[ i ] = transform.Find("effect_" + i).GetComponent<MySound>();
		}
		
		// The hero, the lasers and the coins share one parent, since their checks compare local
		// positions.
		m_UIGame 	= transform.Find("game");
		m_UIHero 	= m_UIGame.Find("hero").GetComponent<UISprite>();
		m_UIScore 	= m_UIGame.Find("score").GetComponent<UILabel>();
		m_UICoin 	= m_UIGame.Find("coin").GetComponent<UILabel>();
		m_UIRetry 	= m_UIGame.Find("retry").gameObject;
		
		// The laser column reaches down past the hero's row: 440 high at y -38 ends at y -258.
		effect_game_abstacle abstacleTemplate = m_UIGame.Find("abstacle").GetComponent<effect_game_abstacle>();
		abstacleTemplate.GetComponent<UISprite>().width 	= 24;
		abstacleTemplate.GetComponent<UISprite>().height 	= 440;
		m_Abstacle 			= MakePool( abstacleTemplate, 8 );
		m_AbstacleAction 	= new bool[ 8 ];
		m_Coin 				= MakePool( m_UIGame.Find("game_coin").GetComponent<effect_game_coin>(), 10 );
		m_CoinEffect 		= MakePool( m_UIGame.Find("effect_coin").GetComponent<effect_coin>(), 10 );
		InitPool();
		
		m_TempVec.Set( 0, -255, 0 );
		m_UIHero.transform.localPosition = m_TempVec;
		
		m_UIRetry.SetActive( false );
		m_UIGame.gameObject.SetActive( false );
	}
	
	void OnApplicationPause( bool pauseStatus ) {
		gGamePause = pauseStatus;
	}
	
	void Update () {
		// The Android back key; every screen reads this flag.
		if( Input.GetKeyDown( KeyCode.Escape ) ) {
			DEF.gBACKKEY = true;
		}
		
		if( m_Play == false || gGamePause ) {
			return;
		}
		
		if( m_GameOver ) {
			DrawGameOver();
		}
		else {
			UpdateHero();
			UpdateAbstacle();
			if( m_GameOver == false ) {
				UpdateCoin();
			}
		}
		
		m_UIScore.text = DEF.GetScore().ToString();
		m_UICoin.text = DEF.GetCoin().ToString();
	}
	
	public void GameStart() {
		gameObject.SetActive( true );
		m_UIGame.gameObject.SetActive( true );
		
		DEF.SetScore( 0 );
		gLifeCount = ( DEF.GetHeroIndex() == DEF.HERO_SKILL_ROBOT ) ? 1 : 0;
		
		m_Play 			= true;
		m_GameOver 		= false;
		m_Retry 		= false;
		m_OverTimer 	= 0;
		m_TurnTimer 	= 0;
		m_Direct 		= 1;
		m_CoinTimer 	= 0;
		
		m_TempVec.Set( 0, -255, 0 );
		m_UIHero.transform.localPosition = m_TempVec;
		m_UIRetry.SetActive( false );
		
		InitPool();
		DrawHero();
		
		MyParse.PLAY();
		MyAdmob.GetInstance().HideBanner();
		
		m_ReadyTimer 	= 60;
		m_AbstacleTimer = 0;
		SoundEffectPlay( DEF_SOUND.getCountDown );
	}
	
	public void GameScreenClear() {
		m_Play = false;
		InitPool();
		m_UIRetry.SetActive( false );
		m_UIGame.gameObject.SetActive( false );
	}
	
	/// <summary>
	/// The shop's selection is shown and saved here, nowhere else.
	/// </summary>
	public void CharactorChange() {
		m_FrameTimer = 0;
		DrawHero();
		DEF.SAVE();
	}
	
	public void StartRetry() {
		// The round that just ended goes on with its score, after a new ready time.
		if( m_Play == false || m_GameOver == false ) {
			return;
		}
		m_GameOver 	= false;
		m_OverTimer = 0;
		m_UIRetry.SetActive( false );
		
		InitAbstacle();
		m_ReadyTimer 	= 60;
		m_AbstacleTimer = 0;
		SoundEffectPlay( DEF_SOUND.getCountDown );
	}
	
	public void OnClick_Turn() {
		// A tap is taken only while the hero runs straight.
		if( m_Play == false || m_GameOver || m_TurnTimer > 0 ) {
			return;
		}
		m_TurnTimer = 1;
		SoundEffectPlay( DEF_SOUND.getHeroMove );
	}
	
	public void OnClick_Retry() {
		// Once a round, during the wait before the result screen.
		if( m_GameOver == false || m_Retry ) {
			return;
		}
		m_Retry = true;
		m_UIRetry.SetActive( false );
		
		MyUnityAds.ShowUnityAds( MyUnityAds.FROM.RETRY );
		MyParse.SHOW_UNITY_AD( "Retry" );
	}
	
	T[] MakePool<T>( T nTemplate, int nCount ) where T : Component {
		T[] pool = new T[ nCount ];
		for( int i=0; i<pool.Length; i++ ) {
			pool[ i ] = Instantiate( nTemplate, nTemplate.transform.position, Quaternion.identity );
			pool[ i ].transform.parent = nTemplate.transform.parent;
			pool[ i ].transform.localScale = new Vector3( 1, 1, 1 );
		}
		nTemplate.gameObject.SetActive( false );
		return pool;
	}
	
	void InitAbstacle() {
		for( int i=0; i<m_Abstacle.Length; i++ ) {
			m_Abstacle[ i ].Init( i );
			m_AbstacleAction[ i ] = false;
		}
	}
	
	void InitPool() {
		InitAbstacle();
		for( int i=0; i<m_Coin.Length; i++ ) {
			m_Coin[ i ].Init();
		}
		for( int i=0; i<m_CoinEffect.Length; i++ ) {
			m_CoinEffect[ i ].Init();
		}
	}
	
	void UpdateHero() {
		// A turn takes the speed from forward through zero to backward over twice the turn time,
		// then the direction flips.
		float fMove = Datamager.PLAYER_MOVE();
		if( m_TurnTimer > 0 ) {
			fMove = Datamager.PLAYER_TURN_MOVE( m_TurnTimer );
			m_TurnTimer++;
			if( m_TurnTimer > Datamager.PLAYER_TURN_TIME()*2 ) {
				m_TurnTimer = 0;
				m_Direct = -m_Direct;
			}
		}
		m_UIHero.transform.Translate( fMove*m_Direct, 0, 0 );
		
		// Past the outer columns the hero turns back.
		float x = m_UIHero.transform.localPosition.x;
		if( m_TurnTimer == 0 && ( ( x < -144 && m_Direct < 0 ) || ( x > 143 && m_Direct > 0 ) ) ) {
			m_TurnTimer = 1;
		}
		
		DrawHero();
	}
	
	void DrawHero() {
		int hero = DEF.GetHeroIndex();
		
		// One move frame every 3 frames, cycling from 1 to the hero's frame count.
		m_FrameTimer++;
		int frame = ( m_FrameTimer/3 ) % Datamager.PLAYER_MOVE_FRAME_MAX( hero ) + 1;
		m_UIHero.spriteName = Datamager.GET_MOVE_FRAME( frame );
		m_UIHero.width 		= Datamager.PLAYER_MOVE_WIDTH( hero );
		m_UIHero.height 	= Datamager.PLAYER_MOVE_HEIGHT( hero );
		
		m_TempVec.Set( ( m_Direct < 0 ) ? -1 : 1, 1, 1 );
		m_UIHero.transform.localScale = m_TempVec;
	}
	
	void UpdateAbstacle() {
		// After the ready time an idle column starts at an interval that shortens as the score
		// grows, down to 20 frames.
		if( m_ReadyTimer > 0 ) {
			m_ReadyTimer--;
		}
		else {
			m_AbstacleTimer++;
			int interval = 70 - DEF.GetScore()/2;
			interval = ( interval < 20 ) ? 20 : interval;
			
			if( m_AbstacleTimer >= interval ) {
				m_AbstacleTimer = 0;
				
				int idle = 0;
				for( int i=0; i<m_Abstacle.Length; i++ ) {
					if( m_Abstacle[ i ].CheckAction() == false ) idle++;
				}
				int pick = Random.Range( 0, idle );
				for( int i=0; i<m_Abstacle.Length && idle > 0; i++ ) {
					if( m_Abstacle[ i ].CheckAction() ) continue;
					if( pick == 0 ) {
						m_Abstacle[ i ].StartAction();
						SoundEffectPlay( DEF_SOUND.getSiren );
						break;
					}
					pick--;
				}
			}
		}
		
		for( int i=0; i<m_Abstacle.Length; i++ ) {
			bool bAction = m_Abstacle[ i ].CheckAction();
			
			// A laser that has ended its firing while the hero lives scores 1 + the score level.
			if( m_AbstacleAction[ i ] && bAction == false ) {
				DEF.SetScore( DEF.GetScore() + 1 + DEF.GetScoreLevel() );
			}
			m_AbstacleAction[ i ] = bAction;
			
			if( bAction && m_Abstacle[ i ].CheckCrush( m_UIHero, DEF.GetHeroIndex() == DEF.HERO_SKILL_NINJA, false ) ) {
				if( gLifeCount > 0 ) {
					// The DR-X hero loses its extra life and goes on.
					gLifeCount--;
				}
				else {
					GameOver();
					return;
				}
			}
		}
	}
	
	void UpdateCoin() {
		// A coin is made at an interval that shortens with the coin level; super coins come more
		// often with the super level.
		m_CoinTimer++;
		if( m_CoinTimer >= 100 - 6*DEF.GetCoinLevel() ) {
			m_CoinTimer = 0;
			
			for( int i=0; i<m_Coin.Length; i++ ) {
				if( m_Coin[ i ].Create == false ) {
					bool bSuper = Random.Range( 0, 100 ) < 10 + 4*DEF.GetSuperLevel();
					m_Coin[ i ].Make( bSuper, Random.Range( 0, m_Abstacle.Length ), m_UIHero.transform.localPosition.x );
					break;
				}
			}
		}
		
		Vector3 heroPos = m_UIHero.transform.localPosition;
		for( int i=0; i<m_Coin.Length; i++ ) {
			if( m_Coin[ i ].Create == false ) {
				continue;
			}
			
			if( DEF.GetHeroIndex() == DEF.HERO_SKILL_GET_COIN ) {
				m_Coin[ i ].MoveToHero( heroPos );
			}
			
			if( m_Coin[ i ].CheckCrush( heroPos, m_UIHero.width ) ) {
				SoundEffectPlay( DEF_SOUND.getCoin );
				
				// A free coin flies to the coin counter.
				for( int j=0; j<m_CoinEffect.Length; j++ ) {
					if( m_CoinEffect[ j ].Setting( effect_coin.FROM.Game, m_Coin[ i ].transform.localPosition ) ) {
						break;
					}
				}
			}
			
			// A firing laser wipes the coins in its column.
			for( int j=0; j<m_Abstacle.Length; j++ ) {
				if( m_Abstacle[ j ].CheckAction() && m_Abstacle[ j ].CheckCrush( m_Coin[ i ].GetComponent<UISprite>(), false, true ) ) {
					m_Coin[ i ].StartCrush();
				}
			}
		}
	}
	
	void GameOver() {
		m_GameOver 	= true;
		m_OverTimer = 1;
		
		for( int i=0; i<m_Abstacle.Length; i++ ) {
			m_Abstacle[ i ].SetGameOver();
		}
		SoundEffectPlay( DEF_SOUND.getGameover );
		DEF.SAVE();
		
		// The rewarded retry is offered once a round.
		m_UIRetry.SetActive( m_Retry == false );
	}
	
	void DrawGameOver() {
		// About a second for the retry, then the result screen.
		m_OverTimer++;
		if( m_OverTimer == 60 ) {
			m_Play = false;
			m_UIRetry.SetActive( false );
			GameObject.Find("UI Root").transform.Find("screen_result").GetComponent<screen_result>().Open();
		}
	}
	
	public void PlayBGM() {
		if( DEF.gSound_ON == 1 ) {
			m_BGM.Play( DEF_SOUND.getSound_PlayBG() );
		}
		else {
			// MySound.Stop does nothing while sound is off, so the source is stopped directly.
			m_BGM.GetComponent<AudioSource>().Stop();
		}
	}
	
	public void VolumeBGM( float nVolume ) {
		m_BGM.SetVolume( nVolume );
	}
	
	public void SoundEffectPlay( AudioClip nClip ) {
		// The effect channels are used in turn.
		m_Effect[ m_EffectIndex ].Play( nClip );
		m_EffectIndex = ( m_EffectIndex + 1 ) % m_Effect.Length;
	}
	
	public void SoundEffectStop( AudioClip nClip ) {
		for( int i=0; i<m_Effect.Length; i++ ) {
			if( m_Effect[ i ].GetClip() == nClip ) {
				m_Effect[ i ].Stop();
			}
		}
	}
	
	public void SoundEffectStopAll() {
		for( int i=0; i<m_Effect.Length; i++ ) {
			m_Effect[ i ].Stop();
		}
	}
}
