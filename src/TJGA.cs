/*
 * Fans analytics calls out to several services. Awake publishes the component as Instance, so
 * ChannelId can expose the inspector value statically. Start waits a frame, then runs the ReYun
 * install, startup, register and login calls, followed by the Hola guest login and log. Event goes
 * to four services, while the page, level and item calls go to Umeng and, for pages and levels, to
 * TalkingData missions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TJGA : MonoBehaviour {
    static TJGA Instance = null;
    public string channelId;
    
    public static string ChannelId
    {
        get
        {
            return Instance.channelId;
        }
    }

    void Awake()
    {
        Instance = this;
    }

    IEnumerator Start ()
    {
        // Yielding a plain value like 1 resumes the coroutine on the next frame.
        yield return 1;
        TJReYunAPI.Install();

        TJReYunAPI.Startup();//( 开始)

        TJReYunAPI.Register();//(注册)

        TJReYunAPI.Loggedin();//(登陆)

        TJHolaAnalysis.GuestLogin();//载入HolaA统计
        TJHolaAnalysis.GAPLog();
    }
    public static void Event(string id)
    {
        TJHolaAnalysis.Count(id);
        Umeng.Analytics.Event(id);
        TalkingDataGA.OnEvent(id, null);
        TJReYunAPI.Event(id);
        Debug.Log("TJGA Event = "+id);
    }

    public static void PageBegin(string id)
    {
        Umeng.Analytics.PageBegin(id);
        TDGAMission.OnBegin(id);
    }

    public static void PageEnd(string id)
    {
        Umeng.Analytics.PageEnd(id);
        TDGAMission.OnCompleted(id);
    }
    public static void StartLevel(string id)
    {
        Umeng.GA.StartLevel(id);
        TDGAMission.OnBegin(id);
    }

    public static void FinishLevel(string id)
    {
        Umeng.GA.FinishLevel(id);
        TDGAMission.OnCompleted(id);
    }

    public static void FailLevel(string id, string cause = null)
    {
        Umeng.GA.FailLevel(id);
        TDGAMission.OnFailed(id, cause);
    }

    public static void SetUserLevel(int lv)
    {
        Umeng.GA.SetUserLevel(lv);
    }

    /// <summary>
    /// Umeng takes the parameters in a different order: Use("gem", 2.5f) calls Umeng.GA.Use("gem",
    /// 1, 2.5f).
    /// </summary>
    public static void Use(string id, float price,int num=1)
    {
        Umeng.GA.Use(id, num, price);
    }
    public static void Bonus(string id, float price, int num = 1)
    {
        Umeng.GA.Bonus(id, num, price, Umeng.GA.BonusSource.玩家赠送);
    }
}
