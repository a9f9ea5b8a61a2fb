/*
 * Writes Unity's pending crash reports to log files. SaveCrashReports walks a snapshot of
 * CrashReport.reports and logs and saves each one through SaveCrashReport. A report is removed
 * from Unity's list only after its file was written, and the whole pass runs inside one profiler
 * scope.
 */
using UnityEngine;
using System;
using System.IO;

using System.Diagnostics;
using System.Collections.Generic;

namespace EvteVex
{
    public static class CrashReportLog
    {
        public static void SaveCrashReport(CrashReport report)
        {
            // The file name is "Crash" plus the report time formatted as yyyyMMdd_HHmmss_fff with
            // the invariant culture, so names match across locales and differ down to the
            // millisecond.
            String path = System.IO.Path.Combine(AppConfig.path.ExternalLogFolder, "Crash" + report.time.ToString("yyyyMMdd_HHmmss_fff", System.Globalization.CultureInfo.InvariantCulture) + ".log");
            FileUtils.CreateParentDirectoryIfNeed(path);
            // A new StreamWriter replaces any file already at that path.
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.Write(report.text);
            }
        }

        public static void SaveCrashReports()
        {
            using (OProfiler prf = new OProfiler("Save crash report"))
            {
                // One snapshot: each Remove shrinks CrashReport.reports, so reading it again
                // inside the loop would skip every other report.
                CrashReport[] reports = CrashReport.reports;
                if (reports != null && reports.Length>0)
                {
                    for (int i = 0; i < reports.Length; ++i)
                    {
                        // A failure on one report is logged and the loop moves on; that report is
                        // not removed, so it stays in Unity's list.
                        try
                        {
                            LogMan.Logout(LogMan.Tag.Log, "Save Crash report at " + reports[i].time + ": " + reports[i].text);
                            SaveCrashReport(reports[i]);
                            reports[i].Remove();
                        }
                        catch (Exception e)
                        {
                            LogMan.Logout(LogMan.Tag.Log, "Cannot save crash report: " + e.Message + "\n" + e.StackTrace);
                        }
                    }
                }
            }
        }
    }
}
