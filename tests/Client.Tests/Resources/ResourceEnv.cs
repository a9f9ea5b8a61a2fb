using System;
using System.IO;
using System.Reflection;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Resources
{
    /// <summary>A fresh engine and a standalone player's folders in a temporary place, copied from
    /// the repository's data/: the player folder (current folder), packaged data, external and
    /// add-on data; the app's paths and boot strings set up from them as at boot.</summary>
    sealed class ResourceEnv : IDisposable
    {
        readonly string mOldDir = Environment.CurrentDirectory;
        public readonly string Root = Directory.CreateTempSubdirectory("res").FullName;
        public string Packaged => Path.Combine(Root, "gameClient", "assets");
        public string External => Path.Combine(Root, "www.hobbits.dratatec.abtest");
        public string Addon => Path.Combine(Root, "www.hobbits.dratatec.abtest.addon");
        public string Server => Path.Combine(Root, "server");

        /// <summary>run: the run folder (persistent data, PlayerPrefs) when it outlives this env; by default one in Root.</summary>
        public ResourceEnv(string run = null)
        {
            FrameLoop.Reset();
            NoSingletonQuitting();
            // ... and LoadingCoroutine has no workers (they died with the engine) and no queued jobs.
            foreach (string list in new[] { "mWorkingCoroutineLst", "mCoroutineQueue", "mPausedList" })
            {
                object items = typeof(LoadingCoroutine).GetField(list, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                items.GetType().GetMethod("Clear").Invoke(items, null);
            }
            Assert.NotNull(AppCoroutineHost.Instance);
            Fresh<BundleLoader>();
            Fresh<ResourceMan>();
            Fresh<ResourceAddonMan>();
            Copy(Path.Combine(RepositoryData(), "."), Root);
            foreach (string dir in new[] { "bin", "www.hobbits.dratatec.abtest/update", "www.hobbits.dratatec.abtest.addon/update", "server" })
                Directory.CreateDirectory(Path.Combine(Root, dir));
            Environment.CurrentDirectory = Path.Combine(Root, "bin");
            Application.persistentDataPath = Directory.CreateDirectory(Path.Combine(run ?? Root, "persistent")).FullName;
            AppConfig.path = new ConfPath();
            AppConfig.boot = new ConfBoot();
            AppConfig.update = new ConfUpdate();
            Bean<EvteVex.AppContext>.Instance.InitAppConfigContext();
            Bean<Locale>.Instance.InitBoot();
        }

        static string RepositoryData()
        {
            var dir = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Client.csproj"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "data");
        }

        static void Copy(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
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

        /// <summary>A run after one that quit is a new process: no singleton is quitting.</summary>
        static void NoSingletonQuitting()
        {
            foreach (Type t in typeof(Game).Assembly.GetTypes())
                if (t.BaseType != null && t.BaseType.IsGenericType && t.BaseType.GetGenericTypeDefinition() == typeof(Singleton<>))
                    t.BaseType.GetField("applicationIsQuitting").SetValue(null, false);
        }

        public void Dispose()
        {
            FrameLoop.Reset();
            NoSingletonQuitting();
            Environment.CurrentDirectory = mOldDir;
            Directory.Delete(Root, true);
        }
    }
}
