/*
 * Plays a short coin-collect effect on one sprite and can be reused as a pool entry. Setting
 * claims the entry only if it is idle, returning false if busy, and places and resets the coin.
 * Update then moves it toward an end point in frame-counted steps, pops its scale through 1.3, 1.2
 * and 1.1, and calls Init, which frees the entry and hides the object.
 */
using UnityEngine;
using System.Text;

public class effect_coin : MonoBehaviour
{
    public enum FROM
    {
        Game = 1,
        Result
    }

    StringBuilder m_TempStr = new StringBuilder();
    UISprite m_UICoin;
    Vector3 m_TempVec;
    Vector3 m_TempStartVec;
    Vector3 m_TempEndVec;
    FROM m_From;
    /// <summary>
    /// True while the effect is playing. Setting refuses a second run until Init clears it.
    /// </summary>
    bool m_Create = false;
    int m_Timer;

    public bool Setting(FROM nScreen, Vector3 nFromPos)
    {
        if (!m_Create)
        {
            // Activating first also runs Awake on an object that has never been active, which
            // caches m_UICoin before it is used below.
            gameObject.SetActive(true);
            m_Create = true;
            m_Timer = 0;
            m_From = nScreen;

            if (nScreen == FROM.Result)
            {
                m_TempStartVec.Set(-80, -170, 0);
                m_TempEndVec.Set(-65, -160, 0);
            }
            else
            {
                m_TempStartVec.Set(-180, 280, 0);
                m_TempStartVec = nFromPos;
                m_TempEndVec.Set(-160, 333, 0);
            }
            m_UICoin.transform.localPosition = m_TempStartVec;
            m_TempVec.Set(1, 1, 0);
            m_UICoin.transform.localScale = m_TempVec;
            m_UICoin.alpha = 0.8f;
            return true;
        }
        return false;
    }

    public void Init()
    {
        m_Create = false;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (m_Create)
        {
            m_Timer++;
            // Each step lasts two frames. The lerp power times nMaxTime is 1 (0.2×5 for Result,
            // 0.1×10 for Game), so the coin reaches the end point at the last move step and stays
            // there, because Vector3.Lerp clamps its factor.
            int nTime = m_Timer / 2;
            int nMaxTime = 5;

            float nMPower = 0.2f;
            if (m_From == FROM.Game)
            {
                nMaxTime = 10;
                nMPower = 0.1f;
                m_UICoin.spriteName = "game_play_coin1";
            }

            if (nTime <= nMaxTime)
            {
                if (m_From == FROM.Result)
                {
                    // Result only: the coin shrinks and brightens each step, so nTime 5 gives
                    // scale 0.75 and alpha 1.0.
                    m_TempVec.Set(1 - (0.05f * nTime), 1 - (0.05f * nTime), 0);
                    m_UICoin.alpha = 0.8f + (0.04f * nTime);
                    m_UICoin.transform.localScale = m_TempVec;
                }
            }
            else if (nTime == nMaxTime + 1)
            {
                m_UICoin.alpha = 1;
                m_TempVec.Set(1.3f, 1.3f, 0);
                m_UICoin.transform.localScale = m_TempVec;
            }
            else if (nTime == nMaxTime + 2)
            {
                m_TempVec.Set(1.2f, 1.2f, 0);
                m_UICoin.transform.localScale = m_TempVec;
            }
            else if (nTime == nMaxTime + 3)
            {
                m_TempVec.Set(1.1f, 1.1f, 0);
                m_UICoin.transform.localScale = m_TempVec;
            }
            else if (nTime == nMaxTime + 4)
            {
                // The entry is released four steps after the move ends, and the position update
                // below still runs once on this frame.
                Init();
            }
            m_TempVec = Vector3.Lerp(m_TempStartVec, m_TempEndVec, nMPower * nTime);
            m_UICoin.transform.localPosition = m_TempVec;
        }
    }

    void Awake()
    {
        m_UICoin = GetComponent<UISprite>();
    }
}
