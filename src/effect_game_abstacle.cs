/*
 * Drives one lane obstacle through a timed warning-then-laser sequence and answers hit tests
 * against the hero. Init places it in lane nIndex and hides it, and StartAction arms the frame
 * counter m_ActionTimer. Update advances that counter once per unpaused frame: green blinking,
 * then red blinking with a charge animation, then a camera shake and a laser that widens, holds
 * and narrows before the counter returns to zero. CheckAction reports whether a sequence is
 * running, and CheckCrush reports hits only once the counter reaches the laser stage.
 */
using UnityEngine;
using System.Text;

public class effect_game_abstacle : MonoBehaviour
{
    StringBuilder m_TempStr = new StringBuilder();
    Vector3 m_TempVec;

    UISprite m_UIEffectUP;
    UISprite m_UIEffectDOWN;
    UISprite m_UICircleUP;
    UISprite m_UICircleDOWN;
    UISprite m_UIVim;

    UICamera m_Camera;
    screen_game m_Game;

    /// <summary>
    /// Frame counter of the current sequence. 0 means idle and StartAction sets 1. Update resets it
    /// to 0 when the laser ends or when a game-over cancels the sequence.
    /// </summary>
    int m_ActionTimer;
    int m_Index;
    bool m_GameOver;
    int m_Posx;
    /// <summary>
    /// Latched after a non-coin hit, so each sequence reports at most one such hit. Init and
    /// StartAction clear it.
    /// </summary>
    bool m_CrushCheck;
    /// <summary>
    /// Counter value from which CheckCrush may report hits. The initial 1000 blocks every hit until
    /// Update, with a running sequence that is not cancelled, lowers it to 180.
    /// </summary>
    int m_CheckCrush = 1000;

    void Awake()
    {
        m_UIEffectUP = transform.Find("effect_up").GetComponent<UISprite>();
        m_UIEffectDOWN = transform.Find("effect_down").GetComponent<UISprite>();
        m_UICircleUP = transform.Find("circle_up").GetComponent<UISprite>();
        m_UICircleDOWN = transform.Find("circle_down").GetComponent<UISprite>();
        m_UIVim = transform.Find("vim").GetComponent<UISprite>();

        // The shared camera and game screen are found under UI Root by name. Update shakes the
        // camera and uses the game screen to play the laser sound.
        m_Camera = GameObject.Find("UI Root").transform.Find("Camera").GetComponent<UICamera>();
        m_Game = GameObject.Find("UI Root").transform.Find("screen_game").GetComponent<screen_game>();

        m_UICircleUP.color = UG.COLOR(77, 77, 77);
        m_UICircleDOWN.color = UG.COLOR(77, 77, 77);
    }
    public void Init(int nIndex)
    {
        gameObject.SetActive(false);
        m_ActionTimer = 0;
        m_Index = nIndex;
        // Lanes are 41 units apart starting at x = -144, so index 0 sits at -144 and index 4 at
        // 20.
        m_Posx = -144 + (41 * m_Index);
        m_TempVec.Set(m_Posx, -38, 0);
        this.transform.localPosition = m_TempVec;
        m_GameOver = false;

        m_CrushCheck = false;
        m_UICircleUP.color = UG.COLOR(77, 77, 77);
        m_UICircleDOWN.color = UG.COLOR(77, 77, 77);
        m_UIEffectUP.gameObject.SetActive(false);
        m_UIEffectDOWN.gameObject.SetActive(false);
        m_UIVim.gameObject.SetActive(false);
    }

    public void StartAction()
    {
        gameObject.SetActive(true);
        m_CrushCheck = false;
        m_ActionTimer = 1;
    }

    public bool CheckAction()
    {
        if (m_ActionTimer > 0)
            return true;
        return false;
    }

    public void SetGameOver()
    {
        m_GameOver = true;
    }

