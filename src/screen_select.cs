/*
 * Runs a hero-select carousel. Init clones a template card and a scroll dot for each of
 * DEF.HERO_MAX heroes, and Update then draws the row, the button press animation and the coin
 * count. The left and right buttons only set a move state, which DrawHeroList advances in steps
 * about every 0.03 seconds. DrawButton plays a short scale animation and only then carries out the
 * OK action: start the game, select the hero, or open the buy or hint pop-up. DEF supplies open
 * percentages, the selected index and coins, and Datamager supplies sprite frames, sizes and
 * names. m_Hero and m_Scroll stay null until Init runs.
 */
using UnityEngine;
using System.Collections;

public class screen_select : MonoBehaviour {
	/// <summary>
	/// LEFT and RIGHT move one card; LEFT_END and RIGHT_END wrap across the whole row; STOP is
	/// idle, and clicks are accepted only in STOP.
	/// </summary>
	enum DIRECT
	{
		LEFT = 0,
		RIGHT,
		LEFT_END,
		RIGHT_END,
		STOP
	}
	/// <summary>
	/// Records which button DrawButton is animating.
	/// </summary>
	enum BUTTON
	{
		OK = 1,
		LEFT,
		RIGHT
	}
	
	/// <summary>
	/// Scroll dots, one per hero, recolored on every step.
	/// </summary>
	GameObject [] m_Scroll;

	GameObject [] m_Hero;
	DIRECT m_Move;
	/// <summary>
	/// Index of the centered hero, kept between 0 and m_Hero.Length - 1.
	/// </summary>
	int m_Focus;
	/// <summary>
	/// Horizontal offset of the whole row; hero i sits at x = 180 * i + m_ScrollPos, so centering
	/// hero f needs -180 * f.
	/// </summary>
	int m_ScrollPos;
	/// <summary>
	/// Distance covered by the current move; a one-card move ends at 180, a wrap ends at 180 *
	/// (m_Hero.Length - 1).
	/// </summary>
	int m_MoveOffset;
	/// <summary>
	/// Counts idle steps on the focused card to drive its bob, sprite frames and pop-in scale; it
	/// is reset on each move so the pop-in replays.
	/// </summary>
	int m_FocusTimer;
	/// <summary>
	/// Percentage shown for a locked hero; it counts up by one per step toward
	/// DEF.GetHeroOpen(m_Focus).
	/// </summary>
	int m_ShowPercent;

	/// <summary>
	/// Time accumulator that throttles DrawHeroList to roughly one step per 0.03 seconds.
	/// </summary>
	float m_DrawHeroListFrame;

	BUTTON m_ButtonSort;
	/// <summary>
	/// Zero when idle; a click sets it to 1 and each throttled step raises it, so values 2 to 5 set
	/// scales and the next step finishes the press.
	/// </summary>
	int    m_ButtonMotion;
	
	float m_ButtonFrame;

	/// <summary>
	/// Lets only one BackKey coroutine act at a time while Escape is held.
	/// </summary>
	bool m_BackKey = true;
	
	void Start () 
	{
		
	}

	void Update()
	{
		DrawHeroList ();
		DrawButton ();
		DrawCoin ();

		// Escape is handled only while the intro screen is hidden.
		if (!GameObject.Find("UI Root").transform.Find("screen_intro").gameObject.activeSelf)
		{
			// GetKey is true on every frame the key is held, so a coroutine starts on each of
			// those frames; m_BackKey makes the extra ones end without acting.
			if(Input.GetKey(KeyCode.Escape)) 
			{
				StartCoroutine(BackKey(0.5f)); 
			}
		}
	}

	IEnumerator BackKey(float duration)
	{
		if (m_BackKey) {
			m_BackKey = false;
			
			DEF.DEBUG ("Select Back Key");
	
			yield return new WaitForSeconds (duration);
			m_BackKey = true;
			
			// After the delay this screen hides itself and shows the intro screen.
			gameObject.SetActive(false);
			GameObject.Find ("UI Root").transform.Find ("screen_intro").gameObject.SetActive(true);
			DEF.DEBUG ("Select Back End");
		}
		else
		{
			yield return new WaitForSeconds(0);
		}
	}

