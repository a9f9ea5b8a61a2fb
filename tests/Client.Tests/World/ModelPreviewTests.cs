using System;
using System.IO;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.World
{
    /// <summary>The model previews the UI and the first-show scene build from Lua.</summary>
    public class ModelPreviewTests : IDisposable
    {
        readonly string cwd = Environment.CurrentDirectory;

        public ModelPreviewTests()
        {
            Bean<ResourceMan>.Instance.Clear();
            Bean<BundleLoader>.Instance.Clear();
            Bean<ResourceMan>.Instance.Init();
            FrameLoop.Reset();
            // As the host does: the client's folders are under data/.
            string dir = System.AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "data", "gameClient"))) dir = Path.GetDirectoryName(dir);
            Application.dataPath = Directory.CreateDirectory(Path.Combine(dir, "data", "bin")).FullName;
            Environment.CurrentDirectory = Application.dataPath;
            string run = Path.Combine(Path.GetTempPath(), "world-preview-" + Environment.ProcessId);
            Application.persistentDataPath = Directory.CreateDirectory(Path.Combine(run, "persistent")).FullName;
            Application.temporaryCachePath = Directory.CreateDirectory(Path.Combine(run, "cache")).FullName;
            AppConfig.path = new ConfPath();
            Bean<EvteVex.AppContext>.Instance.InitAppConfigContext();
            TimeMan.Start();
            Assert.NotNull(AppCoroutineHost.Instance);
            Bean<BundleLoader>.Instance.CoCount = Bean<BundleLoader>.Instance.WorkingCoCount + 1;
            Bean<LuaScriptMgr>.Instance.Start();
        }

        public void Dispose()
        {
            Bean<LuaScriptMgr>.Instance.Clear();
            Environment.CurrentDirectory = cwd;
            FrameLoop.Reset();
        }

        [Fact]
        public void FirstShowPlayer_FromLua_LoadsItsModelUnderItsPlace()
        {
            var anchor = new GameObject("human_war_m_position");
            object[] r = Bean<LuaScriptMgr>.Instance.lua.DoString(@"
                role = EvteVex.LuaUtil.NewFirstShowPlayer(1, false)
                role:LoadModel(1, 'hum_war_m')
                return role");
            var role = Assert.IsType<FirstShowPlayer>(r[0]);
            Assert.Same(anchor.transform, role.RootObject.transform.parent);
            DateTime until = DateTime.Now.AddSeconds(5);
            while (DateTime.Now < until && !(bool)Bean<LuaScriptMgr>.Instance.lua.DoString("return EvteVex.LuaUtil.IsSkeletonReady(role)")[0])
            {
                System.Threading.Thread.Sleep(5);
                TimeMan.Update();
                FrameLoop.RunFrame(0.02f);
            }
            Assert.True(role.IsSkeletonReady);
            GameObject model = role.ActiveCharacter.gameObject;
            Assert.NotNull(model);
            Assert.Equal("hum_war_m", model.name.Replace("(Clone)", ""));
            Transform up = model.transform;
            while (up != null && up != role.RootObject.transform) up = up.parent;
            Assert.NotNull(up);
        }
    }
}
