/*
 * Animates a reward popup that pops in, shows a bobbing, animated hero and then pops out. Update
 * calls DrawPOP every frame, but DrawPOP does work only about every 0.03 s. On each such tick it
 * spins the effect child, moves the hero and steps a scale timer. SetHero should run first to set
 * the hero's sprite, size and name. OnClickOK sets the timer to 1000, which starts the closing
 * bounce. OnEnable resets the timer so the popup pops in again.
 */
using UnityEngine;

public class reward_pop : MonoBehaviour {
	int m_DrawPOPTimer;
	float m_DrawPOPFrame;

	int m_HeroIndex;
	int m_HeroTimer;

	void Start () {

	}
	
	void Update () {
		DrawPOP();
	}
	
	void OnEnable()
	{
		m_DrawPOPTimer = 0;
	}
	
	void DrawPOP()
	{
		m_DrawPOPFrame += Time.deltaTime;
		// Any time left over past 0.03 s is dropped, so at most one tick runs per frame.
		if(m_DrawPOPFrame > 0.03f)
			m_DrawPOPFrame = 0f;
		else
			return;
	
		transform.Find("effect").transform.Rotate(0.0f, 0.0f, 45.0f);
	
		DrawHero();
	
		// Timer values 1 to 5 play the pop-in bounce (1.0, 1.05, 1.1, 1.05, 1.0), then the timer
		// holds at 5 until OnClickOK.
		if(m_DrawPOPTimer < 1000)
		{
			if(m_DrawPOPTimer < 5) m_DrawPOPTimer++;

			if(m_DrawPOPTimer == 1)			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			else if(m_DrawPOPTimer == 2)	transform.localScale = new Vector3(1.05f, 1.05f, 1.0f);
			else if(m_DrawPOPTimer == 3)	transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
			else if(m_DrawPOPTimer == 4)	transform.localScale = new Vector3(1.05f, 1.05f, 1.0f);
			else if(m_DrawPOPTimer == 5)	transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		else
		{
			m_DrawPOPTimer++;

			if(m_DrawPOPTimer == 1001)			transform.localScale = new Vector3(1.05f, 1.05f, 1.0f);
			else if(m_DrawPOPTimer == 1002)		transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
			else if(m_DrawPOPTimer == 1003)		transform.localScale = new Vector3(1.05f, 1.05f, 1.0f);
			else if(m_DrawPOPTimer == 1004)		transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			else								gameObject.SetActive(false);
		}
	}
	
	public void OnClickOK()
	{
		m_DrawPOPTimer = 1000;
	}

	public void	SetHero(int nIndex)
	{
		m_HeroIndex = nIndex;

		transform.Find("hero").GetComponent<UISprite>().spriteName = Datamager.GET_FROND_FRAME(nIndex, 1);
		transform.Find("hero").GetComponent<UISprite>().MakePixelPerfect();
		transform.Find("hero").GetComponent<UISprite>().width = Datamager.PLAYER_FRONT_WIDTH(nIndex);
		transform.Find("hero").GetComponent<UISprite>().height = Datamager.PLAYER_FRONT_HEIGHT(nIndex);
		// ny is half the sprite height, so the hero's bottom edge sits at the popup origin. The
		// ground and name then sit 44 and 24 units below that edge; for height 100 the hero is at
		// y 50 and the ground at -94 relative to it.
		int ny = transform.Find("hero").GetComponent<UISprite>().height / 2;
		transform.Find("hero").transform.localPosition = new Vector3(0.0f, ny, 0.0f);
		transform.Find("hero").Find("ground").transform.localPosition = new Vector3(0.0f, -ny - 44, 0.0f);
		transform.Find("hero").Find("name").transform.localPosition = new Vector3(0.0f, -ny - 24, 0.0f);
		transform.Find("hero").Find("name").GetComponent<UILabel>().text = Datamager.PLAYER_NAME(nIndex);
	}

	void	DrawHero()
	{
		m_HeroTimer++;
	
		Vector3 v3Pos = transform.Find("hero").transform.localPosition;

		// Every 4th tick the phase (timer/4)%6 moves the hero down 1 for phases 0-2 and up 1 for
		// phases 3-5. Over 24 ticks the moves cancel, and the sprite frame cycles through 1-6.
		if(m_HeroTimer % 4 == 0)
		{
			if(((m_HeroTimer / 4) % 6) < 3)					//0 ~ 2
			{
				v3Pos.y -= 1f;
			}
			else											//3 ~ 5
			{
				v3Pos.y += 1f;
			}
		}
		transform.Find("hero").transform.localPosition = v3Pos;
	
		transform.Find("hero").GetComponent<UISprite>().spriteName = Datamager.GET_FROND_FRAME(m_HeroIndex, (m_HeroTimer / 4) % 6 + 1);
	}
};
