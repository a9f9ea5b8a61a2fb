/*
 * Writes every LogMan line to a single text file and reads such files back into LogLine records.
 * Attach, allowed once per process, rotates the previous file to a backup, opens a fresh one,
 * writes the lines already buffered in memory, then subscribes OnLog so each new line is appended
 * and flushed. ReadLogFile parses the same line format with a regular expression, turning anything
 * that does not match into an Unparsed entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace EvteVex
{
    public class LogToFile
    {
        public LogToFile() { }
        /// <summary>
        /// Tag, time of day to seven fractional digits, thread id in brackets, then the message;
        /// for example, Info 9:05:03.1234567[1] hello.
        /// </summary>
        private const string logFormat = "{0} {1:H:mm:ss.fffffff}[{2}] {3}\r\n";
        private const int MaxBackupGeneration = 5;

        /// <summary>
        /// These match the group numbers in regLog: tag, hour, minute, second, fraction, thread,
        /// message.
        /// </summary>
        private const int REG_TAG = 1;
        private const int REG_H = 2;
        private const int REG_MM = 3;
        private const int REG_SS = 4;
        private const int REG_FFFFFFF = 5;
        private const int REG_THREAD = 6;
        private const int REG_MSG = 7;

        /// <summary>
        /// Shared by all calls; non-null means attached, and OnLog writes to it.
        /// </summary>
        private static StreamWriter stream;

        public static bool Attach(string file)
        {
            if (IsAttched())
            {
                LogMan.Logout(LogMan.Tag.Warning, "LogToFile.Attach can be invoked only once");
                return false;
            }

            try
            {
                FileUtils.CreateParentDirectoryIfNeed(file);
                // With max 1, any older first backup is deleted and the current file becomes
                // generation 1. This lets CreateNew below succeed, since CreateNew throws if the
                // path still exists.
                BackupPrevLogs(file, 1);
                FileUtils.RemoveReadonlyAttribute(file);
                stream = new StreamWriter(File.Open(file, FileMode.CreateNew, FileAccess.Write, FileShare.ReadWrite));
            }
            catch (Exception ex)
            {
                LogMan.Logout(LogMan.Tag.Info, "Can not open file {0} for log, {1}", file, ex);
                return false;
            }

            // 补充上次输出
            var memoryLogs = LogMan.CopyCurrentMemoryLog();
            if (memoryLogs != null)
            {
                foreach (LogLine log in memoryLogs)
                {
                    stream.Write(logFormat, log.tag, log.time, log.thread, log.msg);
                }
            }

            stream.Flush();
            LogMan.EventReceiveLog += OnLog;
            return true;
        }

        static void BackupPrevLogs(string file, int max)
        {
            {
                // Opening an existing file for read-write and closing it again throws if the file
                // is held elsewhere, which makes Attach return false before anything is moved.
                FileStream x = null;
                try
                {
                    if (File.Exists(file))
                    {
                        x = File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                    }
                }
                finally
                {
                    if (x != null)
                    {
                        x.Dispose();
                    }
                }

            }
            var lastGenFile = FormatPathOfGeneration(file, max);
            if (File.Exists(lastGenFile))
            {
                File.Delete(lastGenFile);
            }
            // Moves from the highest generation downward so no file overwrites a backup not yet
            // shifted.
            for (int generation = max - 1; generation >= 0; --generation)
            {
                var i = FormatPathOfGeneration(file, generation);
                if (File.Exists(i))
                {
                    FileUtils.MoveFile(i, FormatPathOfGeneration(file, generation + 1));
                }
            }
        }

        static string FormatPathOfGeneration(string file, int generation)
        {
            // Generation 0 is the live path; higher generations pass .bak{generation}.txt to
            // FileUtils.ReplaceExtension.
            return (generation > 0) ?
                FileUtils.ReplaceExtension(file, string.Format(".bak{0}.txt", generation)) :
                    file;
        }

        public static bool IsAttched()
        {
            return null != stream;
        }

        static void OnLog(LogLine log)
        {
            if (null != stream)
            {
                if (log.tag == LogMan.Tag.Error)
                {
                    // Error lines get the call stack from frame 4 appended, which adds extra lines
                    // that ReadLogFile later reports as Unparsed.
                    stream.Write("{0} {1:H:mm:ss.fffffff}[{2}] {3}{4}\r\n", log.tag, log.time, log.thread, log.msg,Global.GetCallers(4));
                }
                else
                {
                    stream.Write(logFormat, log.tag, log.time, log.thread, log.msg);
                }
                stream.Flush();
            }
        }

        static readonly Regex regLog = new Regex(@"(\w+) (\d+):(\d+):(\d+).(\d+)\[(\d+)\] (.*)");

        static void ParseLogLine(string fileline, ref LogLine line)
        {
            var m = regLog.Match(fileline);
            try
            {
                if (m.Success)
                {
                    line.msg = m.Groups[7].Value;
                    line.tag = (LogMan.Tag)Enum.Parse(typeof(LogMan.Tag), m.Groups[1].Value);
                    line.thread = int.Parse(m.Groups[6].Value);
                    // Only the time of day is stored: hours, minutes and seconds become ticks and
                    // the fraction is parsed as 0.fraction seconds, so 9:05:03.5 gives 9 h + 5 min
                    // + 3.5 s on the first day of year 1.
                    line.time = new DateTime(
                         int.Parse(m.Groups[2].Value) * TimeSpan.TicksPerHour +
                         int.Parse(m.Groups[3].Value) * TimeSpan.TicksPerMinute +
                         int.Parse(m.Groups[4].Value) * TimeSpan.TicksPerSecond +
                         (long)(float.Parse("0." + m.Groups[5].Value, System.Globalization.CultureInfo.InvariantCulture) * TimeSpan.TicksPerSecond));
                    return;
                }
            }
            catch (Exception)
            {
            }

            // Reached on no match or on any parse failure; time is left as the caller set it.
            line.msg = "Unparsed: " + fileline;
            line.tag = LogMan.Tag.Info;
            line.thread = 0;
        }

        public static List<LogLine> ReadLogFile(string file)
        {
            if (file == null) { return null; }
            var logs = new List<LogLine>();
            using (var fs = File.Open(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var sr = new StreamReader(fs))
            {
                string t;
                while ((t = sr.ReadLine()) != null)
                {
                    LogLine line = new LogLine();
                    ParseLogLine(t, ref line);
                    logs.Add(line);
                }
            }
            return logs;
        }
    }
}
