/*
 * Runs one collectable coin or super coin: Make places it in a slot and marks it live, and while
 * live Update animates it and the caller pulls it toward the hero with MoveToHero and tests pickup
 * with CheckCrush. m_DestroyTimer carries the state: -1 after Init, 0 while live and more than 0
 * while it is being removed. A pickup credits DEF's coin total and fires particles, while
 * StartCrush removes the coin with no reward. DrawDestroy then counts the timer up to 100 in
 * throttled ticks and calls Init, which deactivates the object so Make can reuse it.
 */
using UnityEngine;
using System.Text;

public class effect_game_coin : MonoBehaviour
{
    //----------------------------------------------
    //코인 체크
    private bool m_Effect = false;
    private bool m_Create = false;
    public bool m_Super = false;
    private float m_Frame;
    private int m_DestroyTimer = -1;
    private Vector3 m_TempVec;
    private StringBuilder m_TempStr = new StringBuilder();
    private int m_CoinTimer;
    private int m_EffctTimer;
    private GameObject m_FxEffect;
    private GameObject m_FxSuperEffect;
    private UISprite m_UICoin;
    private UISprite m_UIx2;
    public void Init()
    {
        m_DestroyTimer = -1;
        m_Create = false;
        m_Effect = false;
        gameObject.SetActive(false);
        m_UIx2.gameObject.SetActive(false);
    }
    /// <summary>
    /// The slot index sets x in steps of 41, for example nPos 0 gives -144 and nPos 4 gives 20,
    /// while y is fixed at -255. Setting m_DestroyTimer to 0 makes the coin live for every other
    /// method.
    /// </summary>
    public void Make(bool nSuper, int nPos, float nHeroPos)
    {
        m_Super = nSuper;
        m_TempVec.Set(-144 + nPos * 41, -255, 1);
        transform.localPosition = m_TempVec;
        m_CoinTimer = 0;
        m_EffctTimer = 0;
        m_DestroyTimer = 0;
        m_Create = true;
        gameObject.SetActive(true);

        if (m_Super)
        {
            m_UICoin.spriteName = "game_play_super";
            // The size is set after MakePixelPerfect, so these fixed sizes override the sprite's
            // native size.
            m_UICoin.MakePixelPerfect();
            m_UICoin.width = 61;
            m_UICoin.height = 53;
        }
        else
        {
            m_UICoin.spriteName = "game_play_coin1";
            m_UICoin.MakePixelPerfect();
            m_UICoin.width = 46;
            m_UICoin.height = 40;
        }
    }
    public void MoveToHero(Vector3 nHero)
    {
        // Only live coins are pulled. Each call closes 20% of the remaining gap, but only within
        // 90 units of the hero, which works as a short-range magnet.
        if (m_DestroyTimer == 0)
        {
            float dis = Vector3.Distance(transform.localPosition, nHero);
            if (dis < 90)
            {
                m_TempVec = Vector3.Lerp(transform.localPosition, nHero, 0.2f);
                transform.localPosition = m_TempVec;
            }
        }
    }
    public bool CheckCrush(Vector3 nPos, int nPlayerWidth)
    {
        if (m_DestroyTimer == 0)
        {
            float dis = Vector3.Distance(transform.localPosition, nPos);

            // nPlayerWidth / 2 is integer division, so a width of 61 gives a pickup radius of 20 +
            // 30 = 50.
            if (dis <= 20 + nPlayerWidth / 2)
            {
                // Moving the timer from 0 to 1 makes the coin no longer live, so one coin can be
                // credited only once.
                m_DestroyTimer = 1;
                // With the HERO_SKILL_X2 hero a coin is worth 2 and a super coin 20, otherwise 1
                // and 10.
                if (DEF.GetHeroIndex() == DEF.HERO_SKILL_X2)
                {
                    if (m_Super) DEF.SetCoin(DEF.GetCoin() + 20);
                    else DEF.SetCoin(DEF.GetCoin() + 2);
                }
                else
                {
                    if (m_Super) DEF.SetCoin(DEF.GetCoin() + 10);
                    else DEF.SetCoin(DEF.GetCoin() + 1);
                }
                if (DEF.GetHeroIndex() == DEF.HERO_SKILL_X2)
                {
                    m_UIx2.gameObject.SetActive(true);
                    // m_Effect chooses how DrawDestroy removes the coin: a fade with the x2 badge
                    // showing, or an immediate blank.
                    m_Effect = true;
                }
                else
                {
                    m_Effect = false;
                }

                //파펠
                if (m_Super)
                {
                    m_FxSuperEffect.transform.Find("Explosion").GetComponent<ParticleEmitter>().Emit();
                    m_FxEffect.transform.Find("spark").GetComponent<ParticleEmitter>().Emit();
                    m_FxEffect.transform.Find("spark 08s").GetComponent<ParticleEmitter>().Emit();
                }
                else
                {
                    m_FxEffect.transform.Find("spark").GetComponent<ParticleEmitter>().Emit();
                    m_FxEffect.transform.Find("spark 08s").GetComponent<ParticleEmitter>().Emit();
                }
                return true;
            }
        }

        return false;
    }
    public void StartCrush()
    {
        // With the HERO_SKILL_GET_COIN hero, coins cannot be removed this way.
        if (DEF.GetHeroIndex() == DEF.HERO_SKILL_GET_COIN) return;
        if (m_DestroyTimer == 0)
        {
            m_DestroyTimer = 1;
            m_Effect = false;
        }
    }
    public bool Create { get { return m_Create; } }
    void Awake()
    {
        m_FxEffect = transform.Find("fx_getcoin").gameObject;
        m_FxSuperEffect = transform.Find("fx_supercoin").gameObject;
        m_UIx2 = transform.Find("x2").GetComponent<UISprite>();
        m_UICoin = transform.GetComponent<UISprite>();
    }
	void Update()
    {
        if (m_DestroyTimer == 0)
        {
            if (!m_Super)
            {
                m_CoinTimer++;
                // Every 3 Update calls the frame advances, looping through game_play_coin1 to
                // game_play_coin6, so one loop takes 18 calls.
                int nCoinFrame = (m_CoinTimer / 3) % 6 + 1;
                m_TempStr.Remove(0, m_TempStr.Length);
                m_TempStr.Append("game_play_coin");
                m_TempStr.Append(nCoinFrame.ToString());
                m_UICoin.spriteName = m_TempStr.ToString();
            }
            else
            {
                m_CoinTimer++;
                // A super coin bobs instead: it moves up 1 unit per call for 8 calls, then down
                // for 8 calls.
                int nFrame = (m_CoinTimer / 8) % 2;
                m_TempVec = transform.localPosition;
                if (nFrame == 0) m_TempVec.y += 1;
                if (nFrame == 1) m_TempVec.y -= 1;
                transform.localPosition = m_TempVec;
            }
        }

        DrawDestroy();
    }
    void DrawDestroy()
    {
        m_Frame += Time.deltaTime;
        // Removal steps run only once more than 0.03 seconds has built up, so the countdown is
        // tied to time rather than to the frame rate.
        if (m_Frame > 0.03f) m_Frame = 0; else return;
        if (m_DestroyTimer > 0)
        {
            m_DestroyTimer++;
            if (m_Effect)
            {
                transform.Translate(0f, 0.003f, 0f);
                // At tick 20 the alpha reaches 0. The object stays active until tick 100.
                GetComponent<UISprite>().alpha = 1f - 0.05f * m_DestroyTimer;
                m_UIx2.alpha = 1f - 0.05f * m_DestroyTimer;
                if (m_DestroyTimer == 100)
                {
                    Init();
                    // Init does not touch alpha, so alpha is restored here for the next Make.
                    GetComponent<UISprite>().alpha = 1f;
                    m_UIx2.alpha = 1f;
                }
            }
            else
            {
                // Clearing the sprite name hides the coin at once, and Make sets the name again on
                // reuse.
                GetComponent<UISprite>().spriteName = string.Empty;
                if (m_DestroyTimer == 100)
                {
                    Init();
                }
            }
        }
    }
}
