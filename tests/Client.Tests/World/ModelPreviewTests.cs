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
        public ModelPreviewTests()
        {
            // The boot's steps before the UI runs, with the run's own folders.
            string run = Path.Combine(Path.GetTempPath(), "world-preview-" + Environment.ProcessId);
            Application.persistentDataPath = Directory.CreateDirectory(Path.Combine(run, "persistent")).FullName;
            Application.temporaryCachePath = Directory.CreateDirectory(Path.Combine(run, "cache")).FullName;
            UI.UIRun.Start();
        }

        public void Dispose()
        {
            UI.UIRun.Stop();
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
            UI.UIRun.Until(() => (bool)Bean<LuaScriptMgr>.Instance.lua.DoString("return EvteVex.LuaUtil.IsSkeletonReady(role)")[0]);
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
