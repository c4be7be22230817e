using System;
using System.Globalization;
using Dordevel.Time_Management.Core;

/// <summary>Formatting of prices and times, and the dates of the season lists (UTC).</summary>
public static class GameHelper
{
    private static readonly string[] Suffixes = { "", "K", "M", "B", "T" };
    private static readonly string[] DateFormats = { "yyyy-MM-dd", "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss", "dd.MM.yyyy", "dd.MM.yyyy HH:mm", "dd.MM.yyyy HH:mm:ss" };

    /// <summary>1234567 gives "1.2M"; below 1000 a whole number, or one decimal with withFraction.</summary>
    public static string FormatPrice(double value, bool withFraction = false)
    {
        int suffix = 0;
        while (Math.Abs(value) >= 1000 && suffix < Suffixes.Length - 1)
        {
            value /= 1000;
            suffix++;
        }
        string format = suffix > 0 || withFraction ? "0.#" : "0";
        double shown = suffix > 0 || withFraction ? Math.Floor(value * 10) / 10 : Math.Floor(value);
        return shown.ToString(format, CultureInfo.InvariantCulture) + Suffixes[suffix];
    }

    /// <summary>"hh:mm" (with seconds "hh:mm:ss"); withDays puts whole days in front: "2d 03:00".</summary>
    public static string GetTimeStringLikeTimer(double seconds, bool withSeconds = false, bool withDays = false)
    {
        TimeLeft left = new TimeLeft(seconds);
        int hours = withDays ? left.Hours : left.Days * 24 + left.Hours;
        string text = hours.ToString("00") + ":" + left.Minutes.ToString("00") + (withSeconds ? ":" + left.Seconds.ToString("00") : "");
        return withDays && left.Days > 0 ? left.Days + "d " + text : text;
    }

    /// <summary>"hh:mm:ss" of the time left; withDays puts whole days in front.</summary>
    public static string GetTimeStringLikeClock(TimeLeft timeLeft, bool withDays)
    {
        int hours = withDays ? timeLeft.Hours : timeLeft.Days * 24 + timeLeft.Hours;
        string text = hours.ToString("00") + ":" + timeLeft.Minutes.ToString("00") + ":" + timeLeft.Seconds.ToString("00");
        return withDays && timeLeft.Days > 0 ? timeLeft.Days + "d " + text : text;
    }

    /// <summary>"m:ss", or "mm:ss" with twoDigitMinutes; minutes go on past 59.</summary>
    public static string GetTimeStringMinutesSeconds(double seconds, bool twoDigitMinutes)
    {
        int total = (int)Math.Max(0, Math.Floor(seconds));
        return (total / 60).ToString(twoDigitMinutes ? "00" : "0") + ":" + (total % 60).ToString("00");
    }

    /// <summary>Unix seconds of a UTC date such as "2026-03-01" or "2026-03-01 12:00"; -1 when it is no date.</summary>
    public static double ParseStringDateToTimestamp(string date)
    {
        if (DateTime.TryParseExact(date.Trim(), DateFormats, CultureInfo.InvariantCulture,
            DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out DateTime parsed))
        {
            return new DateTimeOffset(parsed, TimeSpan.Zero).ToUnixTimeSeconds();
        }
        return -1;
    }

    public static string ParseTimestampToDateYYYYMMDD(double timestamp)
    {
        return DateTimeOffset.FromUnixTimeSeconds((long)timestamp).UtcDateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }
}
