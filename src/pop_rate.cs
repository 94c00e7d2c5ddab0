/*
 * Rating-request popup. Each enable sets the localization language from the system language,
 * counts the opening and picks the label text by that count. DrawPOP plays the opening bounce and
 * closes the popup on the back-key flag.
 */
using UnityEngine;

public class pop_rate : MonoBehaviour
{
	int m_PopTimer = 0;
	int m_OpenCount;

	// Update is called once per frame
	void Update ()
	{
		DrawPOP();
	}

	void OnEnable()
	{
		m_PopTimer = 1;

		if(Application.systemLanguage == SystemLanguage.Korean)
		{
			Localization.language = "Korean";
		}
		else
		{
			Localization.language = "English";
		}

		this.gameObject.SetActive(true);
		// The count lives only in this component and survives disable and enable. From the fourth
		// opening on, the last text repeats.
		m_OpenCount++;
		
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
			if(m_OpenCount == 1)
			{
				transform.Find("text").GetComponent<UILabel>().text = "평가 부탁드려요\n당신은 따뜻한 사람이라는 걸\n안답니다. 당신을 믿어요^^";
			}
			else if(m_OpenCount == 2)
			{
				transform.Find("text").GetComponent<UILabel>().text = "평가 부탁드려요\n 그러면 반드시 오늘 좋은 일이 \n 생길거에요~!";
			}
			else if(m_OpenCount == 3)
			{
				transform.Find("text").GetComponent<UILabel>().text = "꼭 평가 받고 싶습니다~! \n평가 부탁드려요 ^^";
			}
			else
			{
				transform.Find("text").GetComponent<UILabel>().text = "부탁드립니다 .. \n 평가 좀 ^^";
			}
		}
		else
		{
			if(m_OpenCount == 1)
			{
				transform.Find("text").GetComponent<UILabel>().text = "Rate us now \n you are a good man \n I bet~!";
			}
			else if(m_OpenCount == 2)
			{
				transform.Find("text").GetComponent<UILabel>().text = "Rate us now, \n Good things will \n happen today !";
			}
			else if(m_OpenCount == 3)
			{
				transform.Find("text").GetComponent<UILabel>().text = "What can we \n do for your rating~? \nplz rate us";
			}
			else
			{
				transform.Find("text").GetComponent<UILabel>().text = "What can we \n do for your rating~?\nplz rate us";
			}
		}
	}

	public void Close()
	{
		gameObject.SetActive(false);
		DEF.gBACKKEY = false;
		// Every dismissal, including the back key, writes gRATE as -1 and persists it through
		// DEF.SAVE.
		DEF.gRATE = -1;
		DEF.SAVE();
	}

	void DrawPOP()
	{
		if(m_PopTimer > 0)
		{
			m_PopTimer++;
			
			float nSize = 1f;
			
			// This is the same curve as the other popups: 0.90 at timer 2 rising to 1.0 at 7, a
			// dip to 0.96, then 1.0 at 12, where the timer stops.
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
			
			transform.localScale = new Vector3(nSize, nSize, 1f);
		}
		
		if(DEF.gBACKKEY)
		{
			Close();
		}
	}
}