    /// <summary>
    /// Returns true only when the vertical and horizontal overlap tests pass and the counter has
    /// reached m_CheckCrush. A true result for a non-coin check latches m_CrushCheck, so later
    /// calls return false until the next StartAction or Init.
    /// </summary>
    public bool CheckCrush(UISprite nHero, bool nSuper, bool nCoin)
    {
        if (m_CrushCheck)
        {
            DEF.DEBUG("!!!!!!!!!!!!!!!!!!! DO NOT CRUSH CHECK !!!!!!!!!!!!!!!!!!!");
            return false;
        }
        Vector3 tObstaclePos = this.transform.localPosition;
        Vector3 tHeroPos = nHero.transform.localPosition;
        
        // The hero's hit span is narrower than its sprite: 40% of the width on each side normally,
        // 30% when nSuper. A 50-wide hero at x = 0 spans -20..20, or -15..15 when super.
        float nHalfWidth = nHero.width * 0.4f;
        
        if (nSuper)
            nHalfWidth = nHero.width * 0.3f;

        float tHeroLeft = tHeroPos.x - nHalfWidth;
        float tHeroRight = tHeroPos.x + nHalfWidth;
        float tHeroBottom = tHeroPos.y + nHero.height / 2;
        float tObstacleLeft = tObstaclePos.x - this.GetComponent<UISprite>().width / 2;
        float tObstacleRight = tObstaclePos.x + this.GetComponent<UISprite>().width / 2;

        float tObstacleBottom = tObstaclePos.y - this.GetComponent<UISprite>().height / 2;

        // Hero index 15 has a further 10 units trimmed from each side, which turns the 50-wide
        // example into -10..10.
        if (DEF.GetHeroIndex() == 15)
        {
            tHeroLeft += 10;
            tHeroRight -= 10;
        }

        // Vertical test: the obstacle's y minus half its height must not exceed the hero's y plus
        // half its height.
        if (tObstacleBottom <= tHeroBottom)
        {
            // Either obstacle edge inside the hero span, or the obstacle covering the whole span.
            if ((tObstacleLeft >= tHeroLeft && tObstacleLeft <= tHeroRight)
                || (tObstacleRight >= tHeroLeft && tObstacleRight <= tHeroRight)
                || (tObstacleLeft <= tHeroLeft && tObstacleRight >= tHeroRight))
            {
                // Edges are inclusive, so an obstacle whose left edge is at 20 touches the 50-wide
                // example hero. Even so, a hit counts only from frame 180 on, which is the laser
                // stage.
                if (m_ActionTimer >= m_CheckCrush)
                {
                    if (!nCoin)
                        m_CrushCheck = true;

                    return true;
                }
            }
        }
        
        return false;
    }