	/// <summary>
	/// Ignored during a move; it only starts the press animation, and DrawButton carries out the
	/// action when the animation ends.
	/// </summary>
	public void OnClick_Button()
	{
		if (m_Move != DIRECT.STOP)
			return;

		m_ButtonSort  = BUTTON.OK;
		m_ButtonMotion = 1;
	}
	public void OnClick_Left()
	{
		if (m_Move != DIRECT.STOP)
			return;
	
		m_ButtonSort  = BUTTON.LEFT;

		m_ButtonMotion = 1;

		m_MoveOffset = 0;

		m_FocusTimer = 0;

		// On the first hero, left wraps to the last through RIGHT_END, which moves focus forward
		// one card per step.
		if (m_Focus > 0) {
			m_Move = DIRECT.LEFT;
			
			m_Focus--;
		}
		else 
		{
			m_Move = DIRECT.RIGHT_END;
		}
		
	}
	public void OnClick_Right()
	{
		if (m_Move != DIRECT.STOP)
			return;

		m_ButtonSort  = BUTTON.RIGHT;

		m_ButtonMotion = 1;
	
		m_MoveOffset = 0;
		
		m_FocusTimer = 0;

		// On the last hero, right wraps back to index 0 through LEFT_END.
		if (m_Focus < m_Hero.Length - 1) {
			m_Move = DIRECT.RIGHT;
			
			m_Focus++;
		}
		else
		{
			m_Move = DIRECT.LEFT_END;
		}
	}

	public void OnClick_OpenShop()
	{
		transform.Find ("shop_pop").gameObject.SetActive(true);
	}

