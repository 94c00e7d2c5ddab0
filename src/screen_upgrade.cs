/*
 * Upgrades three stats, each from level 0 to 10 at 100 coins per level, with each gauge filled to
 * level / 10. A purchase deducts the coins, raises the level, updates the gauge and saves through
 * DEF.SAVE; with too few coins it opens the IAP pop-up with an alert. Update rolls the coin label
 * toward the real total.
 */
using UnityEngine;

public class screen_upgrade : MonoBehaviour 
{
	UILabel		 m_UICoin;

	UISprite   m_UIScoreGage;
	UISprite   m_UICoinGage;
	UISprite   m_UISuperGage;
	int m_ShowCoin;
	/// <summary>
	/// Amount the coin label moves toward the real total each frame.
	/// </summary>
	int m_ShowCoinGab = 10;

	public void OnClick_Open()
	{
		gameObject.SetActive (true);
		
		// Starts the label at the current total so opening the screen shows no roll.
		m_ShowCoin = DEF.GetCoin();

		// Level 10 gives a full gauge (10 * 0.1 = 1.0).
		m_UIScoreGage.fillAmount = DEF.GetScoreLevel() * 0.1f;
		m_UICoinGage.fillAmount = DEF.GetCoinLevel() * 0.1f;
		m_UISuperGage.fillAmount = DEF.GetSuperLevel() * 0.1f;
	}
	
	public void OnClick_Close()
	{
		gameObject.SetActive (false);
	} 
	
	public void OnClick_ScoreUP()
	{
		// At level 10 the click does nothing, and no coins are taken.
		if (DEF.GetScoreLevel() < 10) 
		{
			if(DEF.GetCoin() >= 100)
			{
				m_ShowCoinGab = 10;
			
				DEF.SetCoin(DEF.GetCoin() - 100);
			
				DEF.SetScoreLevel(DEF.GetScoreLevel() + 1);
				m_UIScoreGage.fillAmount = DEF.GetScoreLevel() * 0.1f;
				
				DEF.SAVE ();
			}
			else
			{
				GameObject.Find("UI Root").transform.Find ("pop_all_iap").GetComponent<pop_all_iap>().OnClick_Open_With_Alert();
			}
		}
	}
	
	public void OnClick_CoinUP()
	{
		if (DEF.GetCoinLevel() < 10) 
		{
			if(DEF.GetCoin() >= 100)
			{
				m_ShowCoinGab = 10;

				DEF.SetCoin(DEF.GetCoin() - 100);

				DEF.SetCoinLevel(DEF.GetCoinLevel() + 1);
				m_UICoinGage.fillAmount = DEF.GetCoinLevel() * 0.1f;

				DEF.SAVE ();
			}
			else
			{
				GameObject.Find("UI Root").transform.Find ("pop_all_iap").GetComponent<pop_all_iap>().OnClick_Open_With_Alert();
			}
		}
	}
	
	public void OnClick_SuperUP()
	{
		if (DEF.GetSuperLevel() < 10) {

			if(DEF.GetCoin() >= 100)
			{
				m_ShowCoinGab = 10;

				DEF.SetCoin(DEF.GetCoin() - 100);

				DEF.SetSuperLevel(DEF.GetSuperLevel() + 1);
				m_UISuperGage.fillAmount = DEF.GetSuperLevel() * 0.1f;

				DEF.SAVE ();
			}
			else
			{
				GameObject.Find("UI Root").transform.Find ("pop_all_iap").GetComponent<pop_all_iap>().OnClick_Open_With_Alert();
			}
		}
	}

	void Awake()
	{
		m_UIScoreGage = transform.Find ("score_gage").GetComponent<UISprite> ();
		m_UICoinGage = transform.Find ("coin_gage").GetComponent<UISprite> ();
		m_UISuperGage = transform.Find ("super_gage").GetComponent<UISprite> ();
		
		m_UICoin = transform.Find ("coin").Find ("count").GetComponent<UILabel> ();
	}

	void Update()
	{
		// The shown value moves toward the real total by m_ShowCoinGab and is clamped so it never
		// overshoots.
		if (m_ShowCoin < DEF.GetCoin()) 
		{
			m_ShowCoin += m_ShowCoinGab;
			// For example, shown 950 and total 955 give 960, which is clamped to 955.
			m_ShowCoin = m_ShowCoin > DEF.GetCoin () ? DEF.GetCoin () : m_ShowCoin;
		}
		else if (m_ShowCoin > DEF.GetCoin()) 
		{
			m_ShowCoin -= m_ShowCoinGab;
			m_ShowCoin = m_ShowCoin < DEF.GetCoin () ? DEF.GetCoin () : m_ShowCoin;
		}

		m_UICoin.text  = m_ShowCoin.ToString();
	}
}
