/*
 * Drives one cell of the shop's hero list. Init stores the cell's index and character art, and
 * Reset rebuilds the cell from DEF. An index at or past HERO_MAX shows a placeholder. A locked
 * hero shows a lock back with its price, or a special back for index 1. An unlocked hero shows a
 * selected or unselected back. A click starts a squash-and-stretch animation, and on its first
 * tick the cell selects the hero and refreshes the list through screen_shop, opens pop_shop_buy,
 * or marks the shop to close once the animation ends.
 */
using UnityEngine;
using System.Text;
public class list_item_shop : MonoBehaviour {

    private int m_Index;
    private int m_SelectMotion;
    private Vector3 m_TempVec;
    private bool m_Close;
    private int m_NewTimer;
    private UISprite m_UICharactor;
    private UISprite m_UIBack;
    private UILabel m_UIPrice;
    private UISprite m_UINew;
    private UISprite m_UIGage;

    private screen_shop m_UIShop;
    private pop_shop_buy m_POPBuy;
    private screen_game m_Game;
    private StringBuilder m_TempStr = new StringBuilder();
    //----------------------------------------------------
    void Awake()
    {
        // The child names and the UI Root path must exist in the scene, because Find is used
        // without checks.
        m_UICharactor = transform.Find("charactor").GetComponent<UISprite>();
        m_UIPrice = transform.Find("price").GetComponent<UILabel>();
        m_UINew = transform.Find("new").GetComponent<UISprite>();
        m_UIBack = transform.GetComponent<UISprite>();
        m_UIShop = GameObject.Find("UI Root").transform.Find("screen_shop").GetComponent<screen_shop>();
        m_POPBuy = m_UIShop.transform.Find("pop_shop_buy").GetComponent<pop_shop_buy>();
        m_UIGage = transform.Find("gage").GetComponent<UISprite>();
        m_Game = GameObject.Find("UI Root").transform.Find("screen_game").GetComponent<screen_game>();
    }
	void Update()
    {
        Update_SelectMotion();
        Update_NewMotion();
    }

