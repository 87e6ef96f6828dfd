// Stand-in for the TalkingData game analytics SDK: each call prints one line with what it would report.
using System;
using System.Collections.Generic;

public class TalkingDataGA
{
    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        Console.WriteLine("TalkingDataGA.OnEvent " + actionId + " " + (parameters == null ? 0 : parameters.Count));
    }
}

public class TDGAMission
{
    public static void OnBegin(string missionId)
    {
        Console.WriteLine("TDGAMission.OnBegin " + missionId);
    }

    public static void OnCompleted(string missionId)
    {
        Console.WriteLine("TDGAMission.OnCompleted " + missionId);
    }

    public static void OnFailed(string missionId, string cause)
    {
        Console.WriteLine("TDGAMission.OnFailed " + missionId + " " + cause);
    }
}
