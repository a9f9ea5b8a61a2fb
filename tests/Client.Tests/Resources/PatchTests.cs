/*
 * Drives the base-resource updater against a local update server and checks that a bad md5 or a
 * different pid stops it, then checks how VersionManager builds an update path from a version
 * file. RunUpdater pins the client's resource version, runs UpdateFromServer as a coroutine
 * through frames until it signals done, and returns the updater's Result.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using EvteVex;
using Xunit;

namespace Client.Tests.Resources
{
    /// <summary>The incremental patch from the update server.</summary>
    public class PatchTests
    {
        static byte[] B(string s) => Encoding.UTF8.GetBytes(s);

        static Result RunUpdater(ResourceEnv env, UpdateServer.UpdateServer server)
        {
            // Matches the from-version 0.1.0 of the patches the tests make, so the server's patch
            // applies to this client.
            Bean<AppMananger>.Instance.ResVersion.Set(0, 1, 0);
            var updater = new ResourceUpdater(ResourceUpdater.RES_TYPE.BASE, env.External, server.Url);
            bool done = false;
            Co.Start(Run(updater, () => done = true));
            ResourceEnv.Frames(() => done, 600);
            Assert.True(done);
            return updater.Result;
        }

        /// <summary>
        /// Turns the end of UpdateFromServer into a flag that Frames can poll; done runs only after
        /// the nested enumerator finishes.
        /// </summary>
        static System.Collections.IEnumerator Run(ResourceUpdater updater, System.Action done)
        {
            yield return updater.UpdateFromServer();
            done();
        }

        [Fact]
        public void ABadMd5OrAnotherPidStopsTheUpdate()
        {
            using var env = new ResourceEnv();
            var files = new Dictionary<string, byte[]> { ["locale/CH/a.txt"] = B("a") };
            // The listed md5 differs from the patch's bytes, so the download fails: the patch file
            // is kept under update/, but nothing is unpacked.
            UpdateData.MakePatch(env.Server, "0.1.0", "0.1.1", 1, files, md5: "0123456789abcdef0123456789abcdef");
            using var server = UpdateServer.UpdateServer.Start(env.Server);
            Assert.Equal(Result.UpdateFail_DownloadFile, RunUpdater(env, server));
            Assert.Equal(File.ReadAllBytes(Path.Combine(env.Server, "patches", "df_0.1.0-0.1.1.hb")),
                File.ReadAllBytes(Path.Combine(env.External, "update", "df_0.1.0-0.1.1.hb")));
            Assert.False(File.Exists(Path.Combine(env.External, "locale/CH/a.txt")));

            // The same patch remade with 2 in place of 1 now fails on the pid instead.
            UpdateData.MakePatch(env.Server, "0.1.0", "0.1.1", 2, files);
            Assert.Equal(Result.UpdateFail_PIDError, RunUpdater(env, server));
        }
    
        [Fact]
        public void AStepFromTheMainVersionKeepsThePatchNamesOfThePath()
        {
            using var env = new ResourceEnv();
            string file = Path.Combine(env.Root, "version.txt");
            File.WriteAllText(file, "0.2.0 1 0.0.5\n0.0.5 0.1.3 100\n0.1.0 0.2.0 100\n");
            var versions = new VersionManager();
            Assert.True(versions.LoadVersions(file));
            var current = new ClientVersion(0, 0, 5);

            Assert.True(versions.BuildVersionUpdatePath(current));
            Assert.Equal(new[] { "0.0.5-0.1.3", "0.1.0-0.2.0" },
                versions.UpdateTreePath.ConvertAll(p => p.verFrom.VersionName + "-" + p.verTo.VersionName));
            // Building the path leaves the passed version unchanged.
            Assert.Equal("0.0.5", current.VersionName);
        }

        [Fact]
        public void AStepThatLeadsNoHigherFailsThePath()
        {
            using var env = new ResourceEnv();
            string file = Path.Combine(env.Root, "version.txt");
            File.WriteAllText(file, "1.3.0 1 1.0.0\n1.2.0 1.2.3 100\n");
            var versions = new VersionManager();
            Assert.True(versions.LoadVersions(file));

            // Run on a task with a five-second wait, so a path builder that never returns fails
            // the test instead of hanging it; from 1.2.5 the only step, 1.2.0 to 1.2.3, leads no
            // higher.
            var build = System.Threading.Tasks.Task.Run(() => versions.BuildVersionUpdatePath(new ClientVersion(1, 2, 5)));
            Assert.True(build.Wait(5000));
            Assert.False(build.Result);
        }
    }
}
