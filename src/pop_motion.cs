/*
 * Plays a shrink-and-bounce scale each time the object is enabled, and closes it when the shared
 * back-key flag is set.
 */
using UnityEngine;

public class pop_motion : MonoBehaviour {
    float m_Frame = 0;

	int m_PopTimer = 0;

	void OnEnable()
	{
		m_PopTimer = 1;
	}

	// Update is called once per frame
	void Update ()
	{
		if(m_PopTimer > 0)
		{
			m_PopTimer++;

			float nSize = 1f;

			// The scale is 0.90 at timer 2 and rises to 1.0 at 7, dips to 0.96 at 9 and 10, and is
			// 1.0 again at 12, where the timer stops.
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

	public void Close()
	{
		gameObject.SetActive(false);
		DEF.gBACKKEY = false;
	}
}
