using System.Collections.Generic;
using System.IO;
using System.Text;
using Client.Tests.Login;
using Client.Tests.Resources;
using EvteVex;
using Xunit;

namespace Client.Tests.PatchStart
{
    /// <summary>
    /// A run with the update on (ConfBoot's auto_update_res, ConfUpdate's url at the update-server
    /// stand-in) of a split build (AddonSplit, as the debug console's button sets it): the boot takes
    /// the server's patch, reboots, and the user logs in (a part of its own: one boot per process).
    /// </summary>
    public sealed class PatchWorld : System.IDisposable
    {
        public UpdateServer.UpdateServer Updates;
        public readonly StartWorld Start;
        public const string Addon = "StandaloneWindows/prefab/EN/cw_hum_war004_01.unity3d";

        public PatchWorld()
        {
            StartWorld.Prepare = env =>
            {
                Updates = UpdateServer.UpdateServer.Start(env.Server);
                string conf = Path.Combine(env.Packaged, "bootconfig");
                File.WriteAllText(Path.Combine(conf, "ConfBoot.xml"), File.ReadAllText(Path.Combine(conf, "ConfBoot.xml")).Replace("<auto_update_res>false", "<auto_update_res>true"));
                File.WriteAllText(Path.Combine(conf, "ConfUpdate.xml"), File.ReadAllText(Path.Combine(conf, "ConfUpdate.xml")).Replace("http://127.0.0.1:8780/", Updates.Url));
                // The server's part: its commander (add-ons one by one, no full add-on update), a patch from the client's version (named by its last two numbers), and the add-on files.
                byte[] commander = Encoding.UTF8.GetBytes("<boot><app_force_update>false</app_force_update><auto_update_res_addon>false</auto_update_res_addon></boot>");
                UpdateData.Write(Path.Combine(env.Server, "download", "commander.xml"), commander);
                UpdateData.Write(Path.Combine(env.Server, "download", "download_filelist.md5"), "commander.xml " + UpdateData.Md5(commander) + "\n");
                string version = File.ReadAllText(Path.Combine(env.External, "version")).Trim();
                UpdateData.MakePatch(env.Server, "0" + version.Substring(version.IndexOf('.')), "0.1.1", 1,
                    new Dictionary<string, byte[]> { ["locale/EN/patched.txt"] = Encoding.UTF8.GetBytes("patched") });
                UpdateData.WriteList(Path.Combine(env.Server, "verify", "files.md5"), "0.1.5",
                    new Dictionary<string, byte[]> { [Addon] = Encoding.UTF8.GetBytes("#prefab cw_hum_war004_01\n.\n") }, Path.Combine(env.Server, "verify", "element"));
                ResourceAddonMan.AddonSplit = true;
            };
            // The game server names the patched resource version (its first, for Windows).
            Start = new StartWorld(new GameServer.ServerSettings { User = "alice", Password = "secret", DynVersion = "0.1.1-0.1.0-0.1.0" }, true);
        }

        public void Dispose()
        {
            Start.Dispose();
            Updates.Dispose();
            StartWorld.Prepare = null;
        }
    }

    public class PatchStartTests : IClassFixture<PatchWorld>
    {
        readonly PatchWorld mWorld;
        public PatchStartTests(PatchWorld world) { mWorld = world; }

        /// <summary>The patch was downloaded, unzipped (by the device stand-in) and applied before the login; the host's missing weapon bundle came from the add-on server.</summary>
        [Fact]
        public void ThePatchIsAppliedAndAMissingPrefabsAddonBundleDownloaded()
        {
            ResourceEnv env = mWorld.Start.Env;
            Assert.Equal("0.1.1", File.ReadAllText(Path.Combine(env.External, "version")));
            Assert.Equal("patched", File.ReadAllText(Path.Combine(env.External, "locale/EN/patched.txt")));
            string addon = Path.Combine(env.Addon, "download", PatchWorld.Addon);
            Assert.True(mWorld.Start.Frames(() => File.Exists(addon)), "no add-on download");
            Assert.True(ResourceAddonMan.AddonSplit && AppConfig.path.IsBaseRes("ui_hint"));
        }
    }
}
