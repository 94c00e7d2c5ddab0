/*
 * Panel of four social buttons that Awake lays out by platform. Off Android the Google button is
 * hidden and Share is centred below. A click only records the button and its transform and starts
 * m_ButtonTimer. Update_ButtonMotion then plays a press-and-release scale on that transform and
 * afterwards runs the plugin call and analytics event for the recorded button. The back key closes
 * the panel through the shared flag.
 */
using UnityEngine;

public class pop_melneren : MonoBehaviour
{
	int m_ButtonTimer;
	BUTTON m_ButtonSort;
	Transform m_TransButton;
	UISprite m_UIFacebook;
	UISprite m_UITwiiter;
	UISprite m_UIGoogle;
	UISprite m_UIShare;
	
	Vector3 m_TempVec;

	/// <summary>
	/// The first three values, 0 to 2, match the numbers Update_ButtonMotion passes to
	/// GoMelnerenFacebookPage for those buttons.
	/// </summary>
	enum BUTTON
	{
		FACEBOOK,
		TWIITER,
		GOOGLE,
		SHARE,
	};
	
	// Use this for initialization
	void Awake ()
	{
		m_UIFacebook = transform.Find("melneren_facebook").GetComponent<UISprite>();
		m_UITwiiter = transform.Find("melneren_twitter").GetComponent<UISprite>();
		m_UIGoogle = transform.Find("melneren_google").GetComponent<UISprite>();
		m_UIShare = transform.Find("melneren_share").GetComponent<UISprite>();

		if(Application.platform == RuntimePlatform.Android)
		{
			m_TempVec.Set(-75f, 138, 0f);
			m_UIFacebook.transform.localPosition = m_TempVec;
			m_TempVec.Set(75f, 138, 0f);
			m_UITwiiter.transform.localPosition = m_TempVec;
			m_TempVec.Set(-75f, -20, 0f);
			m_UIGoogle.transform.localPosition = m_TempVec;
			m_TempVec.Set(75f, -20, 0f);
			m_UIShare.transform.localPosition = m_TempVec;
		}
		else
		{
			m_TempVec.Set(-75f, 138, 0f);
			m_UIFacebook.transform.localPosition = m_TempVec;
			m_TempVec.Set(75f, 138, 0f);
			m_UITwiiter.transform.localPosition = m_TempVec;
			m_UIGoogle.gameObject.SetActive(false);
			m_TempVec.Set(0f, -20, 0f);
			m_UIShare.transform.localPosition = m_TempVec;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		Update_ButtonMotion();
	    
		// Closing during a motion leaves m_ButtonTimer set. A disabled object gets no Update
		// calls, so the motion and its action resume on the next Open.
		if(DEF.gBACKKEY)
		{
			OnClick_Close();
			DEF.gBACKKEY = false;
		}
	}

	public void Open()
	{
		gameObject.SetActive(true);
	}
	
	public void OnClick_Close()
	{
		gameObject.SetActive(false);
	}

	public void OnClick_Facebook()
	{
		// A click during a running motion restarts the timer and replaces the target, so only the
		// last button clicked fires.
		m_ButtonTimer = 1;
		m_ButtonSort = BUTTON.FACEBOOK;
		m_TransButton = m_UIFacebook.transform;
	}
	
	public void OnClick_Twiiter()
	{
		m_ButtonTimer = 1;
		m_ButtonSort = BUTTON.TWIITER;
		m_TransButton = m_UITwiiter.transform;
	}
	
	public void OnClick_Google()
	{
		m_ButtonTimer = 1;
		m_ButtonSort = BUTTON.GOOGLE;
		m_TransButton = m_UIGoogle.transform;
	}

	public void OnClick_Share()
	{
		m_ButtonTimer = 1;
		m_ButtonSort = BUTTON.SHARE;
		m_TransButton = m_UIShare.transform;
	}
	
	/// <summary>
	/// The click sets the timer to 1. Steps 2 to 4 shrink the button to 0.96, 0.94 and 0.93, step 5
	/// holds, and steps 6 to 8 return it through 0.94 and 0.96 to 1.0. At step 12 the timer resets
	/// and the action fires once, on the eleventh Update after the click.
	/// </summary>
	void Update_ButtonMotion()
	{
		if(m_ButtonTimer > 0)
		{
			m_ButtonTimer++;
			
			if(m_ButtonTimer == 2)
			{
				m_TempVec.Set(0.96f, 0.96f, 1);
				m_TransButton.localScale = m_TempVec;
			}
			else if(m_ButtonTimer == 3)
			{
				m_TempVec.Set(0.94f, 0.94f, 1);
				m_TransButton.localScale = m_TempVec;
			}
			else if(m_ButtonTimer == 4)
			{
				m_TempVec.Set(0.93f, 0.93f, 1);
				m_TransButton.localScale = m_TempVec;
			}
			else if(m_ButtonTimer == 6)
			{
				m_TempVec.Set(0.94f, 0.94f, 1);
				m_TransButton.localScale = m_TempVec;
			}
			else if(m_ButtonTimer == 7)
			{
				m_TempVec.Set(0.96f, 0.96f, 1);
				m_TransButton.localScale = m_TempVec;
			}
			else if(m_ButtonTimer == 8)
			{
				m_TempVec.Set(1f, 1f, 1);
				m_TransButton.localScale = m_TempVec;
			}
			else if(m_ButtonTimer == 12)
			{
				// The timer is reset before the dispatch, so a click made inside the plugin call
				// starts a new motion cleanly.
				m_ButtonTimer = 0;
				
				if(m_ButtonSort == BUTTON.FACEBOOK)
				{
					MyAllPlugin.GetInstance().GoMelnerenFacebookPage(0);
					MyParse.CLICK_MELNEREN_FACEBOOK();
				}
				else if(m_ButtonSort == BUTTON.TWIITER)
				{
					MyAllPlugin.GetInstance().GoMelnerenFacebookPage(1);
					MyParse.CLICK_MELNEREN_TWIITER();
				}
				else if(m_ButtonSort == BUTTON.GOOGLE)
				{
					MyAllPlugin.GetInstance().GoMelnerenFacebookPage(2);
					MyParse.CLICK_MELNEREN_GOOGLE();
				}
				else if(m_ButtonSort == BUTTON.SHARE)
				{
					MyAllPlugin.GetInstance().Share();
					MyParse.CLICK_MELNEREN_SHARE();
				}
			}
		}
	}
}
