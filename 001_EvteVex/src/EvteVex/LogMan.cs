/*
 * Central logging hub: Logout formats a message with a timestamp and thread id, stores it in an
 * in-memory buffer until CloseMemoryLog is called, and raises EventReceiveLog so sinks such as
 * file or console writers receive it. A single static mutex serializes formatting, buffering and
 * event dispatch, so subscribers run while the lock is held. The buffer lets a sink attached later
 * copy or replay everything logged before it existed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;

namespace EvteVex
{
    public class MemoryLog
    {
        public readonly List<LogLine> logs = new List<LogLine>();
        public void Add(LogLine line)
        {
            logs.Add(line);
        }

        /// <summary>
        /// Walks the buffer newest first and yields lines sharing at least one flag bit with
        /// filter; passing Tag.All matches every defined tag.
        /// </summary>
        public IEnumerable<LogLine> ReverseFilterLogs(LogMan.Tag filter)
        {
            for (var i = logs.Count - 1; i >= 0; --i)
            {
                var tmp = logs[i];
                if ((tmp.tag & filter) == 0) continue;
                yield return tmp;
            }
        }
    }

    public class LogMan
    {
        [Flags]
        public enum Tag
        {
            None = 0,
            Profile = 1 << 0,
            Protocol = 1 << 1,
            Log = 1 << 2,
            Info = 1 << 3,
            Warning = 1 << 4,
            Error = 1 << 5,
            Debug = 1 << 6,

            Exception = 1 << 7,
            ResourcesCheck = 1 << 8,
            All = 0xffff,
        }

        public static bool IS_SHOW_DEBUG = false ;

        private static MemoryLog memoryLog = new MemoryLog();

        public static event Action<LogLine> EventReceiveLog;

        static readonly object mutex = new object();

        /// <summary>
        /// 内部实现方法，外部线程安全。
        /// </summary>
        /// <param name="logLine">日志行。</param>
        private static void AddMemoryLog(LogLine logLine)
        {
            // Callers must hold mutex; after CloseMemoryLog the buffer is null and lines are no
            // longer kept.
            if (memoryLog != null)
            {
                memoryLog.Add(logLine);
            }
        }

        public static void CloseMemoryLog()
        {
            lock (mutex)
            {
                // Once this is null, later lines reach only event subscribers.
                memoryLog = null;
            }
        }

        /// <summary>
        /// 拷贝当前内存日志，写日志的时候加锁，以保证线程安全
        /// </summary>
        /// <returns>copied log, null when the memory log is closed</returns>
        public static LogLine[] CopyCurrentMemoryLog()
        {
            lock (mutex)
            {
                if (memoryLog != null)
                {
                    // ToArray returns a snapshot, so the caller can iterate while other threads
                    // keep logging.
                    return memoryLog.logs.ToArray();
                }
            }
            return null;
        }

        private static bool ShowTagLog(Tag tag)
        {
            // Only exactly Tag.Debug is gated by IS_SHOW_DEBUG; every other tag is always logged.
            if (tag == Tag.Debug)
            {
                return IS_SHOW_DEBUG;
            }
            else
            {
                return true;
            }
        }

        public static void Logout(Tag tag, string format, params  object[] args)
        {
            if (!ShowTagLog(tag)) { return; }
            lock (mutex)
            {
                LogImpl(tag, format, args);
            }
        }

        private static void LogImpl(Tag tag, string msg, params object[] args)
        {
            var  now = System.DateTime.Now;
            string formatedMsg = null;
            if (args != null)
            {
                for (int i = 0; i < args.Length; ++i)
                {
                    // Null arguments are replaced in the caller's array with the text null before
                    // formatting.
                    if(args[i] == null)
                    {
                        args[i] = "null";
                    }
                }
                try
                {
                    formatedMsg = string.Format(msg,args);
                }
                catch(Exception)
                {
                    // A format string that does not fit its arguments yields an empty message
                    // instead of an exception.
                    formatedMsg = "";
                }
            }
            else
            {
                formatedMsg = msg;
            }

            var  currTrdId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            LogLine logLine = new LogLine
            {
                time = now,
                thread = currTrdId,
                msg = formatedMsg,
                tag = tag
            };

            AddMemoryLog(logLine);
            SendLogEvent(logLine);
        }

        public static void ResendLogEventFromMemory()
        {
            lock (mutex)
            {
                // Locking again inside CopyCurrentMemoryLog is allowed because C# lock is
                // reentrant on the same thread.
                var logs = CopyCurrentMemoryLog();
                if (logs == null)
                {
                    return;
                }

                foreach (var line in logs)
                {
                    SendLogEvent(line);
                }
            }
        }

        static void SendLogEvent(LogLine logLine)
        {
            if (EventReceiveLog != null)
            {
                try
                {
                    // Exceptions from subscribers are swallowed so logging never fails its caller;
                    // a throwing subscriber still stops later subscribers in the invocation list
                    // for that line.
                    EventReceiveLog(logLine);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
