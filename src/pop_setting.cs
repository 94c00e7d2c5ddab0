/*
 * Settings popup with a sound toggle and a Google sign-in button. Open(0) stacks both, Open(1)
 * shows only the Google button centred, and other indexes only activate the popup. Update sets the
 * Google sprite from the login state every frame, which is why OnClick_Google does not touch the
 * sprite. The back-key flag closes the popup.
 */
using UnityEngine;

public class pop_setting : MonoBehaviour
{
	Vector3 m_TempVec;
	UISprite m_UISound;
	UISprite m_UIGoogle;

	// Use this for initialization
	void Awake ()
	{
		m_UISound = transform.Find("sound_setting").GetComponent<UISprite>();
		m_UIGoogle = transform.Find("google_plus").GetComponent<UISprite>();
	}

	// Update is called once per frame
	void Update ()
	{
		if(MyGameCenter.GetInstance().IsLogin())
		{
			m_UIGoogle.spriteName = "g_signout";
		}
		else
		{
			m_UIGoogle.spriteName = "g_signin";
		}

		if(DEF.gBACKKEY)
		{
			OnClick_Close();
		}
	}

	public void Open(int nIndex)
	{
		gameObject.SetActive(true);

		// Open(1) hides the sound button but leaves its position as it was, so a later Open(0)
		// places it again.
		if(nIndex == 0)
		{
			m_UISound.gameObject.SetActive(true);
			m_UIGoogle.gameObject.SetActive(true);
			m_TempVec.Set(0f, 53f, 0.0f);
			m_UISound.transform.localPosition = m_TempVec;
			m_TempVec.Set(0f, -40f, 0.0f);
			m_UIGoogle.transform.localPosition = m_TempVec;
		}
		else if(nIndex == 1)
		{
			m_UISound.gameObject.SetActive(false);
			m_UIGoogle.gameObject.SetActive(true);
			m_TempVec.Set(0f, 0f, 0.0f);
			m_UIGoogle.transform.localPosition = m_TempVec;
		}
	}

	public void OnClick_Sound()
	{
		// Flips gSound_ON between 1 and 0, and any value other than 1 becomes 1. The popup asks
		// screen_game to play BGM before it updates the sprite.
		DEF.gSound_ON = DEF.gSound_ON==1?0:1;
		GameObject.Find("UI Root").transform.Find("screen_game").GetComponent<screen_game>().PlayBGM();
		if(DEF.gSound_ON == 1)
		{
			m_UISound.spriteName = "sound_on";
		}
		else
		{
			m_UISound.spriteName = "sound_off";
		}
	}

	public void OnClick_Google()
	{
		if(MyGameCenter.GetInstance().IsLogin())
		{
			MyGameCenter.GetInstance().LogoutAndroid();
		}
		else
		{
			MyGameCenter.GetInstance().LoginAndroid();
		}
	}
		
	public void OnClick_Close()
	{
		gameObject.SetActive(false);
		DEF.gBACKKEY = false;
	}
}
