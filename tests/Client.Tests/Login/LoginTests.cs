using System;
using System.IO;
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

        static bool Frames(Func<bool> done)
        {
            ResourceEnv.Frames(done, 600);
            return done();
        }

        [Fact]
        public void TheDialogsNameAndPasswordLogIn_TheFirstRoleEntersTheWorld_AWrongPasswordShowsItsMessage()
        {
            using (var env = new ResourceEnv())
            using (var server = new Server(new ServerSettings { User = "alice", Password = "secret" }))
            {
                server.Start();
                string list = Path.Combine(env.Packaged, "locale/EN/serverlist.xml");
                File.WriteAllText(list, File.ReadAllText(list).Replace("ports=\"29000\"", "ports=\"" + server.Port + "\""));
                Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> bootScene = (scene, mode) =>
                {
                    if (scene.name == "BootUp") BootUpdateTests.BootSceneObjects(env);
                };
                UnityEngine.SceneManagement.SceneManager.sceneLoaded += bootScene;
                try
                {
                    new GameObject("App").AddComponent<GardaTra.App>();
                    Assert.True(Frames(() => Lua.lua != null && Lua.lua["ui_login.account"] != null));
                    GameObject dialog = (GameObject)Lua.CallLuaFunction("UIManager.ShowDialog", null, "ui_login", true)[0];
                    GameObject button = Util.FindChild(dialog, "Btn_Login");

                    Type(dialog, "alice", "wrong");
                    UICamera.Notify(button, "OnClick", null);
                    Assert.True(Frames(() => Util.FindChild(dialog, "Label_Tip").GetComponent<UILabel>().text == "Wrong password."));
                    Assert.Null(Lua.lua["UIManager.loginAction"]);

                    Type(dialog, "alice", "secret");
                    UICamera.Notify(button, "OnClick", null);
                    Assert.True(Frames(() => Lua.lua["Network.roleList"] != null));
                    Assert.Equal(1.0, Lua.lua["UIManager.loginAction"]);
                    Assert.Equal(1001, Bean<GameSession>.Instance.UserID);
                    Assert.Contains("recv 200", server.Log);
                    Assert.Equal(new[] { "alice", "secret" }, LoginUtil.GetSavedCurrentUserNamePassword());

                    // Lua selects the first role (230/231), the game loads the town and enters it
                    // (402); the server's self-show makes the host player in the main state's world.
                    Assert.True(Frames(() => Game.Instance.GetHostPlayer() != null && Game.Instance.GameState == GAME_STATE.INGAME));
                    Assert.Equal(APP_STATE.MAIN, Bean<AppMananger>.Instance.StateMachine.StateType);
                    Assert.Equal(10001UL, Game.Instance.GetHostPlayer().CID);
                    Assert.Equal(1, Bean<DFSceneManager>.Instance.CurrentSceneId);
                    Assert.Contains("recv 230", server.Log);
                    Assert.Contains("recv 402", server.Log);
                }
                finally
                {
                    UnityEngine.SceneManagement.SceneManager.sceneLoaded -= bootScene;
                    FrameLoop.Quit();
                }
            }
        }

        static void Type(GameObject dialog, string name, string password)
        {
            Util.FindChild(dialog, "Input_Account").GetComponent<UIInput>().value = name;
            Util.FindChild(dialog, "Input_Password").GetComponent<UIInput>().value = password;
        }
    }
}