	void DrawHeroList()
	{
		// At 60 fps (about 0.0167 s a frame) the sum passes 0.03 only on every second frame; the
		// remainder is dropped when it resets.
		m_DrawHeroListFrame += Time.deltaTime;
		if (m_DrawHeroListFrame > 0.03f) {
			m_DrawHeroListFrame = 0;
		}
		else
		{
			return;
		}
	
		if (m_Move == DIRECT.LEFT) 
		{
			// A one-card move is three steps of 60, matching the 180 card spacing; focus was
			// already changed in the click handler.
			m_MoveOffset += 60;
			m_ScrollPos += 60;
			if (m_MoveOffset == 180) 
			{
				m_MoveOffset = 0;
				
				m_Move = DIRECT.STOP;
				
				// The percent display jumps to the new hero's value, so a count-up only shows when
				// the open value rises while the hero is focused.
				m_ShowPercent = DEF.GetHeroOpen(m_Focus);
			}
		}
		else if (m_Move == DIRECT.RIGHT) 
		{
			m_MoveOffset += 60;
			m_ScrollPos -= 60;
			if (m_MoveOffset == 180) 
			{
				m_MoveOffset = 0;
				
				m_Move = DIRECT.STOP;
				
				m_ShowPercent = DEF.GetHeroOpen(m_Focus);
			}
		}
		else if (m_Move == DIRECT.LEFT_END) 
		{
			// A wrap moves one whole card per step and shifts focus with it. With 5 heroes,
			// LEFT_END from focus 4 takes 4 steps, ending at offset 720 with focus 0.
			m_MoveOffset += 180;
			m_ScrollPos += 180;
			m_Focus--;
			if (m_MoveOffset == 180 * (m_Hero.Length - 1)) 
			{
				m_MoveOffset = 0;
				
				m_Move = DIRECT.STOP;
				
				m_ShowPercent = DEF.GetHeroOpen(m_Focus);
			}
		}
		else if (m_Move == DIRECT.RIGHT_END) 
		{
			m_MoveOffset += 180;
			m_ScrollPos -= 180;
			m_Focus++;
			if (m_MoveOffset == 180 * (m_Hero.Length - 1)) 
			{
				m_MoveOffset = 0;
				
				m_Move = DIRECT.STOP;
				
				m_ShowPercent = DEF.GetHeroOpen(m_Focus);
			}
		}

		{
			for (int i = 0; i < m_Hero.Length; i++) {
				Vector3 Temp = m_Hero[i].transform.localPosition;
				
				// The focused card lands at x = 0 because m_ScrollPos is -180 * m_Focus.
				Temp.x = 0 + 180 * i + m_ScrollPos;

				// Heroes below 100 percent open are drawn in grayscale.
				if (DEF.GetHeroOpen(i) < 100) 
				{
					m_Hero[i].GetComponent<UISprite>().GrayScale(true);
				}
				else 
				{
					m_Hero[i].GetComponent<UISprite>().GrayScale(false);
				}
	
				if (m_Move == DIRECT.STOP)
				{
					if (i == m_Focus)
					{
						m_FocusTimer ++;
						// Every fourth step the card moves 1 unit. Phase (timer / 4) % 6 below 3
						// moves it down and otherwise up, so timers 4 and 8 move down, 12, 16 and
						// 20 move up, and 24 moves down again, giving no net drift over 24 steps.
						if (m_FocusTimer % 4 == 0)
						{
							if (((m_FocusTimer / 4) % 6) < 3)
							{
								Temp.y --;
							}
							else
							{
								Temp.y ++;
							}
					
							
						}
									
						// Selects frames 1 to 6, each held for four steps; for example a timer of
						// 13 gives 13 / 4 = 3, which is frame 4.
						m_Hero[i].GetComponent<UISprite>().spriteName = Datamager.GET_FROND_FRAME(i, ((m_FocusTimer / 4) % 6) + 1);
						
						// The focused card grows from the idle 0.8 through 0.83 and 0.86 to 0.9.
						if (m_FocusTimer == 1)
						{
							m_Hero[i].transform.localScale =new Vector3(0.83f, 0.83f, 1.0f);
						}
						else if (m_FocusTimer == 2)
						{
							m_Hero[i].transform.localScale =new Vector3(0.86f, 0.86f, 1.0f);
						}
						else
						{
							m_Hero[i].transform.localScale =new Vector3(0.9f, 0.9f, 1.0f);
						}
						
						
						// The status label pops 0.8, 0.9, 1.0, 1.1, 1.0 over the first five
						// focused steps and then stays unchanged.
						if (m_FocusTimer == 1)
						{
							transform.Find("base").Find("hero_state").transform.localScale =new Vector3(0.8f, 0.8f, 1.0f);
						}
						else if (m_FocusTimer == 2)
						{
							transform.Find("base").Find("hero_state").transform.localScale =new Vector3(0.9f, 0.9f, 1.0f);
						}
						else if (m_FocusTimer == 3)
						{
							transform.Find("base").Find("hero_state").transform.localScale =new Vector3(1.0f, 1.0f, 1.0f);
						}
						else if (m_FocusTimer == 4)
						{
							transform.Find("base").Find("hero_state").transform.localScale =new Vector3(1.1f, 1.1f, 1.0f);
						}
						else if (m_FocusTimer == 5)
						{
							transform.Find("base").Find("hero_state").transform.localScale =new Vector3(1.0f, 1.0f, 1.0f);
						}
					}
					else
					{
						// Unfocused cards go back to their baseline, with the card bottom at y =
						// -340, which cancels any bob left from when they were focused.
						Temp.y = -340 + m_Hero[i].GetComponent<UISprite>().height / 2;
						
						m_Hero[i].transform.localScale =new Vector3(0.8f, 0.8f, 1.0f);
					}
				}
				else
				{
					m_Hero[i].transform.localScale =new Vector3(0.8f, 0.8f, 1.0f);
				}
				
				m_Hero[i].transform.localPosition = Temp;
			}
		}
		{
			// The focused dot, fully opened heroes and the remaining heroes each get a different
			// color.
			for (int i = 0; i < m_Scroll.Length; i++) {
				if(i == m_Focus)
				{
					m_Scroll[i].GetComponent<UISprite>().color = UG.COLOR(255.0f, 0.0f, 0.0f);
				}
				else if (DEF.GetHeroOpen(i) == 100)
				{
					m_Scroll[i].GetComponent<UISprite>().color = UG.COLOR(255.0f, 120.0f, 0.0f);
				}
				else
				{
				m_Scroll[i].GetComponent<UISprite>().color = UG.COLOR(255.0f, 255.0f, 255.0f);
				}
			}
		}

		// While buy_pop is open, the labels and button image keep their last state.
		if ( transform.Find("buy_pop").gameObject.activeSelf)
			return;
		
		// These are the defaults for each step; only the locked percentage branch below switches
		// them the other way.
		transform.Find ("base").Find ("open_gold").gameObject.SetActive (false);
		transform.Find ("base").Find ("hero_state_2").gameObject.SetActive (true);
		
		if (DEF.GetHeroOpen(m_Focus) < 100)
		{
			transform.Find("base").Find("hero_state_2").GetComponent<UILabel>().text = "[505050]Lock[-]";

			// For locked heroes, index 1 shows a question mark, 2 to 4 show a grade, and any other
			// index shows a rising percentage with the gold price shown.
			if (m_Focus == 1)
			{	
				transform.Find("base").Find("hero_state").GetComponent<UILabel>().text = "[ffaa00]???[-]";
				transform.Find ("base").Find ("hero_state").transform.localPosition = new Vector3 (0, -496, 0);
			}
			else if (m_Focus == 2)
			{	
				transform.Find("base").Find("hero_state").GetComponent<UILabel>().text = "GRADE [ffaa00]e[-]";
				transform.Find ("base").Find ("hero_state").transform.localPosition = new Vector3 (0, -496, 0);
			}
			else if (m_Focus == 3)
			{	
				transform.Find("base").Find("hero_state").GetComponent<UILabel>().text = "GRADE [ffaa00]c[-]";
				transform.Find ("base").Find ("hero_state").transform.localPosition = new Vector3 (0, -496, 0);
			}
			else if (m_Focus == 4)
			{	
				transform.Find("base").Find("hero_state").GetComponent<UILabel>().text = "GRADE [ffaa00]a[-]";
				transform.Find ("base").Find ("hero_state").transform.localPosition = new Vector3 (0, -496, 0);
			}
			else
			{
				// Counts up one per step with the label enlarged. For example, shown 40 and target
				// 43 give 41, 42, 43, and the scale returns to 1.0 on the step that reaches 43.
				if(m_ShowPercent < DEF.GetHeroOpen(m_Focus))
				{
					transform.Find("base").Find("hero_state").transform.localScale =new Vector3(1.1f, 1.1f, 1.0f);
					m_ShowPercent ++;
					if(m_ShowPercent >= DEF.GetHeroOpen(m_Focus))
					{
						transform.Find("base").Find("hero_state").transform.localScale =new Vector3(1.0f, 1.0f, 1.0f);
					}
				}
			
				transform.Find("base").Find("hero_state").GetComponent<UILabel>().text = m_ShowPercent + "%";
				transform.Find ("base").Find ("hero_state").transform.localPosition = new Vector3 (0, -496, 0);
				
				transform.Find ("base").Find ("open_gold").gameObject.SetActive(true);
				transform.Find ("base").Find ("hero_state_2").gameObject.SetActive (false);
			}
		}
		else
		{
			// For unlocked heroes the secondary label shows the hero's text, and the main label
			// says whether this hero is the selected one.
			transform.Find("base").Find("hero_state_2").GetComponent<UILabel>().text = Datamager.PLAYER_TEXT (m_Focus);
			transform.Find ("base").Find ("hero_state").transform.localPosition = new Vector3 (0, -496, 0);

			if(m_Focus == DEF.GetHeroIndex())
			{
				transform.Find("base").Find("hero_state").GetComponent<UILabel>().text = "[ffaa00]selected[-]";
			}
			else
			{
				transform.Find("base").Find("hero_state").GetComponent<UILabel>().text = "opened";
			}
		}

		{
		// The button image matches what DrawButton will do on OK: unlock for 2 to 4, hint for 1,
		// buy for other locked heroes, go for the selected hero, and select otherwise.
		if (DEF.GetHeroOpen(m_Focus) < 100)
		{
			if( m_Focus == 2 || m_Focus == 3 || m_Focus == 4)
			{
				transform.Find ("base").Find ("button").Find ("image").GetComponent<UISprite>().spriteName = "button_unlock";
			}
			else if(m_Focus == 1)
			{
				transform.Find ("base").Find ("button").Find ("image").GetComponent<UISprite>().spriteName = "button_hint";
			}
			else
			{
				transform.Find ("base").Find ("button").Find ("image").GetComponent<UISprite>().spriteName = "button_buy";
			}
		}
		else if (m_Focus == DEF.GetHeroIndex())
		{
			transform.Find ("base").Find ("button").Find ("image").GetComponent<UISprite>().spriteName = "button_go";
		}
		else
		{
			transform.Find ("base").Find ("button").Find ("image").GetComponent<UISprite>().spriteName = "button_select";
		}
		}
	}

