/*
 * Shows the result of one gatcha draw as a popup. Open takes the drawn hero index, unlocks that
 * hero if needed, sets the name and a character sprite at 1.5 times its data size, then saves and
 * reports it. Each frame, DrawPOPMotion scales the popup in or out by m_PopTimer, and
 * DrawPOPEffect loops the light, character frames, new badge and sparks. Close, or the back key,
 * starts the scale-out, which deactivates the object at its end; the banner ad is hidden on Open
 * and shown again on Close.
 */
using UnityEngine;
using System.Text;

public class screen_gatcha_result : MonoBehaviour {

	int				m_Index;
	int				m_PopTimer;
	/// <summary>
	/// Only ever incremented, so the effect cycles carry on across openings.
	/// </summary>
	int				m_EffectTimer;
	Vector3			m_TempVec;
	/// <summary>
	/// Gauge fill state: DrawPOPEffect moves m_StartGage toward m_NextGage by m_GageGab.
	/// </summary>
	float			m_StartGage;
	float			m_NextGage;
	float			m_GageGab;
    UISprite        m_UIGage;
    UISprite        m_UILight;
    UISprite        m_UICharactor;
    UISprite        m_UIGround;
	UISprite		m_UINew;
	UILabel			m_UIName;
	/// <summary>
	/// Reused builder for "count/max" labels, emptied with Remove before each use.
	/// </summary>
	StringBuilder	m_TempString = new StringBuilder();
	GameObject		m_FxEffect1;
	GameObject		m_FxEffect2;

	screen_game		m_Game;
	
	void Awake()
	{
        m_UIGage = transform.Find("result").Find("gage").GetComponent<UISprite>();
        m_UILight = transform.Find("result").Find("light").GetComponent<UISprite>();
        m_UICharactor = transform.Find("result").Find("charactor").GetComponent<UISprite>();
        m_UIGround = transform.Find("result").Find("charactor").Find("ground").GetComponent<UISprite>();
        m_UINew = transform.Find("result").Find("new").GetComponent<UISprite>();
        m_UIName = transform.Find("result").Find("title").Find("name").GetComponent<UILabel>();
		m_FxEffect1 = transform.Find("fx_effect_1").gameObject;
		m_FxEffect2 = transform.Find("fx_effect_2").gameObject;
	    m_Game = GameObject.Find("UI Root").transform.Find("screen_game").GetComponent<screen_game>();
	}
	
	// Update is called once per frame
    void Update()
    {
        DrawPOPMotion();
        DrawPOPEffect();

		// Close clears DEF.gBACKKEY, so one back press closes only once.
		if(DEF.gBACKKEY)
		{
			Close();		
		}
        
    }

