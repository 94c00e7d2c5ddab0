/*
 * Runs the shop pop-up. Awake clones 24 list items from a template, caches the other screens, and
 * hides itself. OnClick_Open shows the shop, lowers the game music and resets every item.
 * OnClick_Close runs on the close button, or when DEF.gBACKKEY is set and no buy or IAP pop-up is
 * open. It restores the volume, clears the new-hero markers and refreshes the game and intro
 * screens. Update also counts the coin label up after the get-coin screen closes.
 */
using UnityEngine;

public class screen_shop : MonoBehaviour 
{
	UIScrollView m_Scroll;
	UILabel      m_UICoin;

	/// <summary>
	/// Fixed at 24; Awake fills every slot and ListReset resets each one by its index.
	/// </summary>
	list_item_shop [] m_List = new list_item_shop [ 24 ];

	pop_shop_buy m_PopBuy;
	pop_all_iap m_PopIAP;

	/// <summary>
	/// Zero when idle; held at 1 while the get-coin screen is open, and counting begins once that
	/// screen closes.
	/// </summary>
	int m_CoinTimer;
	int m_ShowCoin;

	int m_PopTimer;

	Vector3 m_TempVec;

	screen_game        m_Game;
	screen_intro	   m_Intro;

	screen_get_coin m_GetCoinPOP;

	public void OnClick_Open()
	{
		// A value of 1 starts the slide-in in Update_PopMotion; OnClick_Close sets 1001 for the
		// slide-out.
		m_PopTimer = 1;
		gameObject.SetActive (true);

		m_Game.VolumeBGM (0.2f);

		m_ShowCoin = DEF.GetCoin();
		m_CoinTimer = 0;

		ListReset ();
		m_Scroll.ResetPosition ();
	}

	public void OnClick_Close()
	{
		m_PopTimer = 1001;
		// Consumes the flag that triggers Update's close.
		DEF.gBACKKEY = false;
		gameObject.SetActive (false);

		m_Game.VolumeBGM (1.0f);

		// Every new-hero marker is reset to 0 when the shop closes.
		for (int i = 0; i < DEF.gHeroNew.Length; i++) 
		{
			DEF.gHeroNew[i] = 0;
		}
		
		GameObject.Find("UI Root").transform.Find("screen_game").GetComponent<screen_game> ().CharactorChange ();
		
		m_Intro.ShowPlus ();
	} 

	public void ListReset()
	{
		for (int i = 0; i < m_List.Length; i++) {
			m_List[i].Reset(i);
		}

		m_UICoin.text = DEF.GetCoin ().ToString ();
	}

	void Awake()
	{
		m_Scroll = transform.Find ("Scroll").GetComponent<UIScrollView> ();
		m_UICoin = transform.Find ("coin").Find ("count").GetComponent<UILabel> ();

		list_item_shop Shop = transform.Find ("Scroll").Find ("Grid").Find ("item").GetComponent<list_item_shop> ();
		for (int i = 0; i < m_List.Length; i++) {
			m_List[i] = Instantiate(Shop, Shop.transform.position, Quaternion.identity);
			m_List[i].transform.parent = Shop.transform.parent;
			m_List[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			m_List[i].gameObject.SetActive(true);
			
			m_List[i].Init(i);
		}
		
		Shop.gameObject.SetActive(false);

		m_PopBuy = transform.Find ("pop_shop_buy").GetComponent<pop_shop_buy> ();

		m_PopIAP = GameObject.Find("UI Root").transform.Find ("pop_all_iap").GetComponent<pop_all_iap> ();

		m_GetCoinPOP	= GameObject.Find("UI Root").transform.Find ("screen_get_coin").GetComponent<screen_get_coin> ();

		m_Game          = GameObject.Find ("UI Root").transform.Find ("screen_game").GetComponent<screen_game> ();
		m_Intro         = GameObject.Find ("UI Root").transform.Find ("screen_intro").GetComponent<screen_intro> ();
		
		m_TempVec.Set(0, 0, 0);
		transform.localPosition = m_TempVec;		
		
		gameObject.SetActive (false);
	}

	void Update()
	{
		UpdateCoinGetMotion ();

		// The back key is ignored while either child pop-up is open, and gBACKKEY stays set.
		if (m_PopBuy.gameObject.activeSelf) {
			return;
		}

		if (m_PopIAP.gameObject.activeSelf) {
			return;
		}
		
		if (DEF.gBACKKEY) {
			OnClick_Close ();
		}
	}

	void Update_PopMotion()
	{
		// Slide-out sets x = 50 * (t - 1000), reaching 500 at t = 1010 and then hiding. Slide-in
		// sets x = 500 - 50 * t, reaching 0 at t = 10.
		if (m_PopTimer > 1000) {
			m_PopTimer ++;
			
			m_TempVec.Set(50 * (m_PopTimer - 1000), 0, 0);
			
			if (m_PopTimer == 1010) {
				m_PopTimer = 0;
				
				gameObject.SetActive(false);
				DEF.gBACKKEY = false;
				m_Game.VolumeBGM(1.0f);
			}
			
			transform.localPosition = m_TempVec;
			
			
			m_TempVec.Set(0, 0, 0);
			
			m_Scroll.transform.localPosition = m_TempVec;
			
		} else if (m_PopTimer > 0) {
			m_PopTimer ++;
			
			m_TempVec.Set(500 - 50 * m_PopTimer, 0, 0);
			
			if (m_PopTimer == 10)
			{
				m_PopTimer = 0;
			}

			transform.localPosition = m_TempVec;
		}
	}

	void UpdateCoinGetMotion()
	{
		if (m_GetCoinPOP.gameObject.activeSelf) {
			m_CoinTimer = 1;
			return;
		}
		else if (m_CoinTimer > 0)
		{
			m_CoinTimer ++;
			
			// The coin sound starts on the third tick after the get-coin screen closes and stops
			// when counting ends.
			if(m_CoinTimer == 3)
			{
				m_Game.SoundEffectPlay(DEF_SOUND.getCoinInterface);
			}
			
			if(m_ShowCoin < DEF.GetCoin())
			{
				// Adds 2 per frame and clamps; for example shown 95 and total 100 give 97, 99,
				// then 101 clamped to 100.
				m_ShowCoin += 2;
				
				if(m_ShowCoin >= DEF.GetCoin())
				{
					m_ShowCoin = DEF.GetCoin ();
					
					m_CoinTimer = 0;
					
					m_Game.SoundEffectStop(DEF_SOUND.getCoinInterface);
				}
				
				m_UICoin.text  = m_ShowCoin.ToString();
			}
			else
			{
				m_CoinTimer = 0;
				m_Game.SoundEffectStop(DEF_SOUND.getCoinInterface);
			}
		}
		else
		{
			// When idle the label only snaps down, for example after spending; increases show only
			// through the timed count.
			if(m_ShowCoin > DEF.GetCoin())
			{
				m_ShowCoin = DEF.GetCoin ();
			}
			
			m_UICoin.text  = m_ShowCoin.ToString();
		}
	}
}
