/*
 * Starts the AppsFlyer SDK and reports purchase events, through a native plugin on iOS or a Java
 * class on Android. Awake creates the Java class, and Start initialises the SDK with the inspector
 * appKey and TJAPP.AppId. PurchaseEvent forwards a product id and price, and does nothing on other
 * platforms.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class TJAppsFlyer : MonoBehaviour {

    static AndroidJavaClass AJC = null;
    public string appKey;

    void Awake()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AJC = new AndroidJavaClass("com.tj.sdk.TJAppsFlyer");
                break;
        }
    }
    
	// Use this for initialization
	void Start () {
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                // Unity runs every Awake in a loaded scene before any Start, so TJAPP.Instance is
                // already set if TJAPP is active in the same scene.
                TJAppsFlyer_Init(appKey, TJAPP.AppId);
                break;
            case RuntimePlatform.Android:
                AJC.CallStatic("Init", appKey, TJAPP.AppId);
                break;
        }
    }

    [DllImport("__Internal")]
    private static extern void TJAppsFlyer_Init(string appkey, string appid);

    [DllImport("__Internal")]
    private static extern void TJAppsFlyer_EventPurchase(string pid,float price);

    public static void PurchaseEvent(string pid, float price)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                TJAppsFlyer_EventPurchase(pid, price);
                break;
            case RuntimePlatform.Android:
                AJC.CallStatic("PurchaseEvent", pid, price);
                break;
            default:
                return;
        }
    }
}