    void Update()
    {
        // The counter advances once per rendered frame, not per second, so every stage length
        // below is a frame count. It holds still while screen_game.gGamePause is set.
        if (m_ActionTimer > 0 && !screen_game.gGamePause)
        {
            m_ActionTimer++;
            int nCircleDelayTime = 100;
            int nCircleTime = 80;
            // A game-over before the laser fires (counter under 180) drops the sequence to idle at
            // once and leaves the sprites as they were. Once the laser has fired, the sequence
            // plays to the end.
            if (m_ActionTimer < nCircleDelayTime + nCircleTime && m_GameOver)
            {
                m_ActionTimer = 0;
                return;
            }

            m_CheckCrush = nCircleDelayTime + nCircleTime;
            // Stage 1, frames 2..79: the circles show green on 7 of every 10 frames (counter mod
            // 10 below 7) and grey otherwise.
            if (m_ActionTimer < nCircleTime)
            {
                int nMod = m_ActionTimer % 10;
                if (nMod < 7)
                {
                    m_UICircleUP.color = UG.COLOR(0, 255, 42);
                    m_UICircleDOWN.color = UG.COLOR(0, 255, 42);
                }
                else
                {
                    m_UICircleUP.color = UG.COLOR(77, 77, 77);
                    m_UICircleDOWN.color = UG.COLOR(77, 77, 77);
                }
            }
            else if (m_ActionTimer < nCircleTime + nCircleDelayTime)
            {
                // Stage 2, frames 80..179: a faster red blink, red on 3 of every 5 frames.
                int nMod = m_ActionTimer % 5;
                if (nMod < 3)
                {
                    m_UICircleUP.color = UG.COLOR(255, 0, 0);
                    m_UICircleDOWN.color = UG.COLOR(255, 0, 0);
                }
                else
                {
                    m_UICircleUP.color = UG.COLOR(77, 77, 77);
                    m_UICircleDOWN.color = UG.COLOR(77, 77, 77);
                }


                // 직전에 이펙트 발사
                if (m_ActionTimer >= nCircleTime + nCircleDelayTime - 32)
                {
                    nMod = m_ActionTimer - (nCircleTime + nCircleDelayTime - 32);
                    if (nMod <= 26)
                    {
                        int nIndex = (int)(nMod * 0.5f);
                        m_TempStr.Remove(0, m_TempStr.Length);
                        m_TempStr.Append("play_game_abstacle_ef");
                        m_TempStr.Append(nIndex.ToString());
                    }
                    
                    // The charge effect appears at frame 148, and its sprite advances every 4
                    // frames: vim1 through frame 152, vim2 through 156, and so on up to vim7
                    // through 176. Frames 177..179 keep vim7.
                    if(m_ActionTimer <= nCircleTime + nCircleDelayTime - 28)
                    {
                        m_UIEffectUP.gameObject.SetActive(true);
                        m_UIEffectDOWN.gameObject.SetActive(true);
                        m_UIEffectUP.spriteName = "game_play_vim1";
                        m_UIEffectDOWN.spriteName = "game_play_vim1";
                    }
                    else if (m_ActionTimer <= nCircleTime + nCircleDelayTime - 24)
                    {
                        m_UIEffectUP.spriteName = "game_play_vim2";
                        m_UIEffectDOWN.spriteName = "game_play_vim2";
                    }
                    else if (m_ActionTimer <= nCircleTime + nCircleDelayTime - 20)
                    {
                        m_UIEffectUP.spriteName = "game_play_vim3";
                        m_UIEffectDOWN.spriteName = "game_play_vim3";
                    }
                    else if (m_ActionTimer <= nCircleTime + nCircleDelayTime - 16)
                    {
                        m_UIEffectUP.spriteName = "game_play_vim4";
                        m_UIEffectDOWN.spriteName = "game_play_vim4";
                    }
                    else if (m_ActionTimer <= nCircleTime + nCircleDelayTime - 12)
                    {
                        m_UIEffectUP.spriteName = "game_play_vim5";
                        m_UIEffectDOWN.spriteName = "game_play_vim5";
                    }
                    else if (m_ActionTimer <= nCircleTime + nCircleDelayTime - 8)
                    {
                        m_UIEffectUP.spriteName = "game_play_vim6";
                        m_UIEffectDOWN.spriteName = "game_play_vim6";
                    }
                    else if (m_ActionTimer <= nCircleTime + nCircleDelayTime - 4)
                    {
                        m_UIEffectUP.spriteName = "game_play_vim7";
                        m_UIEffectDOWN.spriteName = "game_play_vim7";
                    }
                }
                
                
            }
            else
            {
                m_UICircleUP.color = UG.COLOR(77, 77, 77);
                m_UICircleDOWN.color = UG.COLOR(77, 77, 77);

                // Camera offsets are applied to its current position each frame. The sequence -3,
                // +6, -5, +4, -2 over frames 180..184 sums to zero, so the camera ends where it
                // started.
                m_TempVec = m_Camera.transform.localPosition;
                // Frame 180 fires the laser: the charge sprites are hidden, the laser is shown and
                // the laser sound plays once.
                if (m_ActionTimer == nCircleTime + nCircleDelayTime)
                {
                    m_UIEffectUP.gameObject.SetActive(false);
                    m_UIEffectDOWN.gameObject.SetActive(false);
                    m_UIVim.gameObject.SetActive(true);
                    m_TempVec.x -= 3;

                    m_Game.SoundEffectPlay(DEF_SOUND.getLazer);
                    
                    
                }
                else if (m_ActionTimer == nCircleTime + nCircleDelayTime + 1)
                {
                    m_TempVec.x += 6;
                }
                else if (m_ActionTimer == nCircleTime + nCircleDelayTime + 2)
                {
                    m_TempVec.x -= 5;
                }
                else if (m_ActionTimer == nCircleTime + nCircleDelayTime + 3)
                {
                    m_TempVec.x += 4;
                }
                else if (m_ActionTimer == nCircleTime + nCircleDelayTime + 4)
                {
                    m_TempVec.x -= 2;
                }
                m_Camera.transform.localPosition = m_TempVec;
                int nLazerTime = 10;
                // Laser width grows from 24 to 28 over frames 180..184, holds at 28 for the 10
                // frames 185..194, then shrinks by 4 per frame from 28 at 195 to 0 at 202. At 203
                // the counter returns to idle and the laser is hidden.
                if (m_ActionTimer < nCircleTime + nCircleDelayTime + 5)
                {
                    m_UIVim.width = 24 + (m_ActionTimer - (nCircleTime + nCircleDelayTime));
                }
                else if (m_ActionTimer < nCircleTime + nCircleDelayTime + 5 + nLazerTime)
                {
                }
                else if (m_ActionTimer < nCircleTime + nCircleDelayTime + 5 + nLazerTime + 8)
                {
                    m_UIVim.width = 28 - ((m_ActionTimer - (nCircleTime + nCircleDelayTime + 5 + nLazerTime)) * 4);
                }
                else
                {
                    m_ActionTimer = 0;
                    m_UIVim.gameObject.SetActive(false);
                }
            }
        }
    }
}
