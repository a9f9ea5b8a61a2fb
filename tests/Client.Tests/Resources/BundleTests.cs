/*
 * Checks ResourceMan's reference counting on bundles. Two placeholder bundle files and a
 * depend_merge entry linking hero to hero_mat are written. Hero is then loaded through a
 * coroutine, and both bundles must be loaded. After the object is destroyed, UnloadUnused(true)
 * must drop both.
 */
using System.IO;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Resources
{
    /// <summary>ResourceMan loads a game object and its dependencies through BundleLoader,
    /// counts references and unloads what is no longer used.</summary>
    public class BundleTests
    {
        [Fact]
        public void LoadsAGameObjectWithItsDependenciesAndUnloadsThemWhenUnused()
        {
            using var env = new ResourceEnv();
            string prefabs = Path.Combine(env.Packaged, "StandaloneWindows", "prefab");
            UpdateData.Write(Path.Combine(prefabs, "hero.unity3d"), "hero bundle");
            UpdateData.Write(Path.Combine(prefabs, "hero_mat.unity3d"), "material bundle");
            UpdateData.Write(Util.GetDependMergePath("depend_merge"), "hero,hero_mat#\n");
            ResourceMan rm = Bean<ResourceMan>.Instance;
            BundleLoader loader = Bean<BundleLoader>.Instance;
            // Init runs before InitDependFile, which reads the depend_merge file written above.
            rm.Init();
            rm.InitDependFile();
            loader.CoCount = 4;

            GameObject hero = null;
            Co.Start(rm.LoadGameObj("hero", o => hero = o));
            // The callback sets hero, and Frames stops as soon as it is non-null. Otherwise it
            // stops after 300 frames, and Assert.NotNull fails.
            ResourceEnv.Frames(() => hero != null);

            Assert.NotNull(hero);
            Assert.True(loader.IsLoaded("hero"));
            Assert.True(loader.IsLoaded("hero_mat"));

            Object.Destroy(hero);
            // Destroy takes effect only at the frame's end, so one frame runs before the unused
            // check.
            FrameLoop.RunFrame(0.05f);
            rm.UnloadUnused(true);
            Assert.False(loader.IsLoaded("hero"));
            Assert.False(loader.IsLoaded("hero_mat"));
        }
    }
}
