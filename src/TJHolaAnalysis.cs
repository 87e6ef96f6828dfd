/*
 * Forwards three analytics calls to the phone's native side. On iOS they go through functions
 * linked into the player, and on Android through static methods of a Java class that Awake looks
 * up. On any other platform each call returns without effect.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class TJHolaAnalysis : MonoBehaviour {

    /// <summary>
    /// Only Awake sets this, and only on Android, so the Android branches need Awake to have run
    /// first; on other platforms it stays null.
    /// </summary>
    static AndroidJavaClass AJC = null;

    void Awake()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AJC = new AndroidJavaClass("com.tj.sdk.TJHolaAnalysis");
                break;
        }
    }

    [DllImport("__Internal")]
    private static extern void TJHolaAnalysis_GuestLogin();

    [DllImport("__Internal")]
    private static extern void TJHolaAnalysis_GAPLog();

    [DllImport("__Internal")]
    private static extern void TJHolaAnalysis_Count(string id);

    public static void GuestLogin()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                TJHolaAnalysis_GuestLogin();
                break;
            case RuntimePlatform.Android:
                AJC.CallStatic("GuestLogin");
                break;
            default:
                return;
        }
    }

    public static void GAPLog()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                TJHolaAnalysis_GAPLog();
                break;
            case RuntimePlatform.Android:
                AJC.CallStatic("GAPLog");
                break;
            default:
                return;
        }
    }

    public static void Count(string id)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                TJHolaAnalysis_Count(id);
                break;
            case RuntimePlatform.Android:
                AJC.CallStatic("Count", id);
                break;
            default:
                return;
        }
    }
}