	void DrawButton()
	{
		m_ButtonFrame += Time.deltaTime;

		if (m_ButtonFrame > 0.03f) 
		{
			m_ButtonFrame = 0.0f;
		}
		else
		{
			return;
		}

		// The press scales the button 0.9, 1.0, 1.1, 1.0 on steps 2 to 5, and the sixth step
		// resets the motion and carries out the action.
		if (m_ButtonMotion > 0) 
		{
			Transform tButton = null;

			if (m_ButtonSort == BUTTON.OK)
			{
				tButton = transform.Find ("base").Find ("button").transform;
			}
			else if (m_ButtonSort == BUTTON.LEFT)
			{
				tButton = transform.Find ("base").Find ("left_bt").transform;
			}
			else if (m_ButtonSort == BUTTON.RIGHT)
			{
				tButton = transform.Find ("base").Find ("right_bt").transform;
			}
			
			m_ButtonMotion ++;
			if (m_ButtonMotion == 2)
			{
				tButton.localScale = new Vector3 (0.90f, 0.90f, 1.0f);
			}
			else if(m_ButtonMotion == 3)
			{
				tButton.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			}
			else if(m_ButtonMotion == 4)
			{
				tButton.localScale = new Vector3 (1.10f, 1.10f, 1.0f);
			}
			else if(m_ButtonMotion == 5)
			{
				tButton.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			}
			else
			{
				m_ButtonMotion = 0;

				// Only OK acts here, because left and right have already started their move in the
				// click handler.
				if(m_ButtonSort == BUTTON.OK)
				{
					if(DEF.GetHeroOpen(m_Focus) == 100)
					{
						// A second OK on the already selected hero hides this screen and starts
						// the game. On another unlocked hero it saves that hero as selected and
						// replays the focus pop-in.
						if(DEF.GetHeroIndex() == m_Focus)
						{
							gameObject.SetActive(false);
							GameObject.Find ("UI Root").transform.Find ("screen_game").GetComponent<screen_game> ().GameStart ();
						}
						else
						{
							DEF.SetHeroIndex(m_Focus);
							m_FocusTimer = 0;
						}
					}
					else
					{
						if(m_Focus == 2 || m_Focus == 3 || m_Focus == 4)
						{
							
						}
						else if(m_Focus == 1)
						{
							// buy_pop is activated before its Init call, as a hint for index 1 or
							// as a purchase of the focused hero otherwise.
							transform.Find ("buy_pop").gameObject.SetActive(true);
							transform.Find ("buy_pop").GetComponent<buy_pop>().InitHint();
						}
						else
						{
							transform.Find ("buy_pop").gameObject.SetActive(true);
							transform.Find ("buy_pop").GetComponent<buy_pop>().InitBuy(m_Focus);
						}
					}
				}
			}
		}
	}
	
