/*
 * Configures Bugly crash reporting each time the component is enabled, using the app id for the
 * running platform.
 */
using System.Timers;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TJBugly : MonoBehaviour
{
    public string appid_android;
    public string appid_ios;

    void OnEnable()
    {
        //关闭调试模式

        string appId = null;
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                appId = appid_android;
                break;
            case RuntimePlatform.IPhonePlayer:
                appId = appid_ios;
                break;
        }
        BuglyAgent.ConfigDebugMode(false);
        // On platforms other than Android and iPhone, appId stays null and is passed on as is.
        BuglyAgent.InitWithAppId(appId);

        BuglyAgent.EnableExceptionHandler();
    }
    void OnDisable()
    {
        //取消注销, 如无特殊必要, 不建议做任何操作
    }
}
