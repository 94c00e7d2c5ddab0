/*
 * Animates a bonus-coin popup while it is shown: each tick spins the light child and pulses the
 * coin's scale, and a click just hides the popup.
 */
using UnityEngine;
using LitJson;

public class coin_ad : MonoBehaviour
{
    int m_Timer;
    float m_Frame = 0;

    void Start()
    {

    }

    void Update()
    {
        // Ticks at most about every 0.03 s. Time beyond the threshold is dropped, because the
        // accumulator resets to 0 instead of subtracting.
        m_Frame += Time.deltaTime;
        if (m_Frame > 0.03f)
            m_Frame = 0;
        else
            return;
        if (m_Timer > 0)
        {
            m_Timer++;
            int nGap = m_Timer - 2;
            transform.Find("light").Rotate(new Vector3(0, 0, 30));
            // Six-tick scale cycle of 0.95, 1.0, 1.05, 1.1, 1.05, 1.0. The first tick after
            // enabling has m_Timer 2, so nGap is 0 and the scale is 0.95.
            if (nGap % 6 == 0)
                transform.Find("coin").Find("10coin").transform.localScale = new Vector3(0.95f, 0.95f, 1.0f);
            else if (nGap % 6 == 1)
                transform.Find("coin").Find("10coin").transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            else if (nGap % 6 == 2)
                transform.Find("coin").Find("10coin").transform.localScale = new Vector3(1.05f, 1.05f, 1.0f);
            else if (nGap % 6 == 3)
                transform.Find("coin").Find("10coin").transform.localScale = new Vector3(1.1f, 1.1f, 1.0f);
            else if (nGap % 6 == 4)
                transform.Find("coin").Find("10coin").transform.localScale = new Vector3(1.05f, 1.05f, 1.0f);
            else if (nGap % 6 == 5)
                transform.Find("coin").Find("10coin").transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
    }

    /// <summary>
    /// UI가 표시가 되면 호출한다. 초기화를 진행한다. 
    /// </summary>
    void OnEnable()
    {
        // Any positive value starts the animation, and 1 makes the first tick use nGap 0.
        m_Timer = 1;
    }

    /// <summary>
    /// 보너스 코인이 클릭 되었을때 호출해준다.
    /// </summary>
    public void Clicked()
    {
        gameObject.SetActive(false);
    }
}
