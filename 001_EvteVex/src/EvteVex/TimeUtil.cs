/*
 * Converts between DateTime and counts measured from the Unix epoch shifted to local time.
 * SecondToDate takes seconds, while TickToDate and DateToTick use milliseconds (times 10000 gives
 * 100-ns TimeSpan ticks).
 */
using System;

namespace EvteVex
{
    public static class TimeUtil
    {
        private static readonly DateTime CTIME_UTC_BEGIN = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

        public static DateTime SecondToDate(long sec)
        { return CTIME_UTC_BEGIN + TimeSpan.FromSeconds((double)sec); }

        public static DateTime TickToDate(long time)
        { return CTIME_UTC_BEGIN + new TimeSpan(time * 10000); }

        public static long DateToTick(DateTime time)
        { return (long)(time - CTIME_UTC_BEGIN).TotalMilliseconds; }
    }
}
