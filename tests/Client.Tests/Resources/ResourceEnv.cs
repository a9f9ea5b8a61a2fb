using System;
using System.IO;
using System.Reflection;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Resources
{
    /// <summary>A fresh engine and a standalone player's folders in a temporary place: the player
    /// folder (current folder), packaged data, external and add-on data; the app's paths set up
    /// from them as at boot.</summary>
    sealed class ResourceEnv : IDisposable
    {
        readonly string mOldDir = Environment.CurrentDirectory;
        public readonly string Root = Directory.CreateTempSubdirectory("res").FullName;
        public string Packaged => Path.Combine(Root, "gameClient", "assets");
        public string External => Path.Combine(Root, "www.hobbits.dratatec.abtest");
        public string Addon => Path.Combine(Root, "www.hobbits.dratatec.abtest.addon");
        public string Server => Path.Combine(Root, "server");

        public ResourceEnv()
        {
            FrameLoop.Reset();
            Assert.NotNull(AppCoroutineHost.Instance);
            Fresh<BundleLoader>();
            Fresh<ResourceMan>();
            Fresh<ResourceAddonMan>();
            foreach (string dir in new[] { "bin", "gameClient/assets", "www.hobbits.dratatec.abtest/update", "www.hobbits.dratatec.abtest.addon/update", "server" })
                Directory.CreateDirectory(Path.Combine(Root, dir));
            Environment.CurrentDirectory = Path.Combine(Root, "bin");
            AppConfig.path = new ConfPath();
            AppConfig.boot = new ConfBoot();
            AppConfig.update = new ConfUpdate();
            Bean<EvteVex.AppContext>.Instance.InitAppConfigContext();
        }

        /// <summary>Drops a bean, so the next Instance is new (its workers died with the engine).</summary>
        static void Fresh<T>() where T : class, new() =>
            typeof(Bean<T>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

        public static void Frames(Func<bool> until, int max = 300)
        {
            for (int i = 0; i < max && !until(); i++)
            {
                FrameLoop.RunFrame(0.05f);
                System.Threading.Thread.Sleep(2);
            }
        }

        public void Dispose()
        {
            FrameLoop.Reset();
            Environment.CurrentDirectory = mOldDir;
            Directory.Delete(Root, true);
        }
    }
}
