// SKELETON: to be written
using System;
using Dordevel.Time_Management.Core;
using GUIScripts.SpaceScreen;

public static class GameHelper
{
    public static string FormatPrice(double value, bool flag = false) { throw new System.NotImplementedException(); }
    public static string GetTimeStringLikeTimer(double seconds, bool flag1 = false, bool flag2 = false) { throw new System.NotImplementedException(); }
    public static string GetTimeStringLikeClock(TimeLeft timeLeft, bool flag) { throw new System.NotImplementedException(); }
    public static string GetTimeStringMinutesSeconds(double seconds, bool flag) { throw new System.NotImplementedException(); }
    public static double ParseStringDateToTimestamp(string date) { throw new System.NotImplementedException(); }
    public static string ParseTimestampToDateYYYYMMDD(double timestamp) { throw new System.NotImplementedException(); }
}
