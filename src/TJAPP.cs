/*
 * Resolves the app's identity per platform and routes a few native calls. The scene component
 * holds the iOS and Android ids in inspector fields, and Awake publishes it as the static
 * Instance. The static AppId, AppUrl, ShowMessage and ReviewApp then branch on
 * Application.platform and forward to TJiOS or TJAndroid.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TJAPP : MonoBehaviour {
    public string AppId_android;
    public string AppId_ios;


    /// <summary>
    /// Only Awake sets this. On iPhone or Android, AppId and AppUrl read it directly, so a TJAPP
    /// must have awoken before either is used.
    /// </summary>
    static private TJAPP Instance;
    void Awake()
    {
        Instance = this;
    }

    public static string AppId
    {
        get
        {
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    return Instance.AppId_ios;
                case RuntimePlatform.Android:
                    return Instance.AppId_android;
                // Editor and desktop builds get a fixed placeholder here and a fixed web address
                // from AppUrl, not a store id.
                default:
                    return "AppId";
            }
        }
    }

    public static string AppUrl
    {
        get
        {
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    return "https://itunes.apple.com/app/id" + Instance.AppId_ios;
                case RuntimePlatform.Android:
                    return "https://play.google.com/store/apps/details?id="+Instance.AppId_android;
                default:
                    return "https://www.baidu.com/";
            }
        }
    }

    public static void ShowMessage(string msg)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                TJiOS.ShowMessage(msg);
                break;
            case RuntimePlatform.Android:
                TJAndroid.ShowMessage(msg);
                break;
            default:
                break;
        }
    }

    public static void ReviewApp()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                // The iOS review call needs the store id, but the Android call takes no argument.
                TJiOS.ReviewApp(AppId);
                break;
            case RuntimePlatform.Android:
                TJAndroid.ReviewApp();
                break;
            default:
                break;
        }
    }

}
