/*
 * Acts as a thin static bridge to one Java class on Android. Awake creates the AndroidJavaClass
 * only when running on Android, and every static member then forwards to it by method name. So
 * calling any member on another platform, or before Awake, reaches a null AJC. Each SaveData
 * overload and Load getter fetches ApplicationContext again and passes it as the first Java
 * argument, so storing or reading one value costs two JNI calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TJAndroid : MonoBehaviour {

    static AndroidJavaClass AJC;
    void Awake()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AJC = new AndroidJavaClass("com.tj.sdk.TJAndroid");
                break;
        }
    }

    public static void ReviewApp()
    {
        AJC.CallStatic("ReviewApp", "com.android.vending");
    }

    public static void NativeShare(string image)
    {
        AJC.CallStatic("NativeShare", image);
    }

    public static void ShowMessage(string msg)
    {
        AJC.CallStatic("ShowMessage", msg);
    }

    public static void QuitDialog()
    {
        AJC.CallStatic("QuitDialog");
    }

    public static string GetMetaID(string id)
    {
        return AJC.CallStatic<string>("GetMetaID", new object[] { id });
    }


    public static AndroidJavaObject UnityContext
    {
        get { return AJC.CallStatic<AndroidJavaObject>("UnityContext"); }
    }

    public static AndroidJavaObject ApplicationContext
    {
        get { return AJC.CallStatic<AndroidJavaObject>("ApplicationContext"); }
    }

    /// <summary>
    /// The four SaveData overloads differ only in value type, and C# picks the overload by argument
    /// type. SaveData("k", 1) sends an int, while SaveData("k", 1f) sends a float, both to the same
    /// Java method name.
    /// </summary>
    public static void SaveData(string key, string value)
    {
        AJC.CallStatic("SaveData", ApplicationContext, key, value);
    }

    public static string LoadDataString(string key)
    {
        return AJC.CallStatic<string>("LoadDataString", ApplicationContext, key);
    }

    public static void SaveData(string key, int value)
    {
        AJC.CallStatic("SaveData", ApplicationContext, key, value);
    }

    public static int LoadDataInt(string key)
    {
        return AJC.CallStatic<int>("LoadDataInt", ApplicationContext, key);
    }

    public static void SaveData(string key, float value)
    {
        AJC.CallStatic("SaveData", ApplicationContext, key, value);
    }

    public static float LoadDataFloat(string key)
    {
        return AJC.CallStatic<float>("LoadDataFloat", ApplicationContext, key);
    }

    public static void SaveData(string key, bool value)
    {
        AJC.CallStatic("SaveData", ApplicationContext, key, value);
    }

    public static bool LoadDataBoolean(string key)
    {
        return AJC.CallStatic<bool>("LoadDataBoolean", ApplicationContext, key);
    }

}
