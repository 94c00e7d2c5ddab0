/*
 * Quit-confirmation popup. Open hides the banner and plays a short grow, OK ends the Igaworks
 * session and quits, and NO hides the popup and shows the banner again.
 */
using UnityEngine;

public class pop_end_android : MonoBehaviour
{
	int m_OpenTimer;
	Vector3 m_TempVec;

	// Update is called once per frame
	void Update ()
	{
		if(m_OpenTimer > 0)
		{
			m_OpenTimer++;
			// Open sets the timer to 1, so the scale grows from 0.94 at timer 2 to 1.0 at timer 5.
			// The back key is ignored until the timer resets to 0 at 6.
			if(m_OpenTimer <= 5)
			{
				m_TempVec.Set(0.9f + 0.02f*m_OpenTimer, 0.9f + 0.02f*m_OpenTimer, 1.0f);
				transform.localScale = m_TempVec;
			}
			else
			{
				m_OpenTimer = 0;
			}
		}
		else if(DEF.gBACKKEY)
		{
	    	OnClick_NO();
			DEF.gBACKKEY = false;
		}
	}

	public void OnClick_OK()
	{
		IgaworksUnityPluginAOS.Common.endSession();
		Application.Quit();
	}

	public void OnClick_NO()
	{
		gameObject.SetActive(false);
		MyAdmob.GetInstance().ShowBanner();
	}

	public void OnClick_Go()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
    		Application.OpenURL(DEF.ANDROID_MOREGAME_URL);
			MyParse.CLICK_ENDPOP();
		}
	}

	public void Open()
	{
		gameObject.SetActive(true);
		m_OpenTimer = 1;
		MyAdmob.GetInstance().HideBanner();
	}
}
