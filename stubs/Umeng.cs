// Stand-in for the Umeng analytics SDK: each call prints one line with what it would report.
using System;

namespace Umeng
{
    public class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Console.WriteLine("Umeng.Analytics.StartWithAppKeyAndChannelId " + appKey + " " + channelId);
        }

        public static void Event(string eventId)
        {
            Console.WriteLine("Umeng.Analytics.Event " + eventId);
        }

        public static void PageBegin(string pageName)
        {
            Console.WriteLine("Umeng.Analytics.PageBegin " + pageName);
        }

        public static void PageEnd(string pageName)
        {
            Console.WriteLine("Umeng.Analytics.PageEnd " + pageName);
        }
    }

    public class GA
    {
        public enum BonusSource { 玩家赠送 }

        public static void StartLevel(string level)
        {
            Console.WriteLine("Umeng.GA.StartLevel " + level);
        }

        public static void FinishLevel(string level)
        {
            Console.WriteLine("Umeng.GA.FinishLevel " + level);
        }

        public static void FailLevel(string level)
        {
            Console.WriteLine("Umeng.GA.FailLevel " + level);
        }

        public static void SetUserLevel(int level)
        {
            Console.WriteLine("Umeng.GA.SetUserLevel " + level);
        }

        public static void Use(string item, int amount, float price)
        {
            Console.WriteLine("Umeng.GA.Use " + item + " " + amount + " " + price);
        }

        public static void Bonus(string item, int amount, float price, BonusSource source)
        {
            Console.WriteLine("Umeng.GA.Bonus " + item + " " + amount + " " + price + " " + source);
        }
    }
}
