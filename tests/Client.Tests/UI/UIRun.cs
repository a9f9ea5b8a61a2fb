using System;
using System.IO;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.UI
{
    /// <summary>What the boot does before the UI runs: folders, texts, clock, device info, coroutine host, Lua.</summary>
    static class UIRun
    {
        static string oldDirectory, oldDataPath;

        public static void Start()
        {
            oldDirectory = Environment.CurrentDirectory;
            oldDataPath = Application.dataPath;
            // As a reboot does: the loaded templates and bundles of an earlier run are let go.
            Bean<ResourceMan>.Instance.Clear();
            Bean<BundleLoader>.Instance.Clear();
            Bean<ResourceMan>.Instance.Init();
            FrameLoop.Reset();
            // As the host does: the player's folder is data/bin and the client's paths are relative to it.
            string dir = System.AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "data", "gameClient"))) dir = Path.GetDirectoryName(dir);
            Application.dataPath = Directory.CreateDirectory(Path.Combine(dir, "data", "bin")).FullName;
            Environment.CurrentDirectory = Application.dataPath;
            AppConfig.path = new ConfPath();
            Bean<EvteVex.AppContext>.Instance.InitAppConfigContext();
            Bean<Locale>.Instance.InitLocal();
            TimeMan.Start();
            DFSystemInfo.Init();
            // The coroutine host and the bundle workers of earlier tests ended with their frame loop.
            Assert.NotNull(AppCoroutineHost.Instance);
            BundleLoader loader = Bean<BundleLoader>.Instance;
            loader.CoCount = loader.WorkingCoCount + 1;
            Bean<LuaScriptMgr>.Instance.Start();
        }

        /// <summary>Lets the Lua state go and puts the folders back.</summary>
        public static void Stop()
        {
            Bean<LuaScriptMgr>.Instance.Clear();
            Environment.CurrentDirectory = oldDirectory;
            Application.dataPath = oldDataPath;
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                TimeMan.Update();
                FrameLoop.RunFrame(0.05f);
                Bean<UIManager>.Instance.Update();
            }
        }

        public static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go;
        }

        /// <summary>Runs frames until done holds; bundles load on worker threads, so real time passes too.</summary>
        public static void Until(Func<bool> done, double seconds = 5)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < until && !done()) { System.Threading.Thread.Sleep(5); Frames(1); }
            Assert.True(done());
        }
    }
}