	void DrawCoin()
	{
		// Runs every frame without the throttle.
		transform.Find ("count").GetComponent<UILabel> ().text = DEF.GetCoin ().ToString ();

		// Text width is estimated as digit count times font size, and the gold icon sits left of
		// it; for example 1234 coins at font size 30 gives 120, so x = -40.
		int stLen = DEF.GetCoin ().ToString ().Length * transform.Find ("count").GetComponent<UILabel> ().fontSize;
		
		transform.Find ("count").Find ("gold").transform.localPosition = new Vector3 (80 - stLen, 0, 1.0f);
	}

	/// <summary>
	/// Clones the dot and card templates and then hides the templates, so the arrays hold only the
	/// clones.
	/// </summary>
	public void Init()
	{
		GameObject Base = transform.Find ("base").Find ("scroll_bar").gameObject;
		
		// One dot and one card per hero; DEF.gHeroOpen and Datamager lookups cover every index.
		m_Scroll = new GameObject[DEF.HERO_MAX];
		
		for (int i = 0; i < m_Scroll.Length; i++) {
			m_Scroll[i] = Instantiate(Base, Base.transform.position, Quaternion.identity);
			m_Scroll[i].transform.parent = Base.transform.parent;
			m_Scroll[i].GetComponent<UISprite>().width = 10;
			m_Scroll[i].GetComponent<UISprite>().height = 10;
			m_Scroll[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			// Dots are 15 apart, starting at x = -105.
			m_Scroll[i].transform.localPosition = new Vector3(0 + (15) * i - (105), -166, 0);
			
			m_Scroll[i].gameObject.SetActive(true);
		}
		
		Base.gameObject.SetActive(false);
	
		GameObject Hero = transform.Find ("base").Find ("hero").gameObject;

		m_Hero = new GameObject[DEF.HERO_MAX];

		for (int i = 0; i < m_Hero.Length; i++) {
			m_Hero[i] = Instantiate(Hero, Hero.transform.position, Quaternion.identity);
			m_Hero[i].transform.parent = Hero.transform.parent;
			// Starts on frame 1; MakePixelPerfect runs first, and then width and height are
			// overridden from Datamager.
			m_Hero[i].GetComponent<UISprite>().spriteName = Datamager.GET_FROND_FRAME(i, 1);
			m_Hero[i].GetComponent<UISprite>().MakePixelPerfect();

			m_Hero[i].GetComponent<UISprite>().width = Datamager.PLAYER_FRONT_WIDTH (i);
			m_Hero[i].GetComponent<UISprite>().height = Datamager.PLAYER_FRONT_HEIGHT (i);

			int HalfHeight = m_Hero[i].GetComponent<UISprite>().height / 2;

			// Each card's bottom edge sits at y = -340, with its ground 44 units and its name 24
			// units below the bottom.
			m_Hero[i].transform.localPosition = new Vector3(0 + (180) * i, -340 + HalfHeight, 0);

			m_Hero[i].transform.Find ("ground").transform.localPosition = new Vector3 (0, -HalfHeight-44, 0);
			m_Hero[i].transform.Find ("name").transform.localPosition = new Vector3 (0, -HalfHeight-24, 0);
			m_Hero[i].transform.Find ("name").GetComponent<UILabel> ().text = Datamager.PLAYER_NAME (i);
			
			m_Hero[i].transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
			
			m_Hero[i].gameObject.SetActive(true);
		}
		
		Hero.gameObject.SetActive(false);

		transform.Find ("base").Find ("hero_state").GetComponent<UILabel>().text = "[ffaa00]selected[-]";

		// Centers the saved selected hero; SceenStart repeats these two assignments.
		m_ScrollPos = DEF.GetHeroIndex() * (-180);
		m_Focus = DEF.GetHeroIndex();

		SceenStart ();
	}

	/// <summary>
	/// Resets the carousel to the selected hero, stops any move, sets the shown percent and closes
	/// buy_pop; Init and every OnEnable call it.
	/// </summary>
	void SceenStart()
	{
		m_ScrollPos = DEF.GetHeroIndex() * (-180);
		m_Focus = DEF.GetHeroIndex();
		
		m_Move = DIRECT.STOP;

		m_ShowPercent = DEF.GetHeroOpen (m_Focus);

		transform.Find ("buy_pop").gameObject.SetActive(false);
	}

	void OnEnable () {
		SceenStart ();
	}
}
