using System;

namespace Dordevel.Time_Management.Core
{
    /// <summary>A span of seconds split into days, hours, minutes and seconds.</summary>
    public class TimeLeft
    {
        public readonly int Days;
        public readonly int Hours;
        public readonly int Minutes;
        public readonly int Seconds;

        public TimeLeft(double seconds)
        {
            TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, Math.Floor(seconds)));
            Days = span.Days;
            Hours = span.Hours;
            Minutes = span.Minutes;
            Seconds = span.Seconds;
        }
    }
}