    public void Open(int nIndex)
    {
        this.gameObject.SetActive(true);

        // Starts the scale-in in DrawPOPMotion.
        m_PopTimer = 1;
        m_Index = nIndex;

		bool		isNewItem = false;
		// Below 100 means not yet unlocked. The label gets "count/max" from the old count before
		// both values are set to 100, marking the hero unlocked and new.
		if(DEF.GetHeroOpen(nIndex) < 100)
		{
			m_TempString.Remove(0, m_TempString.Length);
			m_TempString.Append(DEF.GetHeroOpen(m_Index).ToString());
			m_TempString.Append("/");
			m_TempString.Append(Datamager.GET_GATCHA_MAX(m_Index).ToString());
            m_UIGage.transform.Find("Label").GetComponent<UILabel>().text = m_TempString.ToString();

			isNewItem = true;

			DEF.gHeroNew[nIndex] = 100;
			DEF.SetHeroOpen(nIndex, 100);

            m_UIGage.gameObject.SetActive(false);
		}
		else
		{
            // A value of 1000 keeps the gauge step in DrawPOPEffect idle, since that step needs
            // m_StartGage below 100.
            m_StartGage = 1000;
            m_UIGage.fillAmount = 1.0f;
            m_UIGage.transform.Find("lock").gameObject.SetActive(false);
            m_UIGage.transform.Find("Label").GetComponent<UILabel>().text = "max";
            m_UIGage.gameObject.SetActive(false);
		}
        m_UINew.gameObject .SetActive (false );

		// A first unlock gets the new badge; so does index 1, which the title secret unlocks
		// before opening this popup.
		if(isNewItem || nIndex == 1 )
		{
            DEF.gHeroNew[nIndex] = 100;
            m_UINew.gameObject.SetActive(true);
		}

        m_UIName.text = Datamager.PLAYER_NAME(nIndex);
		// The atlas is loaded by path from Resources and frame 1 is set. The size is then
		// overridden to 1.5 times the data size, so 80 by 100 becomes 120 by 150.
		m_UICharactor.atlas = Resources.Load(Datamager.GET_FROND_ATLAS(nIndex),typeof(UIAtlas)) as UIAtlas;
		m_UICharactor.spriteName = Datamager.GET_FROND_FRAME(nIndex, 1);
        m_UICharactor.MakePixelPerfect();
		m_UICharactor.width =(int)(Datamager.PLAYER_FRONT_WIDTH(nIndex)*1.5f);
		m_UICharactor.height =(int)(Datamager.PLAYER_FRONT_HEIGHT(nIndex)*1.5f);

		// Heights are ints, so halves round down. For example, height 150 with ground height 20
		// puts the character at y 90 and the ground, its child, at y −85 beneath it.
		m_TempVec.Set(0.0f, 15.0f + m_UICharactor.height/2, 0.0f);
		m_UICharactor.transform.localPosition = m_TempVec;	
		m_TempVec.Set(0.0f, -m_UICharactor.height/2-m_UIGround.height/2, 0.0f);
		m_UIGround.transform.localPosition = m_TempVec;	

		// Saved after the unlock above so that it persists.
		DEF.SAVE();
		
		MyParse.GET_ITEM(nIndex);
		MyAdmob .GetInstance().HideBanner();
	}
	
	public void OnClick_Share()
	{
		MyAllPlugin .GetInstance ().Share ();
		MyParse.CLICK_SHARE_GATCHA ();
	}
	
	public void Close()
	{
        // 1001 starts the scale-out. The object stays active until DrawPOPMotion hides it, which
        // keeps screen_gatcha ignoring the back key meanwhile.
        m_PopTimer = 1001;

		DEF.gBACKKEY = false;
		
		MyAdmob .GetInstance().ShowBanner();
	}

