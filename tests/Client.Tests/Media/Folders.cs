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
            string dir = Path.Combine(Path.GetTempPath(), "media_tests", name);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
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
