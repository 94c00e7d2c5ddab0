/*
 * Purchase popup with two child panels: "pop" holds the coin packs and free options, and
 * "pop_less" is an alert variant. The Open methods choose which panel is visible. Each enable
 * greys or restores the free-ad button from MyUnityAds.gADFresh, and on Android it also shows the
 * "free" button and moves the panel up. Each buy or free button hides the popup before it calls
 * the store, ad or offerwall.
 */
using UnityEngine;

public class pop_all_iap : MonoBehaviour
{
	Vector3 m_TempVec;
	UISprite m_UIPopIAP;
	UISprite m_UIPopLess;
	int m_EffectTimer;

	// Use this for initialization
	void Awake ()
	{
		m_UIPopIAP = transform.Find("pop").GetComponent<UISprite>();
		m_UIPopLess = transform.Find("pop_less").GetComponent<UISprite>();
	}

	void OnEnable()
	{
		m_EffectTimer = 0;

		if(MyUnityAds.gADFresh == 0)
		{
			transform.Find("pop").Find("free_ad").GetComponent<UISprite>().GrayScale(false);
		}
		else
		{
			transform.Find("pop").Find("free_ad").GetComponent<UISprite>().GrayScale(true);
			transform.Find("pop").Find("free_ad").Find("effect").GetComponent<UISprite>().spriteName = "";
		}

		Transform transPop = transform.Find("pop");

		if(Application.platform == RuntimePlatform.Android)
		{
			// The Android layout sets y to 0. The other branch lowers the panel to -45 because it
			// hides the "free" button.
			m_TempVec = transPop.localPosition;
			m_TempVec.y = 0f;
			transPop.localPosition = m_TempVec;
			transPop.Find("free").gameObject.SetActive(true);
		}
		else
		{
			m_TempVec = transPop.localPosition;
			m_TempVec.y = -45f;
			transPop.localPosition = m_TempVec;
			transPop.Find("free").gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if(DEF.gBACKKEY)
		{
			OnClick_Close();
		}

		if(MyUnityAds.gADFresh == 0)
		{
			m_EffectTimer++;

			// The frame advances once every 4 Update calls around a 13-step cycle, and only steps
			// 5 to 10 show a sprite. For example, m_EffectTimer 24 gives step 6, which shows
			// "iap_4_2". The other 7 steps clear the sprite.
			int nFrame = (m_EffectTimer/4)%13;
			UISprite effect = transform.Find("pop").Find("free_ad").Find("effect").GetComponent<UISprite>();

			if(nFrame >= 5 && nFrame <= 10)
			{
				effect.spriteName = "iap_4_" + (nFrame-4);
			}
			else
			{
				effect.spriteName = "";
			}
		}
	}

	public void OnClick_Open()
	{
		gameObject.SetActive(true);
		m_UIPopIAP.gameObject.SetActive(true);
		m_UIPopLess.gameObject.SetActive(false);
	}

	public void OnClick_Open_With_Alert()
	{
		gameObject.SetActive(true);
		m_UIPopIAP.gameObject.SetActive(false);
		m_UIPopLess.gameObject.SetActive(true);
	}

	public void OnClick_OpenIAP()
	{
		m_UIPopLess.gameObject.SetActive(false);
		m_UIPopIAP.gameObject.SetActive(true);
	}

	public void OnClick_Close()
	{
		// Clearing the shared flag means no later check of DEF.gBACKKEY sees the same press again.
		DEF.gBACKKEY = false;
		gameObject.SetActive(false);
	}

	public void OnClick_1Dollar()
	{
		gameObject.SetActive(false);
		MyIAP.GetInstance().BuyItem("1_dollar_dighero", "1_dollar_dighero");
		MyParse.CLICK_BUY_COIN(0);
	}

	public void OnClick_2Dollar()
	{
		gameObject.SetActive(false);
		MyIAP.GetInstance().BuyItem("2_dollar_dighero", "2_dollar_dighero");
		MyParse.CLICK_BUY_COIN(1);
	}

	public void OnClick_5Dollar()
	{
		gameObject.SetActive(false);
		MyIAP.GetInstance().BuyItem("5_dollar_dighero", "5_dollar_dighero");
		MyParse.CLICK_BUY_COIN(2);
	}

	public void OnClick_Free_AD()
	{
		if(MyUnityAds.gADFresh == 0)
		{
			gameObject.SetActive(false);
			MyParse.SHOW_UNITY_AD("In App Purchase");
			MyUnityAds.ShowUnityAds(MyUnityAds.FROM.IAP);
			transform.Find("pop").Find("free_ad").GetComponent<UISprite>().GrayScale(true);
			// Setting 1 stops this button from starting another ad, and OnEnable keeps the button
			// grey while the value is not 0.
			MyUnityAds.gADFresh = 1;
		}
	}

	public void OnClick_Free()
	{
		gameObject.SetActive(false);
		MyIgaw.OnClick_Offerwall();
		MyParse.CLICK_OFFERWALL();
	}
}
