/*
 * Drives Google Play billing through a Java class on Android. Start passes the inspector public
 * key and restore list to Java, and OnDestroy disposes the class. Purchase registers the callback
 * with CallBackManager and sends the returned key with the product id. The result handler reads
 * that key back from the first field to find the callback. Callbacks for purchased items are kept
 * in Payment, so a LogPayment message can rerun them with PayResult.统计 after storing fields four
 * and five in PurchaseData and DataSignature.
 */
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TJGooglePurchase : MonoBehaviour {

    static AndroidJavaClass AJC = null;

    public string base64PublicKey;
    public string[] restoreList;

    void Awake()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AJC = new AndroidJavaClass("com.tj.sdk.TJGooglePurchase");
                break;
        }
    }

    void Start () {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AJC.CallStatic("Init", new object[] { base64PublicKey});
                // The list is sent in one object array with a leading 0.
                AJC.CallStatic("SetRestoreList", new object[] { 0,restoreList });
                break;
        }
    }

    void OnDestroy()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AJC.CallStatic("Dispose");
                break;
        }
    }

    public static void Purchase(string pid, CallBackInfo cbi)
    {
        AJC.CallStatic("Purchase",pid,CallBackManager.Set(cbi));
    }

    /// <summary>
    /// Every Restore call shares this one field, so the Restored, Completed and Failed branches
    /// need Restore to have run first.
    /// </summary>
    static CallBackInfo RestoreCBI = null;
    public static void Restore(CallBackInfo cbi)
    {
        RestoreCBI = cbi;
        AJC.CallStatic("Restore");
    }

    static Dictionary<string, CallBackInfo> Payment = new Dictionary<string, CallBackInfo>();

    public static string PurchaseData = null;
    public static string DataSignature = null;
    public void TJGooglePurchase_OnPayResult(string param)
    {
        Debug.Log("TJGooglePurchase_OnPayResult = " + param);
        // For "k|Purchase|Purchased", k fetches the callback, which is stored in Payment and run
        // with PayResult.成功. A later "k|LogPayment|d|s" sets PurchaseData to d and DataSignature
        // to s before running it again.
        var args = param.Split('|');
        var cbk = args[0];
        switch (args[1])
        {
            case "Purchase":
                switch (args[2])
                {
                    case "Purchased":
                        Payment[cbk] = CallBackManager.Get(cbk, true);
                        Payment[cbk].Run(CallBackManager.PayResult.成功);
                        break;
                    case "Failed":
                        CallBackManager.Get(cbk, true).Run(CallBackManager.PayResult.失败);
                        break;
                    case "Restored":
                        // In this case the first field is passed to the restore callback instead
                        // of being used as a lookup key.
                        RestoreCBI.Run(cbk);
                        break;
                    case "Error":
                        CallBackManager.Get(cbk, true).Run(CallBackManager.PayResult.错误);
                        break;
                }
                break;
            case "Restore":
                switch (args[2])
                {
                    case "Completed":
                        RestoreCBI.Run(CallBackManager.RestoreResult.成功);
                        break;
                    case "Failed":
                        RestoreCBI.Run(CallBackManager.RestoreResult.失败);
                        break;
                }
                break;
            case "LogPayment":
                if (Payment.ContainsKey(cbk))
                {
                    PurchaseData = args[3];
                    DataSignature = args[4];
                    Payment[cbk].Run(CallBackManager.PayResult.统计);
                }
                break;
        }
    }
}
