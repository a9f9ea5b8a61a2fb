using System;
using System.Diagnostics;

namespace EvteVex
{
    /// <summary>
    /// Times a scope: using (new OProfiler("name")) { ... } logs the milliseconds it took.
    /// </summary>
    public class OProfiler : IDisposable
    {
        private readonly string mName;
        private readonly Stopwatch mWatch = Stopwatch.StartNew();

        public OProfiler(string name)
        {
            mName = name;
        }

        public void Dispose()
        {
            mWatch.Stop();
            LogMan.Logout(LogMan.Tag.Profile, "{0} : {1} ms", mName, mWatch.ElapsedMilliseconds);
        }
    }
}
