/*
 * Wraps a Java Google Play bridge on Android: Awake creates the class, Start calls Init, and
 * Connect, SubmitScore and ShowLeaderboards forward to it. Connect registers its callback with
 * CallBackManager and keeps the returned key in ConnectCBK. TJGooglePlay_OnConnectResult then maps
 * the reported connection state to a ConnectResult for that callback.
 */
using System.Timers;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TJGooglePlay : MonoBehaviour {

    static AndroidJavaClass AJC = null;


    /// <summary>
    /// This is a single slot, so a second Connect before the first result replaces the key that the
    /// result handler will look up.
    /// </summary>
    static string ConnectCBK;

    void Awake()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AJC = new AndroidJavaClass("com.tj.sdk.TJGooglePlay");
                break;
        }
    }

    void Start()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AJC.CallStatic("Init");
                break;
        }
    }

    public static bool IsConnected
    {
        get { return AJC.CallStatic<bool>("IsConnected"); }
    }

    public static void Connect(CallBackInfo cbi)
    {
        if (cbi == null) cbi = new CallBackInfo();
        ConnectCBK = CallBackManager.Set(cbi);
        AJC.CallStatic("Connect");
    }

    public static void SubmitScore(string id, long score)
    {
        AJC.CallStatic("SubmitScore", id, score);
    }

    public static void ShowLeaderboards(string id)
    {
        AJC.CallStatic("ShowLeaderboards", id);
    }

    public void TJGooglePlay_OnConnectResult(string param)
    {

        Debug.Log("TJGooglePlay_OnConnectResult = " + param);
        var args = param.Split('|');
        // Only the second field is read. "x|onConnectionSuspended" and "x|onConnectionFailed" both
        // give ConnectResult.失败, and any other state runs nothing.
        switch (args[1])
        {
            case "onConnected":
                CallBackManager.Get(ConnectCBK, true).Run(CallBackManager.ConnectResult.成功);
                break;
            case "onConnectionSuspended":
                CallBackManager.Get(ConnectCBK, true).Run(CallBackManager.ConnectResult.失败);
                break;
            case "onConnectionFailed":
                CallBackManager.Get(ConnectCBK, true).Run(CallBackManager.ConnectResult.失败);
                break;
        }
    }
}
