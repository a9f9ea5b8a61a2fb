/*
 * Checks two things. After Init, BuglyManager writes logged exceptions with the user id to
 * BuglyAgent.ReportFile and leaves plain log lines out. CrashReportLog.SaveCrashReports writes
 * each queued CrashReport to a .log file under the external log folder and empties the queue.
 */
using System;
using System.IO;
using System.Linq;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>BuglyManager sets up the agent and reports exceptions; CrashReportLog saves crash reports.</summary>
    public class CrashReportTests
    {
        [Fact]
        public void LoggedExceptionsAreReportedOnceTheHandlerIsOn()
        {
            Folders.NewFrameLoop();
            Application.persistentDataPath = Folders.Fresh("bugly");
            Bean<BuglyManager>.Instance.Init();
            Bean<BuglyManager>.Instance.SetUserId("player7");
            // The exception is logged after Init and SetUserId, so the report carries
            // user=player7.
            Debug.LogException(new InvalidOperationException("boom in a frame"));
            Debug.Log("a plain line");
            string report = File.ReadAllText(BuglyAgent.ReportFile);
            Assert.Contains("boom in a frame", report);
            Assert.Contains("user=player7", report);
            Assert.DoesNotContain("a plain line", report);
        }

        [Fact]
        public void EveryCrashReportIsSavedToAFileAndRemoved()
        {
            string root = Folders.Fresh("crash");
            Folders.UseExternalFolder(root);
            // RemoveAll clears any queued reports first, so exactly the three recorded below are
            // saved.
            CrashReport.RemoveAll();
            CrashReport.Record(new DateTime(2026, 1, 2, 3, 4, 5), "first crash");
            CrashReport.Record(new DateTime(2026, 1, 2, 3, 4, 6), "second crash");
            CrashReport.Record(new DateTime(2026, 1, 2, 3, 4, 7), "third crash");
            CrashReportLog.SaveCrashReports();
            Assert.Empty(CrashReport.reports);
            // Files are read from all subfolders and sorted by their text, so their names and
            // order play no part in the check.
            string[] texts = Directory.GetFiles(AppConfig.path.ExternalLogFolder, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText).OrderBy(t => t).ToArray();
            Assert.Equal(new[] { "first crash", "second crash", "third crash" }, texts);
        }
    }
}
