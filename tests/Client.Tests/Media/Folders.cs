using System.IO;
using EvteVex;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>Fresh folders for the media tests, and the game's configured folders pointed at one.</summary>
    static class Folders
    {
        /// <summary>A fresh frame loop with the app's coroutine host on it, as the app has from its start.</summary>
        public static void NewFrameLoop()
        {
            UnityEngine.FrameLoop.Reset();
            Assert.NotNull(AppCoroutineHost.Instance);
        }

        public static string Fresh(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "media_tests-" + System.Environment.ProcessId, name);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The loaders the app starts at boot, on the current frame loop: the coroutine host, fresh
        /// loading workers (workers left from an earlier frame loop no longer run), the resource
        /// manager with its dependency list, and bundle workers.
        /// </summary>
        public static void StartLoaders(int loadingWorkers = 1)
        {
            Assert.NotNull(AppCoroutineHost.Instance);
            LoadingCoroutine.Start();
            LoadingCoroutine.CoCount = LoadingCoroutine.WorkingCoCount + loadingWorkers;
            Bean<ResourceMan>.Instance.Init();
            Bean<ResourceMan>.Instance.InitDependFile();
            Bean<BundleLoader>.Instance.CoCount = Bean<BundleLoader>.Instance.WorkingCoCount + 4;
        }

        /// <summary>Sets the game's external folder (logs, voice, icons) to root, as AppContext does at boot.</summary>
        public static void UseExternalFolder(string root)
        {
            AppConfig.path = new ConfPath();
            AppConfig.path_context = ConfPathContext.CreateAndSetOsSettingByOs(root, root + "_addon", root, "StandaloneWindows", "internal");
            AppConfig.path.InitFolderPath();
        }
    }
}
