using UnityEngine;
using UnityEngine.SceneManagement;

// The Unity player's part: runs as the phone that its argument names (android or ios), opens the first scene
// holding every component of src/ with sample Inspector values, and closes it.
public class Program {

    static void Main(string[] args)
    {
        switch (args.Length > 0 ? args[0] : null)
        {
            case "ios":
                Application.platform = RuntimePlatform.IPhonePlayer;
                break;
            case "android":
                Application.platform = RuntimePlatform.Android;
                break;
        }
        SceneManager.LoadScene(FirstScene());
        SceneManager.UnloadScene();
    }

    public static MonoBehaviour[] FirstScene()
    {
        return new MonoBehaviour[] {
            new TJAPP { AppId_android = "com.example.game", AppId_ios = "1234567890" },
            new TJAndroid(),
            new TJiOS(),
            new TJGA { channelId = "example" },
            new TJHolaAnalysis(),
            new TJReYunAPI { AppID = "example-reyun-appid" },
            new TJUMAnalytics { appKey_android = "umeng-android-key", appKey_ios = "umeng-ios-key" },
            new TJBugly { appid_android = "bugly-android-id", appid_ios = "bugly-ios-id" },
            new TJAppsFlyer { appKey = "appsflyer-key" },
            new TJGooglePlay(),
            new TJGooglePurchase { base64PublicKey = "example-public-key", restoreList = new string[] { "remove_ads" } },
            new TJApplePurchase(),
            new TJOPPOOffline() };
    }
}
