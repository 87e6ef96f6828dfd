/*
 * Checks that loading the example's first scene starts each component on Android and on iOS with
 * the Inspector values from Program.FirstScene. It also checks that TJAPP, TJAndroid and TJiOS
 * hand calls and data to the platform's side. Each check reads the console output that Scene.Load
 * captures, or the values the components give back.
 */
using UnityEngine;
using Xunit;

public class SceneTests {

    [Fact]
    public void SceneStartsEachComponentOnEachPlatform()
    {
        var output = Scene.Load(RuntimePlatform.Android).ToString();
        Assert.Contains("BuglyAgent.InitWithAppId bugly-android-id", output);
        Assert.Contains("Umeng.Analytics.StartWithAppKeyAndChannelId umeng-android-key example", output);
        Assert.Contains("com.tj.sdk.TJAppsFlyer.Init(appsflyer-key, com.example.game)", output);
        Assert.Contains("com.tj.sdk.TJHolaAnalysis.GAPLog()", output);
        Assert.Contains("com.tj.sdk.TJGooglePlay.Init()", output);
        Assert.Contains("com.tj.sdk.TJGooglePurchase.SetRestoreList(0, [remove_ads])", output);
        // Only the start of OPPO's Init call is checked, so its arguments are left open.
        Assert.Contains("com.tj.sdk.TJOPPOOffline.Init(", output);
        Assert.Contains("WWW POST http://log.reyun.com/receive/rest/loggedin", output);

        output = Scene.Load(RuntimePlatform.IPhonePlayer).ToString();
        Assert.Contains("BuglyAgent.InitWithAppId bugly-ios-id", output);
        Assert.Contains("Umeng.Analytics.StartWithAppKeyAndChannelId umeng-ios-key example", output);
        Assert.Contains("TJAppsFlyer_Init appsflyer-key 1234567890", output);
        Assert.Contains("TJHolaAnalysis_GAPLog", output);
        // On iOS nothing may reach the Google purchase Java class.
        Assert.DoesNotContain("com.tj.sdk.TJGooglePurchase", output);
    }

    [Fact]
    public void AppIdAndUrlFollowThePlatform()
    {
        Scene.Load(RuntimePlatform.Android);
        // AppId takes AppId_android or AppId_ios by platform, and AppUrl builds the store address
        // from it: com.example.game gives the Play page and 1234567890 the iTunes page.
        Assert.Equal("com.example.game", TJAPP.AppId);
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game", TJAPP.AppUrl);
        Scene.Load(RuntimePlatform.IPhonePlayer);
        Assert.Equal("1234567890", TJAPP.AppId);
        Assert.Equal("https://itunes.apple.com/app/id1234567890", TJAPP.AppUrl);
    }

    [Fact]
    public void MessagesAndReviewsReachThePlatformsSide()
    {
        var output = Scene.Load(RuntimePlatform.Android);
        TJAPP.ShowMessage("购买成功");
        TJAPP.ReviewApp();
        Assert.Contains("com.tj.sdk.TJAndroid.ShowMessage(购买成功)", output.ToString());
        // On Android the review call passes the Play Store package com.android.vending, while on
        // iOS it passes the app id.
        Assert.Contains("com.tj.sdk.TJAndroid.ReviewApp(com.android.vending)", output.ToString());

        output = Scene.Load(RuntimePlatform.IPhonePlayer);
        TJAPP.ShowMessage("购买成功");
        TJAPP.ReviewApp();
        Assert.Contains("TJiOS_ShowMessage 购买成功", output.ToString());
        Assert.Contains("TJiOS_ReviewApp 1234567890", output.ToString());
    }

    [Fact]
    public void AndroidGivesBackSavedData()
    {
        Scene.Load(RuntimePlatform.Android);
        TJAndroid.SaveData("name", "player");
        TJAndroid.SaveData("coins", 120);
        TJAndroid.SaveData("volume", 0.5f);
        TJAndroid.SaveData("music", true);
        Assert.Equal("player", TJAndroid.LoadDataString("name"));
        Assert.Equal(120, TJAndroid.LoadDataInt("coins"));
        Assert.Equal(0.5f, TJAndroid.LoadDataFloat("volume"));
        Assert.True(TJAndroid.LoadDataBoolean("music"));
    }

    [Fact]
    public void iOSScreenSizeIsParsed()
    {
        Scene.Load(RuntimePlatform.IPhonePlayer);
        // 750 by 1334 is what the iOS side reports, which TJiOS must turn into a Vector2.
        Assert.Equal(750f, TJiOS.ScreenSize.x);
        Assert.Equal(1334f, TJiOS.ScreenSize.y);
    }
}
