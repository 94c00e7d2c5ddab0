/*
 * Shows a coin reward popup. Open credits the coins to the stored total at once and starts a short
 * scale pop, which Update advances one step per frame through m_POPTimer. Close, triggered by the
 * back key or called directly, hides the coin, fires sparks and starts a fade and wobble that ends
 * by deactivating the object.
 */
using UnityEngine;
using LitJson;

public class screen_get_coin : MonoBehaviour {
	private int m_GetCoin;

	private UISprite m_UIEffect100;
	private UISprite m_UIEffect90;
	private UISprite m_UICoinImage;
	private UILabel m_UICoin;
	private GameObject m_FxEffect;
	
	private int m_LogoTimer;
	private int m_POPTimer;
	
	private Vector3	m_TempVector;
	
	private int m_ElseTimer;
	
	/*=========================================================================*/
	public void Open(int nCoin)
	{
		m_GetCoin = nCoin;
		
		m_POPTimer=1;
		gameObject.SetActive(true);

		m_UICoin.text = nCoin.ToString();
		m_UICoinImage.gameObject.SetActive(true);

		m_UIEffect100.gameObject.SetActive(true);
		m_UIEffect90.gameObject.SetActive(true);
		transform.GetComponent<UIPanel>().alpha = 1.0f;

		// The coin total is updated here, when the popup opens, not when it closes.
		DEF.SetCoin( DEF.GetCoin() + m_GetCoin );
	}
	
	public void Close()
	{
		// A positive timer means the opening pop or the closing fade is running, so Close is
		// ignored until the pop finishes and cannot restart a fade.
		if( m_POPTimer > 0 )
			return;
			
		DEF.gBACKKEY = false;

		// 981 selects the fade branch in Update_Base_Motion; 0 means idle and 1 to 6 is the
		// opening pop.
		m_POPTimer=981;

		m_UICoinImage.gameObject.SetActive(false);

		m_UIEffect100.gameObject.SetActive(false);
		m_UIEffect90.gameObject.SetActive(false);
		m_FxEffect.transform.Find("spark").GetComponent<ParticleEmitter>().Emit();
		m_FxEffect.transform.Find("spark 08s").GetComponent<ParticleEmitter>().Emit();
	}
	
	/*=========================================================================*/
	void Awake()
	{
		m_UICoinImage = transform.Find("coin").GetComponent<UISprite>();
		m_UICoin      = transform.Find("count").GetComponent<UILabel>();
		
		m_UIEffect100 = transform.Find("effect_100").GetComponent<UISprite>();
		m_UIEffect90 = transform.Find("effect_90").GetComponent<UISprite>();

		m_FxEffect    = transform.Find("fx_getcoin").gameObject;
	}

	/*=========================================================================*/
	void Update()
	{
		Update_Base_Motion();
		Update_Else_Motion();

		if( DEF.gBACKKEY )
			Close();
	}

	/*=========================================================================*/
	void Update_Base_Motion()
	{
		if(m_POPTimer>=981)
		{
			m_POPTimer++;
			// After the first increment the timer is 982, so alpha is 1 - 0.05*2 = 0.9; it reaches
			// 0 at 1000.
			float alpha = 1.0f - ( 0.05f * (m_POPTimer-980) );
			alpha = alpha < 0.0f ? 0.0f : alpha;
			transform.GetComponent<UIPanel>().alpha = alpha;
			
			if( m_POPTimer >= 1001 )
			{
				float c = 1.0f;
				if( m_POPTimer == 1002 )
					c = 1.02f;
				else if( m_POPTimer == 1003 )
					c = 1.04f;
				else if( m_POPTimer == 1004 )
					c = 1.02f;
				else if( m_POPTimer == 1005 )
					c = 1.0f;
				else if( m_POPTimer == 1006 )
					c = 0.98f;
				else if( m_POPTimer >= 1007 )
				{
					// Resetting to 0 leaves the popup idle; the scale is set back to 1 on this
					// same frame.
					m_POPTimer=0;
					gameObject.SetActive(false);
				}

				m_TempVector.Set(c,c,1);
				transform.localScale = m_TempVector;
			}
		}
		else if( m_POPTimer >= 1 )
		{
			m_POPTimer++;
			float c = 1.0f;
			if( m_POPTimer == 2 )
				c = 0.96f;
			else if( m_POPTimer == 3 )
				c = 0.98f;
			else if( m_POPTimer == 4 )
				c = 1.0f;
			else if( m_POPTimer == 5 )
				c = 1.02f;
			else
			{
				// At step 6 the pop ends with the scale reset to 1.
				m_POPTimer=0;
			}
			m_TempVector.Set(c,c,1);
			transform.localScale = m_TempVector;
		}
	}
	
	void Update_Else_Motion()
	{
		m_ElseTimer++;
		// Every fourth frame the two effects turn 15 degrees in opposite directions, so the spin
		// speed follows the frame rate.
		if(m_ElseTimer%4 == 0)
		{
			m_TempVector.Set(0,0,15);
			m_UIEffect100.transform.Rotate(m_TempVector);
			m_TempVector.Set(0,0,-15);
			m_UIEffect90.transform.Rotate(m_TempVector);	
		}
	}
}
