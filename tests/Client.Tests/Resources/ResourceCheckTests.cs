/*
 * Tests the resource checks against bundle files written into a temporary player layout. The UI
 * check loads screens and logs any that fail, and the resource console's scan and load write the
 * names of prefabs marked DestroyThis to an output file. Each test builds a fresh environment (a
 * ResourceEnv or a phone world) and writes bundles with UpdateData. It then runs engine frames
 * until the check's output appears and asserts on it. Static settings that a test changes are put
 * back in finally blocks so that later tests start from the defaults.
 */
using System.IO;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Resources
{
    /// <summary>The resource checks from the consoles. The art check (ArtRes tab, "UICheck")
    /// loads every UI screen and reports the ones that fail; the resource test console's Scan and
    /// LoadAll load every bundle of the trunk and write the prefabs marked DestroyThis out.</summary>
    public class ResourceCheckTests
    {
        [Fact]
        public void UiCheckReportsScreensThatDoNotLoad()
        {
            using var env = new ResourceEnv();
            string prefabs = Path.Combine(env.Packaged, "StandaloneWindows", "prefab");
            // Clearing the copied prefab bundles leaves only the two written below, so ui_login
            // has no bundle and must show up as a failed load.
            foreach (string file in Directory.GetFiles(prefabs, "*.unity3d")) File.Delete(file);
            UpdateData.Write(Path.Combine(prefabs, "pate_top.unity3d"), "ui bundle");
            UpdateData.Write(Path.Combine(prefabs, "ui_resurgence.unity3d"), "ui bundle");
            Bean<ResourceMan>.Instance.Init();
            Bean<BundleLoader>.Instance.CoCount = 4;
            ArtCheckMan check = Bean<ArtCheckMan>.Instance;

            check.UICheck();
            // Frames stops early once the end line is logged and gives up after 2000 frames; the
            // assertion below tells a finished check from a timeout.
            ResourceEnv.Frames(() => check.logout.Contains("检查结束"), 2000);

            Assert.Contains("检查结束", check.logout);
            Assert.Contains("UI文件 ui_login 加载失败", check.logout);
            Assert.DoesNotContain("UI文件 pate_top 加载失败", check.logout);
            Assert.DoesNotContain("UI文件 ui_resurgence 加载失败", check.logout);
        }

        [Fact]
        public void LoadAllListsThePrefabsMarkedDestroyThis()
        {
            using var env = new ResourceEnv();
            string trunk = Path.Combine(env.Root, "trunk");
            UpdateData.Write(Path.Combine(trunk, "StandaloneWindows", "bootscene", "global_shader.unity3d"), "global bundle");
            UpdateData.Write(Path.Combine(trunk, "StandaloneWindows", "prefab", "good.unity3d"), "#prefab good\n. BoxCollider\n");
            // The good bundle has only a BoxCollider, so just this DestroyThis bundle should be
            // listed.
            UpdateData.Write(Path.Combine(trunk, "StandaloneWindows", "prefab", "bad.unity3d"), "#prefab bad\n. DestroyThis\n");
            string oldTrunk = AppPathInit.externalEditorTrunk;
            // The console scans the editor trunk, a static path shared by all tests, so it is
            // pointed at the temporary trunk and restored in finally.
            AppPathInit.externalEditorTrunk = trunk;
            try
            {
                var console = new GameObject("TestLoadResources").AddComponent<TestLoadResources>();
                console.BeginScan();
                console.SendMessage("BeginLoad");
                // On a non-Windows host @"C:\out.txt" is not rooted, so Path.Combine gives a file
                // of that literal name in bin, the current folder; on Windows the result is
                // C:\out.txt itself.
                string output = Path.Combine(env.Root, "bin", @"C:\out.txt");
                ResourceEnv.Frames(() => File.Exists(output));

                Assert.Equal(new[] { "bad.unity3d" }, File.ReadAllLines(output));
            }
            finally
            {
                AppPathInit.externalEditorTrunk = oldTrunk;
            }
        }

        [Fact]
        public void ScanOnThePhoneFindsTheBundlesInThePackage()
        {
            try
            {
                // The setup adds the bundle under Android/prefab/EN and appends its path to the
                // package's content list, so the phone scan can find it.
                using var w = SdkStart.PhoneWorld.Start(false, null, env =>
                {
                    UpdateData.Write(Path.Combine(env.Packaged, "Android", "prefab", "EN", "bad.unity3d"), "#prefab bad\n. DestroyThis\n");
                    File.AppendAllText(Path.Combine(env.Packaged, "content"), "/Android/prefab/EN/bad.unity3d\n");
                });
                var console = new GameObject("TestLoadResources").AddComponent<TestLoadResources>();
                console.BeginScan();
                console.SendMessage("BeginLoad");
                string output = Path.Combine(w.Env.Root, "bin", @"C:\out.txt");
                ResourceEnv.Frames(() => File.Exists(output), 2000);

                Assert.Equal(new[] { "bad.unity3d" }, File.ReadAllLines(output));
            }
            finally
            {
                // Application.platform is static, so this puts later tests back on the standalone
                // player whatever the phone start set.
                Application.platform = RuntimePlatform.WindowsPlayer;
            }
        }
    }
}
