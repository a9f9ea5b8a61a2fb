/*
 * Runs the built host as a separate dotnet process against a fresh data folder and checks its
 * combined output, exit code and log file. RunHost picks the host build, passes the data folder,
 * the run folder and a frame count, and kills the process if it runs longer than two minutes. One
 * test boots normally to the login dialog. The other deletes a boot config file and expects a
 * reported error while boot continues.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Client.Tests.Start
{
    /// <summary>The host example starts GardaTra.App, which boots through its states to the login.</summary>
    public class StartTests
    {
        // The host runs as its own process, as `dotnet run --project host` runs it.
        static (int exit, string output) RunHost(string data, int frames)
        {
            // Of all Host.dll builds under host/bin, the most recently written is used.
            string host = Directory.GetFiles(Path.Combine(BootFolders.Repository(), "host", "bin"), "Host.dll", SearchOption.AllDirectories)
                .OrderByDescending(File.GetLastWriteTimeUtc).First();
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            // ArgumentList quotes each argument, so paths with spaces pass intact.
            foreach (string arg in new[] { host, "--data", data, "--run", Path.Combine(data, "run"), "--frames", frames.ToString() }) start.ArgumentList.Add(arg);
            using (Process process = Process.Start(start))
            {
                // stderr is read asynchronously while stdout is read to the end. This way neither
                // pipe can fill up and block the child.
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                bool exited = process.WaitForExit(120000);
                // After 120 s the whole process tree is killed, and the assert then fails the
                // test.
                if (!exited) process.Kill(true);
                Assert.True(exited);
                return (process.ExitCode, output + error.Result);
            }
        }

        [Fact]
        public void TheHostBootsTheAppFromTheDataFolderAndQuits()
        {
            using (var boot = new BootFolders(false))
            {
                var (exit, output) = RunHost(boot.Root, 150);
                Assert.Equal(0, exit);
                Assert.Contains("Profile:init beans", output);
                Assert.Contains("Log:Start state BOOT_UP", output);
                Assert.Contains("BootUp ReadClientVersion : AppVersion-0.1.0, ResVersion-0.1.0, ResAddonVersion-0.1.0", output);
                Assert.Contains("Index OnBootUp", output);
                Assert.Contains("ConfBoot update_res_query = False", output);
                Assert.Contains("Profile:BootUp Tasks", output);
                Assert.Contains("Log:Start state MAIN", output);
                // The boot's global bundles and shader variants are in the data: no missing bundle is logged.
                Assert.DoesNotContain("LoadAssetBundle fail", output);
                Assert.Contains("ui_login", output);
                Assert.Contains("Host: stopped after", output);
                var log = EvteVex.LogToFile.ReadLogFile(boot.External("log/log_0.txt"));
                Assert.Contains(log, l => l.msg == "Start state BOOT_UP");
            }
        }

        [Fact]
        public void AMissingBootFileGivesTheErrorTheCodeReports()
        {
            using (var boot = new BootFolders(false))
            {
                File.Delete(boot.Packaged("bootconfig/ConfUpdate.xml"));
                var (exit, output) = RunHost(boot.Root, 60);
                // A missing ConfUpdate.xml still gives exit code 0. The error is logged and the
                // boot tasks still run.
                Assert.Equal(0, exit);
                Assert.Contains("Error:ConfUpdate.Init : Could not find file", output);
                Assert.Contains("Profile:BootUp Tasks", output);
            }
        }
    }
}
