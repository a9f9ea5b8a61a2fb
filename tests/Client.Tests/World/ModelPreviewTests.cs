using System;
using System.IO;
using System.Linq;
using Client.Tests.Login;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.World
{
    /// <summary>The model previews the UI and the first-show scene build from Lua, on the role-select scene's anchor.</summary>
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
            // The role-select scene, as the login enters it, holds the knight's anchor.
            Co.Start(Bean<DFSceneManager>.Instance.EnterLoginScene());
            GameObject anchor = null;
            UI.UIRun.Until(() => (anchor = GameObject.Find("human_war_m_position")) != null);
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

namespace Client.Tests.RoleSelect
{
    /// <summary>The return to role select from the world (a start of its own in a process of its own: the host leaves the world).</summary>
    public class ReturnToRoleSelectTests : IClassFixture<StartWorld>
    {
        readonly StartWorld w;
        public ReturnToRoleSelectTests(StartWorld start) { w = start; }

        /// <summary>The server's Logout 1 (the account taken over): role select's scene with the camera before the knight's anchor, the role list asked again, and the first role enters again.</summary>
        [Fact]
        public void TheServersLogoutReturnsToRoleSelect_AndTheRoleEntersAgain()
        {
            int queries = w.Server.Log.Count(l => l == "recv 200");
            var body = new MemoryStream();
            ProtoBuf.Serializer.Serialize(body, new proto.PlayerLogout { logout_type = 1 });
            w.Server.Send(251, body.ToArray());
            Assert.True(w.Frames(() => GameObject.Find("human_war_m_position") && GameObject.Find("ui_selectrole"), 1000), "no role select");
            Assert.Equal(new Vector3(0f, 1.5f, 6f), w.Game.GameCamera.transform.position);
            Assert.True(w.Frames(() => w.Game.GameState == GAME_STATE.INGAME && w.Host != null && w.Server.Log.Count(l => l == "recv 200") > queries, 1000), "not back in the world");
            Assert.Empty(w.LuaMissing);
        }
    }
}
