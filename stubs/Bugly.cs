// Stand-in for the Bugly crash-reporting SDK: each call prints one line, and the app's unhandled exceptions
// print a crash line with the app id given to InitWithAppId.
using System;

public class BuglyAgent
{
    static string AppId;

    public static void ConfigDebugMode(bool enable)
    {
        Console.WriteLine("BuglyAgent.ConfigDebugMode " + enable);
    }

    public static void InitWithAppId(string appId)
    {
        AppId = appId;
        Console.WriteLine("BuglyAgent.InitWithAppId " + appId);
    }

    public static void EnableExceptionHandler()
    {
        AppDomain.CurrentDomain.UnhandledException -= OnCrash;
        AppDomain.CurrentDomain.UnhandledException += OnCrash;
        Console.WriteLine("BuglyAgent.EnableExceptionHandler");
    }

    static void OnCrash(object sender, UnhandledExceptionEventArgs e)
    {
        Console.WriteLine("BuglyAgent crash for app " + AppId + ": " + e.ExceptionObject);
    }
}
