using System.Diagnostics;

namespace GNET.Common
{
    /// <summary>
    /// Remembers when it was last reset, in milliseconds of a monotonic clock.
    /// </summary>
    public class WatchDog
    {
        private long start;

        public WatchDog()
        {
            Reset();
        }

        public void Reset()
        {
            start = GetTime();
        }

        public static long GetTime()
        {
            return Stopwatch.GetTimestamp() * 1000 / Stopwatch.Frequency;
        }
    }
}
