/*
 * Runs Downloader against a local UpdateServer that serves a file from a temporary folder. One
 * test starts with the first 12345 bytes already at the destination and checks that the download
 * resumes and ends byte for byte equal. The other pauses on the first progress report, then stops.
 * It checks that completion reports a ThreadInterruptedException and leaves a partial file. Both
 * wait for the completion event on a ManualResetEventSlim with a ten-second limit.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace Client.Tests.Resources
{
    /// <summary>Downloader against the update server stand-in: resume and stop.</summary>
    public class DownloaderTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own temporary folder, which Dispose deletes with everything
        /// in it.
        /// </summary>
        readonly string mDir = Directory.CreateTempSubdirectory("dl").FullName;

        public void Dispose() { Directory.Delete(mDir, true); }

        [Fact]
        public void ResumesAPartialFileAndStopsCleanly()
        {
            byte[] data = new byte[50000];
            // Seed 7 keeps the data the same from run to run.
            new Random(7).NextBytes(data);
            Directory.CreateDirectory(Path.Combine(mDir, "srv"));
            File.WriteAllBytes(Path.Combine(mDir, "srv", "big.hb"), data);
            string dest = Path.Combine(mDir, "big.hb");
            // Writes the first 12345 bytes as a partial file for the download to resume.
            File.WriteAllBytes(dest, data[..12345]);

            using (var server = UpdateServer.UpdateServer.Start(Path.Combine(mDir, "srv")))
            using (var downloader = new Downloader())
            {
                var done = new ManualResetEventSlim();
                // Starts non-null so that Assert.Null fails if the completion event never set it.
                Exception error = new Exception("not called");
                long first = -1;
                downloader.OnProgressChange += (p, received, total) => { if (first < 0) first = received; };
                downloader.OnDownloadCompleted += e => { error = e; done.Set(); };
                Assert.True(downloader.BeginDowload(server.Url + "big.hb", dest, 4096, data.Length));
                Assert.True(done.Wait(10000));
                Assert.Null(error);
                // The first reported count must lie past the 12345 bytes already present and at
                // most one 4096 step beyond, so between 12346 and 16441. A count near zero would
                // mean the file was fetched from the start.
                Assert.InRange(first, 12346, 12345 + 4096);
            }
            Assert.Equal(data, File.ReadAllBytes(dest));
        }
    
        [Fact]
        public void StopEndsAPausedDownload()
        {
            byte[] data = new byte[200000];
            Directory.CreateDirectory(Path.Combine(mDir, "srv"));
            File.WriteAllBytes(Path.Combine(mDir, "srv", "big.hb"), data);
            string dest = Path.Combine(mDir, "big.hb");

            using (var server = UpdateServer.UpdateServer.Start(Path.Combine(mDir, "srv")))
            using (var downloader = new Downloader())
            {
                var done = new ManualResetEventSlim();
                var started = new ManualResetEventSlim();
                Exception error = null;
                // Pausing on the first report holds the download part way, so the Stop below acts
                // on a paused download.
                downloader.OnProgressChange += (p, received, total) => { downloader.Pause(); started.Set(); };
                downloader.OnDownloadCompleted += e => { error = e; done.Set(); };
                downloader.BeginDowload(server.Url + "big.hb", dest, 1024, data.Length);
                Assert.True(started.Wait(10000));
                downloader.Stop();
                Assert.True(done.Wait(10000));
                // Stopping while paused must end the run with a ThreadInterruptedException passed
                // to the completion event.
                Assert.IsType<ThreadInterruptedException>(error);
            }
            // A file shorter than 200000 bytes shows that the download did not finish.
            Assert.True(new FileInfo(dest).Length < data.Length);
        }
    }
}
