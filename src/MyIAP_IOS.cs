/*
 * Bridges purchases to native iOS code through imported internal functions and receives string
 * results back in its public methods. A purchase reads the product id from the static gProductID,
 * which must be set before BuyItem; the same field is handed to MyIAP.BuyProductIOS when the
 * result reports a purchase. A loading overlay under UI Root is shown while buying, hidden by
 * PurchaseLoaded, and reused to show verification errors.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class MyIAP_IOS : MonoBehaviour
{

    private static MyIAP_IOS _instance;

    /// <summary>
    /// __Internal binds to functions linked into the iOS app binary itself, so these calls resolve
    /// only in an iOS player.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void MyiOSInAppInit();

    [DllImport("__Internal")]
    private static extern void MyiOSBuyItem(string strProductId);

    [DllImport("__Internal")]
    private static extern void MyiOSRestoreCompletedTransactions();

    public static string gProductID = string.Empty;
    string m_Log;

    public static MyIAP_IOS GetInstance()
    {
        if (_instance == null) _instance = new GameObject("MyIAP_IOS").AddComponent<MyIAP_IOS>();
        return _instance;
    }

    public void InAppInit()
    {
        MyiOSInAppInit();
    }

    public void BuyItem()
    {
        Debug.Log("MyIAP_IOS : " + gProductID);

        GameObject.Find("UI Root").transform.Find("MyLoading").gameObject.SetActive(true);
        GameObject.Find("UI Root").transform.Find("MyLoading").GetComponent<MyLoading>().Loading();

        MyiOSBuyItem(gProductID);
    }

    public void PurchaseLoaded(string strResult)
    {
        GameObject.Find("UI Root").transform.Find("MyLoading").gameObject.SetActive(false);
    }

    public void ResultBuyItem(string strResult)
    {
        // Any result other than these two strings counts as a purchase, credited for gProductID
        // rather than for anything carried in strResult.
        if(strResult.Equals("cancelIAP") || strResult.Equals("faileIAP"))
        {
            Debug.Log(" ################# IOS Manager : Cancle IAP ################# : ");
        }
        else
        {
            Debug.Log(" ################# IOS Manager : Buy IAP ################# : ");
            MyIAP.GetInstance().BuyProductIOS(gProductID);
        }
    }

    public void Verification(string nMsg)
    {
        GameObject.Find("UI Root").transform.Find("MyLoading").gameObject.SetActive(true);
        GameObject.Find("UI Root").transform.Find("MyLoading").GetComponent<MyLoading>().Error(nMsg);
    }

    public void RestoreCompletedTransactions()
    {
        MyiOSRestoreCompletedTransactions();
    }

    public void ResultRestoreItem(string strRestoreItemId)
    {
        SetLog("ResultRestoreItem " + strRestoreItemId);
        MyIAP.GetInstance().BuyProductIOS(strRestoreItemId);
    }

    public void SetLog(string _strLog)
    {
        m_Log = _strLog;
        Debug.Log(m_Log);
    }

    public string GetLog()
    {
        return m_Log;
    }
}