    void DrawPOPEffect()
    {
        // The light spins 0.5 degrees a frame around z.
        m_TempVec.Set(0.0f, 0.0f, 0.5f);
		m_UILight.transform.Rotate(m_TempVec);
		
		m_EffectTimer +=1;
		// The sprite frame advances every 5 ticks, 1 to 6, over a 30-tick cycle. Every 5th tick
		// the character moves 2 down in frames 0–2 and 2 up in frames 3–5, so it bobs and returns
		// to its start.
		int		frame = (int)(m_EffectTimer * 0.2f);
		frame %= 6;
		m_UICharactor.spriteName = Datamager.GET_FROND_FRAME(m_Index, frame+1);
		if(m_EffectTimer%5 == 0)
		{
			m_TempVec = m_UICharactor.transform.localPosition;
			if(frame < 3)
			{
				m_TempVec.y -= 2.0f;
			}
			else
			{
				m_TempVec.y += 2.0f;
			}
			m_UICharactor.transform.localPosition = m_TempVec;
		}
		
		if(m_UINew.gameObject.activeSelf)
		{
			// Badge scale cycles 0.85, 0.90, 0.95, 1.00, 0.95, 0.90 with the same 5-tick step.
			int		frame_n = (int)(m_EffectTimer * 0.2f%6);
			if(frame_n < 3)
			{
				m_TempVec.Set(0.85f + 0.05f*frame_n, 0.85f + 0.05f*frame_n, 1.0f);
			}
			else
			{
				m_TempVec.Set(1.00f - 0.05f*(frame_n - 3), 1.00f - 0.05f*(frame_n - 3), 1.0f);
			}
			m_UINew.transform.localScale = m_TempVec;
			
			// Sparks fire twice every 120 ticks: at 10 on the left (x −150 to −51) and at 70 on
			// the right (x 50 to 149), each at y 0 to 199. Random.Range with ints excludes the
			// upper bound.
			if(m_EffectTimer%120 == 10)
			{
				int		posy = Random.Range(0, 200);
				int		posx = Random.Range(0, 100);
				m_TempVec.Set(posx-150, posy, 1.0f);
				m_FxEffect1.transform.localPosition = m_TempVec;
				m_FxEffect1.transform.Find("spark 08s").GetComponent<ParticleEmitter>().Emit();
			}
			else if(m_EffectTimer%120 == 70)
			{
				int		posy = Random.Range(0, 200);
				int		posx = Random.Range(0, 100);
				m_TempVec.Set(posx+50, posy, 1.0f);
				m_FxEffect2.transform.localPosition = m_TempVec;
				m_FxEffect2.transform.Find("spark 08s").GetComponent<ParticleEmitter>().Emit();
			}
		}
		
		// Runs only after tick 20, and only while m_StartGage is below both 100 and m_NextGage. On
		// reaching m_NextGage it clamps, and the label shows "max" with the new badge once the
		// count reaches GET_GATCHA_MAX, otherwise "count/max".
		if(m_EffectTimer > 20 && m_StartGage < 100.0f && m_StartGage < m_NextGage )
		{
			m_StartGage += m_GageGab;
			if(m_StartGage >= m_NextGage)
			{
				m_StartGage = m_NextGage;
				if(DEF.GetHeroOpen(m_Index) >= Datamager.GET_GATCHA_MAX(m_Index) )
				{
                    m_UIGage.transform.Find("Label").GetComponent<UILabel>().text = "max";
					m_UIGage.transform.Find("lock").gameObject.SetActive(false);
                    m_UINew.gameObject.SetActive(true);
				}
				else
				{
					m_TempString.Remove(0, m_TempString.Length);
					m_TempString.Append(DEF.GetHeroOpen(m_Index).ToString());
					m_TempString.Append("/");
					m_TempString.Append(Datamager.GET_GATCHA_MAX(m_Index).ToString());
                    m_UIGage.transform.Find("Label").GetComponent<UILabel>().text = m_TempString.ToString();
				}				
			}
            m_UIGage.fillAmount = m_StartGage;
		}

    }

    void DrawPOPMotion()
    {
		// popout
        if (m_PopTimer > 1000)
        {
            // Scale-out goes 1.02, 1.04, 1.02, 1.0, 0.98 on ticks 1002–1006. Tick 1007 resets the
            // timer and hides the object, leaving the scale at 1.0 for the next open.
            m_PopTimer += 1;
            float s = 1.0f;

            if (m_PopTimer == 1002)
            {
                s = 1.02f;
            }
            else if (m_PopTimer == 1003)
            {
                s = 1.04f;
            }
            else if (m_PopTimer == 1004)
            {
                s = 1.02f;
            }
            else if (m_PopTimer == 1005)
            {
                s = 1.0f;
            }
            else if (m_PopTimer == 1006)
            {
                s = 0.98f;
            }
            else
            {
                m_PopTimer = 0;
                this.gameObject.SetActive (false);
            }

            m_TempVec.Set(s, s, s);
            transform.localScale = m_TempVec;
        }
		// popin
        else  if (m_PopTimer > 0)
        {
            // Scale-in goes 0.96, 0.98, 1.0, 1.02 on ticks 2–5, then holds at 1.0; tick 11 ends it
            // and plays the hero sound.
            m_PopTimer += 1;
            float s = 1.0f;

            if (m_PopTimer == 2)
            {
                s = 0.96f;
            }
            else if (m_PopTimer == 3)
            {
                s = 0.98f;
            }
            else if (m_PopTimer == 4)
            {
                s = 1.0f;
            }
            else if (m_PopTimer == 5)
            {
                s = 1.02f;
            }
            else if( m_PopTimer == 10 )
			{

			}
            else
            {
                if (m_PopTimer == 11)
                {
                    m_PopTimer = 0;
					
					m_Game.SoundEffectPlay(DEF_SOUND.getHero);
                }
            }

            m_TempVec.Set(s, s, s);
            transform.localScale = m_TempVec;
        }
    }
	
}
