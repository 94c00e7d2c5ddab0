/*
 * Starts in-app purchases and restores and turns a completed purchase into coins on screen and in
 * saved data. Purchases go to the Android side through MyAndroidPlugin by product code, while iOS
 * initialisation and restores go to MyIAP_IOS, whose result callbacks come back into
 * BuyProductIOS. The result handlers match the product id by prefix and pass a canonical tier name
 * to ShowBuyResult, which opens the coin popup, records the purchase with MyParse and saves.
 */
using UnityEngine;

public class MyIAP : MonoBehaviour
{

	private static MyIAP _instance;
	/// <summary>
	/// Remembers the last Android product code sent for purchase.
	/// </summary>
	private string m_BuyCode;

    public static MyIAP GetInstance()
	{
		if(_instance == null) _instance = new GameObject("MyIAP").AddComponent<MyIAP>();
		return _instance;
	}

    public void InAppInit()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            MyIAP_IOS.GetInstance().InAppInit();
        }
    }
   
	/// <summary>
	/// Only the Android code is sent; the request is asynchronous and its outcome arrives
	/// separately.
	/// </summary>
	public void BuyItem(string nAndroid_Product, string nIOS_Product)
	{
        DEF.DEBUG("BuyItem : " + nAndroid_Product);

        m_BuyCode = nAndroid_Product;
       
        MyAndroidPlugin.GetInstance().CallJavaFunc("IAP_BuyItem", nAndroid_Product);
	}

    public void RestoreItem()
    {
        MyIAP_IOS.GetInstance().RestoreCompletedTransactions();
    }

    void BuyProduct(string nProduct)
	{
        DEF.DEBUG("################### BUY or RESTORE RESULT #######################################");
        DEF.DEBUG("nProduct : " + nProduct);

        if (nProduct.StartsWith("1_dollar"))
        {
            ShowBuyResult("1_dollar");
        }
        else if (nProduct.StartsWith("2_dollar"))
        {
            ShowBuyResult("2_dollar");
        }
        else if (nProduct.StartsWith("5_dollar"))
        {
            ShowBuyResult("5_dollar");
        }

        DEF.DEBUG("#################################################################################");
	}

    public void BuyProductIOS(string nProduct)
    {
        DEF.DEBUG("################### BUY or RESTORE RESULT #######################################");
        DEF.DEBUG("nProduct : " + nProduct);

        // Matching is by prefix, so an id such as 2_dollar_pack maps to the 2_dollar tier; an id
        // matching no prefix only logs.
        if (nProduct.StartsWith("1_dollar"))
        {
            ShowBuyResult("1_dollar");
        }
        else if (nProduct.StartsWith("2_dollar"))
        {
            ShowBuyResult("2_dollar");
        }
        else if (nProduct.StartsWith("5_dollar"))
        {
            ShowBuyResult("5_dollar");
        }

        DEF.DEBUG("#################################################################################");
    }

    /// <summary>
    /// Each tier sets a coin amount and a purchase index: 1_dollar gives 1000 coins and index 0,
    /// 2_dollar 2400 and 1, 5_dollar 7000 and 2. The popup object is activated before Open is
    /// called on it, and DEF.SAVE runs even when no tier matched.
    /// </summary>
    void ShowBuyResult(string nProduct)
    {
        bool nResult = false;
        if (nProduct.Equals("1_dollar"))
        {
            GameObject.Find("UI Root").transform.Find("screen_get_coin").gameObject.SetActive(true);
            GameObject.Find("UI Root").transform.Find("screen_get_coin").GetComponent<screen_get_coin>().Open(1000);

            MyParse.BUY_COIN(0);
            nResult = true;
        }
        else if (nProduct.Equals("2_dollar"))
        {
            GameObject.Find("UI Root").transform.Find("screen_get_coin").gameObject.SetActive(true);
            GameObject.Find("UI Root").transform.Find("screen_get_coin").GetComponent<screen_get_coin>().Open(2400);

            MyParse.BUY_COIN(1);
            nResult = true;
        }
        else if (nProduct.Equals("5_dollar"))
        {
            GameObject.Find("UI Root").transform.Find("screen_get_coin").gameObject.SetActive(true);
            GameObject.Find("UI Root").transform.Find("screen_get_coin").GetComponent<screen_get_coin>().Open(7000);

            MyParse.BUY_COIN(2);
            nResult = true;
        }

        DEF.SAVE();

        if (nResult)
        {
        }
    }
}
