/*
 * Runs the App's real boot against a local update server. The packaged boot config is edited to
 * turn on the res update and the notice, and the update URL is pointed at the server. The server
 * holds a download list and a patch from the current external version to 0.9.9. A sceneLoaded hook
 * gives the BootUp scene its loading screen through BootSceneObjects. Frames then run until the
 * notice file exists, and the asserts check the downloaded, changed, added and deleted files and
 * the new version.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Resources
{
    /// <summary>The patch and the single-file update as the boot runs them: with auto_update_res on, App's boot refreshes
    /// the single files from the server's MD5 list and applies the patch, then reboots.</summary>
    public class BootUpdateTests
    {
        static byte[] B(string s) => Encoding.UTF8.GetBytes(s);

        /// <summary>The boot scene's loading screen, laid in from its placeholder as the host does.</summary>
        internal static void BootSceneObjects(ResourceEnv env)
        {
            AssetBundle bundle = AssetBundle.LoadFromFile(Path.Combine(env.Packaged, "StandaloneWindows", "prefab", "ui_loadinitialize.unity3d"));
            // Instantiate names the copy with a "(Clone)" suffix, so the name is set back and
            // anything that looks the screen up by "ui_loadinitialize" finds it.
            GameObject screen = (GameObject)Object.Instantiate(bundle.LoadAsset<GameObject>("ui_loadinitialize"));
            screen.name = "ui_loadinitialize";
            screen.SetActive(true);
            // Unload(false) frees the bundle but leaves the instantiated screen alive.
            bundle.Unload(false);
        }

        [Fact]
        public void BootRefreshesSingleFilesAndAppliesThePatch()
        {
            using var env = new ResourceEnv();
            using var server = UpdateServer.UpdateServer.Start(env.Server);
            string conf = Path.Combine(env.Packaged, "bootconfig");
            // Each Replace needs the exact text, such as "<auto_update_res>false". If the packaged
            // file spells it otherwise, the switch stays off, the notice is never written and the
            // asserts below fail.
            File.WriteAllText(Path.Combine(conf, "ConfBoot.xml"), File.ReadAllText(Path.Combine(conf, "ConfBoot.xml"))
                .Replace("<auto_update_res>false", "<auto_update_res>true").Replace("<update_notice>false", "<update_notice>true"));
            // The server must be started first, since its Url replaces the fixed local address in
            // ConfUpdate.xml.
            File.WriteAllText(Path.Combine(conf, "ConfUpdate.xml"), File.ReadAllText(Path.Combine(conf, "ConfUpdate.xml")).Replace("http://127.0.0.1:8780/", server.Url));
            byte[] commander = B("<boot><app_force_update>false</app_force_update></boot>");
            byte[] notice = B("server notice");
            UpdateData.Write(Path.Combine(env.Server, "download", "commander.xml"), commander);
            UpdateData.Write(Path.Combine(env.Server, "download", "gamenotice.txt"), notice);
            // Each list line is a name, a space and the MD5 of the bytes written above, so the
            // boot's check matches what the server serves.
            UpdateData.Write(Path.Combine(env.Server, "download", "download_filelist.md5"),
                "commander.xml " + UpdateData.Md5(commander) + "\ngamenotice.txt " + UpdateData.Md5(notice) + "\n");
            // The client names a patch by the version's last two numbers, the first always 0.
            string version = File.ReadAllText(Path.Combine(env.External, "version")).Trim();
            // Seeds the two files that the patch changes and deletes, so the asserts show that the
            // patch acted on them.
            UpdateData.Write(Path.Combine(env.External, "locale/EN/changed.txt"), "old");
            UpdateData.Write(Path.Combine(env.External, "locale/EN/gone.txt"), "old");
            // For an external version "1.2.3", "0" + ".2.3" gives the from-version "0.2.3". The
            // null entry becomes a "-" line in the patch's list, which deletes gone.txt.
            UpdateData.MakePatch(env.Server, "0" + version.Substring(version.IndexOf('.')), "0.9.9", 1, new Dictionary<string, byte[]>
            {
                ["locale/EN/new.txt"] = B("new"),
                ["locale/EN/changed.txt"] = B("changed"),
                ["locale/EN/gone.txt"] = null,
            });
            AndroidDevice.Device.Plug();
            System.Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> bootScene = (scene, mode) =>
            {
                if (scene.name == "BootUp") BootSceneObjects(env);
            };
            // Subscribed before App is created so the first BootUp load is caught, and removed in
            // finally so later tests don't get the hook.
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += bootScene;
            try
            {
                // Adding the App component starts the boot, which the test then drives only
                // through frames.
                new GameObject("App").AddComponent<GardaTra.App>();
                // The patch changed files, so the app reboots; the second boot refreshes the notice.
                string noticeFile = AppConfig.path.GetExternalLocale("gamenotice.txt");
                // Allows up to 1200 frames, well above the default 300, since the boot runs twice.
                // Frames returns silently on timeout, so the asserts below report the failure.
                ResourceEnv.Frames(() => File.Exists(noticeFile), 1200);
            }
            finally
            {
                // Runs even when the wait fails, pairing the Plug above.
                AndroidDevice.Device.Unplug();
                UnityEngine.SceneManagement.SceneManager.sceneLoaded -= bootScene;
            }
            Assert.Equal(commander, File.ReadAllBytes(AppConfig.path.GetExternalLocale("commander.xml")));
            Assert.Equal(notice, File.ReadAllBytes(AppConfig.path.GetExternalLocale("gamenotice.txt")));
            Assert.Equal("0.9.9", File.ReadAllText(Path.Combine(env.External, "version")));
            Assert.Equal(B("new"), File.ReadAllBytes(Path.Combine(env.External, "locale/EN/new.txt")));
            Assert.Equal(B("changed"), File.ReadAllBytes(Path.Combine(env.External, "locale/EN/changed.txt")));
            Assert.False(File.Exists(Path.Combine(env.External, "locale/EN/gone.txt")));
        }
    }
}