    public void Init(int nIndex)
    {
        m_Index = nIndex;
        // Init fixes the index that Reset and the click logic later read through m_Index.
        m_UICharactor.spriteName = Datamager.GET_FROND_FRAME(nIndex, 1);

        Reset(nIndex);
    }
    public void Reset(int nIndex)
    {
        m_UIGage.gameObject.SetActive(false);

        if (nIndex >= DEF.HERO_MAX)
        {
            m_UIBack.spriteName = "shop_back_update";
            m_UINew.gameObject.SetActive(false);
            m_UICharactor.gameObject.SetActive(false);
            m_UIPrice.gameObject.SetActive(false);
            return;
        }

        m_Close = false;
        m_UIPrice.text = Datamager.PLAYER_PRICE(m_Index).ToString();

        // A positive gHeroNew entry starts the badge animation, and 0 stops it.
        if (DEF.gHeroNew[nIndex] > 0)
        {
            m_NewTimer = 1;
            m_UINew.gameObject.SetActive(true);
        }
        else
        {
            m_NewTimer = 0;
            m_UINew.gameObject.SetActive(false);
        }

        m_UICharactor.MakePixelPerfect();
        m_UICharactor.width = (int)(Datamager.PLAYER_FRONT_WIDTH(nIndex) * 0.7f);
        m_UICharactor.height = (int)(Datamager.PLAYER_FRONT_HEIGHT(nIndex) * 0.7f);
        // The sprite is anchored by its bottom edge. For example, a height of 140 gives y = -22 +
        // 70 = 48, and index 15 uses -5 as its base.
        if (nIndex == 15) m_TempVec.Set(0, -5 + m_UICharactor.height *0.5f, 1f);
        else m_TempVec.Set(0, -22 + m_UICharactor.height * 0.5f, 1f);
        m_UICharactor.transform.localPosition = m_TempVec;

        // The price stays hidden unless the locked, non-index-1 branch below shows it.
        m_UIPrice.gameObject.SetActive(false);
        m_UICharactor.gameObject.SetActive(true);

        // A value of 100 counts as unlocked, and anything lower is treated as locked.
        if (DEF.GetHeroOpen(nIndex) < 100)
        {
            if(m_Index == 1)
            {
                m_UIBack.spriteName = "shop_back_facebook";
                m_UICharactor.gameObject.SetActive(false);
                m_UIGage.gameObject.SetActive(false);
            }else
            {
                m_UIBack.spriteName = "shop_back_lock";
                m_UIPrice.gameObject.SetActive(true);
                m_UICharactor.GrayScale(true);
            }
        }
        else
        {
            if (DEF.GetHeroIndex() == m_Index)
            {
                m_UIBack.spriteName = "shop_back_select";
            }
            else
            {
                m_UIBack.spriteName = "shop_back_unselect";
            }
            m_UICharactor.GrayScale(false);
        }
    }
    public void OnClick()
    {
        if (m_Index < DEF.HERO_MAX)
        {
            // The motion restarts from 1 on every click, so a repeated click repeats the action.
            m_SelectMotion = 1;
            m_Game.SoundEffectPlay(DEF_SOUND.getHeroSelect);
        }
    }
    void Update_SelectMotion()
    {
        if (m_SelectMotion > 0)
        {
            m_SelectMotion++;
            // The counter becomes 2 on the first Update after the click, so the action runs once
            // at the start of the motion.
            if (m_SelectMotion == 2)
            {
                if (DEF.GetHeroOpen(m_Index) == 100)
                {
                    if (DEF.GetHeroIndex() != m_Index)
                    {
                        DEF.SetHeroIndex(m_Index);
                        m_UIShop.ListReset();
                    }
                    else
                    {
                        // The hero is already selected, so the shop is only closed, after the
                        // animation ends.
                        m_Close = true;
                    }
                }
                else
                {
                    m_POPBuy.Open(m_Index);
                }
            }

            float nX = 1;
            float nY = 1;
            // For ticks 2–7, x grows from 1.01 to 1.06 while y shrinks. Ticks 8–12 reverse this,
            // from 0.99 down to 0.95. Ticks 13–17 stretch again up to 1.04, and ticks 18–22 run x
            // from 1.01 down to 0.97.
            if (m_SelectMotion < 8)
            {
                nX += 0.01f * (m_SelectMotion - 1);
                nY -= 0.01f * (m_SelectMotion - 1);
            }
            else if (m_SelectMotion < 13)
            {
                nX -= 0.01f * (m_SelectMotion - 7);
                nY += 0.01f * (m_SelectMotion - 7);
            }
            else if (m_SelectMotion < 18)
            {
                nX += 0.01f * (m_SelectMotion - 13);
                nY -= 0.01f * (m_SelectMotion - 13);
            }
            else if (m_SelectMotion < 23)
            {
                nX -= 0.01f * (m_SelectMotion - 19);
                nY += 0.01f * (m_SelectMotion - 19);
            }
            else
            {
                // At tick 23 the scale returns to 1 and the motion stops. Only then is the shop
                // closed if it was marked.
                m_SelectMotion = 0;
                if (m_Close) m_UIShop.OnClick_Close();
            }

            m_TempVec.Set(nX, nY, 1f);
            m_UIBack.transform.localScale = m_TempVec;
        }
    }
    void Update_NewMotion()
    {
        if (m_NewTimer > 0)
        {
            m_NewTimer++;
            // Every 4 ticks the badge advances, looping through shop_new_1 to shop_new_8, so one
            // loop takes 32 ticks.
            int nFrame = (m_NewTimer / 4) % 8 + 1;
            m_TempStr.Remove(0, m_TempStr.Length);
            m_TempStr.Append("shop_new_");
            m_TempStr.Append(nFrame.ToString());
            m_UINew.spriteName = m_TempStr.ToString();
        }
    }
}
