/*
 * Character purchase popup opened with a character index. Open fills the name, price and front
 * sprite from Datamager, then shows either the buy panel or, for index 1, a Facebook hint panel.
 * Buy checks the coins, unlocks the character, charges, saves, resets the shop list and closes.
 * When coins are short, Buy hides this popup and opens pop_all_iap in its alert mode. m_PopTimer
 * drives the popup's scale motion.
 */
using UnityEngine;

public class pop_shop_buy : MonoBehaviour
{
	UISprite m_UIPop;
	UISprite	m_UICharactor;

	UILabel m_UIName;
	UILabel m_UIPrice;
	
	
	Vector3 m_TempVec;

	UISprite m_UIBuy;
	UISprite m_UIFacebook;
	int m_PopTimer;
	int m_CharactorTimer;
	int m_Index;
	screen_shop m_UIShop;


	// Use this for initialization
	void Awake ()
	{
		m_UIPop = transform.Find("pop").GetComponent<UISprite>();
		m_UIBuy = transform.Find("pop").Find("buy").GetComponent<UISprite>();
		m_UIFacebook = transform.Find("pop").Find("facebook").GetComponent<UISprite>();

		m_UICharactor = m_UIBuy.transform.Find("charactor").GetComponent<UISprite>();
		m_UIName = m_UIBuy.transform.Find("name").GetComponent<UILabel>();
		m_UIPrice = m_UIBuy.transform.Find("price").GetComponent<UILabel>();
		
		m_UIShop = GameObject.Find("UI Root").transform.Find("screen_shop").GetComponent<screen_shop>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		Update_Pop_Motion();
		Update_Charactor_Motion();

		if(DEF.gBACKKEY)
		{
			Close();
		}
	}

	void Update_Pop_Motion()
	{
		// Values above 1000 run a separate pulse of 1.02, 1.04, 1.02, 1.0 and 0.98 at 1002 to
		// 1006, then call EndPOP at 1007. Values from 1 to 1000 run the opening bounce.
		if(m_PopTimer > 1000)
		{
			m_PopTimer++;
			
			float nSize = 1f;
			if(m_PopTimer == 1002)
			{
				nSize = 1.02f;
			}
			else if(m_PopTimer == 1003)
			{
				nSize = 1.04f;
			}
			else if(m_PopTimer == 1004)
			{
				nSize = 1.02f;
			}
			else if(m_PopTimer == 1005)
			{
				nSize = 1f;
			}
			else if(m_PopTimer == 1006)
			{
				nSize = 0.98f;
			}
			else
			{
				m_PopTimer = 0;
				EndPOP();
			}
			
			m_UIPop.transform.localScale = new Vector3(nSize, nSize, nSize);
		}
		else if(m_PopTimer > 0)
		{
			m_PopTimer++;
			
			float nSize = 1f;
			
			// The scale is 0.90 at timer 2 up to 1.0 at 7, dips to 0.96, and is 1.0 at 12, where
			// the timer stops. Z stays at 1 here.
			if(m_PopTimer < 8)
			{
				nSize = 1f-0.02f*(7-m_PopTimer);
			}
			else if(m_PopTimer < 10)
			{
				nSize = 1f-0.02f*(m_PopTimer-7);
			}
			else if(m_PopTimer < 12)
			{
				nSize = 1f-0.02f*(12-m_PopTimer);
			}
			else
			{
				m_PopTimer = 0;
			}
			
			m_UIPop.transform.localScale = new Vector3(nSize, nSize, 1f);
		}
	}

	void Update_Charactor_Motion()
	{
		m_CharactorTimer++;
	}

	public void Open(int nIndex)
	{
		gameObject.SetActive(true);
		m_UIPop.gameObject.SetActive(true);
		// Restarting the timer at 1 replays the opening bounce even if a previous motion was still
		// running.
		m_PopTimer = 1;
		m_Index = nIndex;

		m_UIName.text = Datamager.PLAYER_NAME(nIndex);
		m_UIPrice.text = Datamager.PLAYER_PRICE(nIndex).ToString();

		m_UICharactor.spriteName = Datamager.GET_FROND_FRAME(nIndex, 1);
		m_UICharactor.MakePixelPerfect();
		// The size is set after MakePixelPerfect and is 1.4 times the front size, truncated to an
		// int. For example, a width of 45 gives 63.
		m_UICharactor.width  = (int)(Datamager.PLAYER_FRONT_WIDTH(nIndex)*1.4f);
		m_UICharactor.height = (int)(Datamager.PLAYER_FRONT_HEIGHT(nIndex)*1.4f);

		m_UIBuy.gameObject.SetActive(false);
		m_UIFacebook.gameObject.SetActive(false);
		
		// Index 1 replaces the buy panel with a Facebook hint whose text is Korean or English by
		// system language. Every other index shows the buy panel.
		if(nIndex == 1)
		{
			m_UIFacebook.gameObject.SetActive(true);

			if(Application.systemLanguage == SystemLanguage.Korean)
			{
				m_UIFacebook.transform.Find("title").GetComponent<UILabel>().text = "MELNEREN 페이스 북에\n힌트가 있습니다.";
			}
			else
			{
				m_UIFacebook.transform.Find("title").GetComponent<UILabel>().text = "Get Tips from\nMelneren facebook";
			}
		}
		else
		{
			m_UIBuy.gameObject.SetActive(true);
		}
	}

	public void Close()
	{
		EndPOP();
	}

	public void OnClick_Facebook()
	{
		MyAllPlugin.GetInstance().GoMelnerenFacebookPage(0);
		MyParse.CLICK_FACEBOOK();
	}

	public void Buy()
	{
		// Coins equal to the price are enough and leave 0. The price is read again for the charge
		// after SetHeroOpen.
		if(DEF.GetCoin() >= Datamager.PLAYER_PRICE(m_Index))
		{
			DEF.SetHeroOpen(m_Index, 100);
			DEF.SetCoin(DEF.GetCoin()-Datamager.PLAYER_PRICE(m_Index));
			DEF.SAVE();
			
			m_UIShop.ListReset();
			Close();
		}
		else
		{
			// This path only hides the object and does not go through EndPOP, so DEF.gBACKKEY and
			// m_PopTimer keep their values. The IAP popup opens showing pop_less rather than the
			// coin packs.
			gameObject.SetActive(false);
			GameObject.Find("UI Root").transform.Find("pop_all_iap").GetComponent<pop_all_iap>().OnClick_Open_With_Alert();
		}
	}

	void EndPOP()
	{
		// Resetting the timer stops any motion from resuming when the popup is reopened without
		// Open.
		m_PopTimer = 0;

		gameObject.SetActive(false);
		DEF.gBACKKEY = false;
	}
}
