using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Client.Tests.Resources;
using EvteVex;
using GameServer;
using UnityEngine;
using Xunit;

namespace Client.Tests.Login
{
    /// <summary>
    /// The login from the program's start: the App boots to the Lua login dialog, the user types a
    /// name and password into its inputs and clicks its button; the session logs in to the
    /// game-server stand-in that the data's server list points at, and asks for the role list.
    /// </summary>
    public class LoginTests
    {
        static LuaScriptMgr Lua => Bean<LuaScriptMgr>.Instance;

        [Fact]
        public void TheDialogsNameAndPasswordLogIn_TheFirstRoleEntersTheWorld_AWrongPasswordShowsItsMessage()
        {
            using (var start = new StartWorld(new ServerSettings { User = "alice", Password = "secret" }, false))
            {
                Server server = start.Server;
                AudioSource music = Singleton<MusicPlayer>.Instance.GetComponent<AudioSource>();
                Assert.True(start.Frames(() => music.isPlaying && music.clip.name.Contains("login_instrumental")), "no login music");
                start.LogIn("alice", "wrong");
                Assert.True(start.Frames(() => Util.FindChild(start.LoginDialog, "Label_Tip").GetComponent<UILabel>().text == "Wrong password."));
                Assert.Null(Lua.lua["UIManager.loginAction"]);

                start.LogIn("alice", "secret");
                Assert.True(start.Frames(() => Lua.lua["Network.roleList"] != null));
                Assert.Equal(1.0, Lua.lua["UIManager.loginAction"]);
                Assert.Equal(1001, Bean<GameSession>.Instance.UserID);
                Assert.Contains("recv 200", server.Log);
                Assert.Equal(new[] { "alice", "secret" }, LoginUtil.GetSavedCurrentUserNamePassword());

                // Lua selects the first role (230/231), the game loads the town and enters it
                // (402); the server's self-show makes the host player in the main state's world.
                Assert.True(start.Frames(() => start.Host != null && Game.Instance.GameState == GAME_STATE.INGAME));
                Assert.Equal(APP_STATE.MAIN, Bean<AppMananger>.Instance.StateMachine.StateType);
                Assert.Equal((4UL << 48) | 10001, start.Host.CID);
                Assert.Equal(1, Bean<DFSceneManager>.Instance.CurrentSceneId);
                Assert.Contains("recv 230", server.Log);
                Assert.Contains("recv 402", server.Log);

                // A game-server command with a C# handler: the server moves the host.
                start.Send((ushort)proto.S2CPROTO.NotifyPosition.Code, new proto.S2CPROTO.NotifyPosition { id = 10001, pos = new proto.S2CPROTO.S2CVector3 { x = 5f, y = 0f, z = 7f } });
                Assert.True(start.Frames(() => start.Host.GetPos().x == 5f && start.Host.GetPos().z == 7f));
                // No Lua function that the C# calls by name was missing on the way.
                Assert.Empty(start.LuaMissing);
            }
        }

        /// <summary>Logins started one after another: the second waits for the running one and is broken by the third while it waits; later logins still take the one slot in turn.</summary>
        [Fact]
        public void ALoginBrokenWhileItWaitsLeavesLaterLoginsWaitingForTheRunningOne()
        {
            using (var start = new StartWorld())
            {
                var lines = new List<string>();
                Action<LogLine> seen = l => { if (l.msg.StartsWith("Game.WaitForLastCo")) lines.Add(l.msg); };
                LogMan.EventReceiveLog += seen;
                for (int i = 0; i < 3; i++) Game.Instance.StartLogin();
                Assert.True(start.Frames(() => Game.Instance.GameState == GAME_STATE.LOGIN && start.LoginDialog != null), "no login");
                for (int i = 0; i < 2; i++) Game.Instance.StartLogin();
                Assert.True(start.Frames(() => lines.Count(l => l.Contains("finally")) == 5), "logins not ended");
                LogMan.EventReceiveLog -= seen;
                // Each login ran alone: it took the slot when none was held.
                Assert.All(lines.Where(l => l.Contains("Execute")), l => Assert.Equal("Game.WaitForLastCo Execute-1", l));
            }
        }
    }
}
