using System.Collections.Generic;
using System.IO;
using System.Text;
using EvteVex;
using Xunit;

namespace Client.Tests.Resources
{
    /// <summary>Add-on resources through ResourceAddonMan, as the game starts it after boot
    /// (OnGameInit) and as bundle loads reach it (DownloadPrefab), against the update server.</summary>
    public class AddonTests
    {
        static byte[] B(string s) => Encoding.UTF8.GetBytes(s);

        static void Split(ResourceEnv env, UpdateServer.UpdateServer server)
        {
            ResourceAddonMan.AddonSplit = true;
            AppConfig.boot.auto_update_res_addon = true;
            AppConfig.update.url[AppConfig.path_context.os + AppConfig.boot.update_channel + "_addon"] = server.Url;
            Bean<AppMananger>.Instance.ResAddonVersion.Set(0, 1, 0);
        }

        [Fact]
        public void FullVerifyDownloadsTheFilesThatDiffer()
        {
            using var env = new ResourceEnv();
            var files = new Dictionary<string, byte[]>
            {
                ["StandaloneWindows/prefab/CH/same.unity3d"] = B("same"),
                ["StandaloneWindows/prefab/CH/changed.unity3d"] = B("new content"),
                ["StandaloneWindows/scene/CH/missing.unity3d"] = B("scene"),
            };
            UpdateData.WriteList(Path.Combine(env.Server, "verify", "files.md5"), "0.1.5", files, Path.Combine(env.Server, "verify", "element"));
            UpdateData.Write(Path.Combine(env.Addon, "StandaloneWindows/prefab/CH/same.unity3d"), B("same"));
            UpdateData.Write(Path.Combine(env.Addon, "StandaloneWindows/prefab/CH/changed.unity3d"), B("old"));
            // A faulty server first: the changed file it serves does not match the md5 it lists.
            string served = Path.Combine(env.Server, "verify", "element", UpdateData.Encode("StandaloneWindows/prefab/CH/changed.unity3d"));
            UpdateData.Write(served, B("broken"));
            using var server = UpdateServer.UpdateServer.Start(env.Server);
            try
            {
                Split(env, server);
                // No dialogs of an earlier engine: the failure message passes at once, as if answered OK.
                Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.NONE);
                ResourceAddonMan addon = Bean<ResourceAddonMan>.Instance;
                addon.UpdateType = ResourceAddonMan.UPDATE_TYPE.FULL;
                addon.OnGameInit();
                ResourceEnv.Frames(() => addon.State == ResourceAddonMan.STATE.SUCCESS || addon.State == ResourceAddonMan.STATE.FAIELD);
                // No success and no server version; the check keeps retrying.
                Assert.Equal(ResourceAddonMan.STATE.WORKING, addon.State);
                Assert.Equal(B("old"), File.ReadAllBytes(Path.Combine(env.Addon, "StandaloneWindows/prefab/CH/changed.unity3d")));
                Assert.NotEqual("0.1.5", File.ReadAllText(Path.Combine(env.Addon, "version")));

                // Once the server sends the right bytes, a retry fetches the file again.
                UpdateData.Write(served, files["StandaloneWindows/prefab/CH/changed.unity3d"]);
                ResourceEnv.Frames(() => addon.State == ResourceAddonMan.STATE.SUCCESS || addon.State == ResourceAddonMan.STATE.FAIELD);

                Assert.Equal(ResourceAddonMan.STATE.SUCCESS, addon.State);
                foreach (var f in files)
                    Assert.Equal(f.Value, File.ReadAllBytes(Path.Combine(env.Addon, f.Key)));
                Assert.Equal("0.1.5", File.ReadAllText(Path.Combine(env.Addon, "version")));
            }
            finally
            {
                ResourceAddonMan.AddonSplit = false;
            }
        }
    }
}
