/*
 * Each test boots the whole App through StartWorld, drives it with clicks on dialogs and checks
 * what survives a restart or a failed login. Settings changed in one StartWorld are read again by
 * a second one that shares the same run folder. Settings kept by the server are checked across a
 * reboot inside the running App. The Click helper waits for a button before pressing it, then runs
 * two more frames so the button's handler has run before the asserts read Config.
 */
using System.IO;
using System.Linq;
using EvteVex;
using GameServer;
using UnityEngine;
using Xunit;

namespace Client.Tests.Login
{
    /// <summary>
    /// From the start: settings kept from one run to the next (PlayerPrefs in the run folder) and by the
    /// server (270, handed back in 272), the login after a reboot, an unknown account and an unreachable game server.
    /// </summary>
    public class SettingsKeptTests
    {
        /// <summary>
        /// linkError defaults to 0; the last test passes 14 and then expects the login tip to read
        /// 14.
        /// </summary>
        static ServerSettings Alice(int linkError = 0) => new ServerSettings { User = "alice", Password = "secret", LinkError = linkError };

        // The user's click on a button of a shown dialog, once it is there.
        static void Click(StartWorld world, string dialog, string button)
        {
            // This waits up to the default 600 frames, because a dialog opened by the previous
            // click may still be loading.
            Assert.True(world.Frames(() => Util.FindChild(GameObject.Find(dialog), button) != null), dialog + " not shown");
            world.Click(dialog, button);
            world.Tick(2);
        }

        /// <summary>
        /// This is a property, so each read goes to Bean&lt;Config&gt;.Instance again, and the
        /// second run sees the Config of its own boot.
        /// </summary>
        static GAME_SETTING GameSetting => Bean<Config>.Instance.GameSetting;

        [Fact]
        public void GameSettingsChangedInOneRunStartTheNextRun()
        {
            // A new temporary folder per test keeps its PlayerPrefs away from other tests; finally
            // deletes it even when an assert fails.
            string run = Directory.CreateTempSubdirectory("run").FullName;
            try
            {
                using (var world = new StartWorld(Alice(), true, run))
                {
                    Click(world, "ui_gamemain", "Btn_Install");
                    Click(world, "ui_install", "Btn_MusicDown");
                    Click(world, "ui_install", "Btn_HideTitle");
                    Assert.Equal(40, GameSetting.MusicVolume);
                    Assert.True(GameSetting.HideTitle);
                }
                // The first world's Dispose must have left the prefs file. The second world does
                // not log in, so the values must already be loaded at the login dialog.
                Assert.True(File.Exists(Path.Combine(run, "playerprefs")));
                using (var world = new StartWorld(Alice(), false, run))
                {
                    Assert.Equal(40, GameSetting.MusicVolume);
                    Assert.True(GameSetting.HideTitle);
                }
            }
            finally
            {
                Directory.Delete(run, true);
            }
        }

        [Fact]
        public void AfterARebootTheLoginEntersTheWorldAgainWithTheSettingsTheServerKept()
        {
            using (var world = new StartWorld())
            {
                // This is the value before the toggle. After the reboot it must be unchanged, and
                // only the new login brings back the toggled value the server kept.
                bool revive = Bean<Config>.Instance.HelperSetting.AutoRevive;
                Click(world, "ui_gamemain", "Btn_Install");
                Click(world, "ui_install", "Btn_AutoRevive");
                Assert.True(world.Server.WaitFor("recv 270", 2000), string.Join(", ", world.Server.Log));

                // An unknown state's error box, answered OK, reboots the app.
                AppMananger app = Bean<AppMananger>.Instance;
                // No state class exists for 7, so SwitchTo shows the error box whose text names
                // the state.
                app.SwitchTo((APP_STATE)7);
                DlgConfirm box = null;
                // The lambda stores the found dialog in box for the checks below, and waits until
                // it is Loaded so its child labels and button exist.
                Assert.True(world.Frames(() => (box = Bean<UIManager>.Instance.CurUIDlgMan.GetDialog(DlgConfirm.NAME) as DlgConfirm) != null && box.DlgStatus == Status.Loaded));
                Assert.Equal("An error occurred. The game will restart.\nFailed to create the state 7", box.transform.GetChild(0).Find("Select/Info_Label1").GetComponent<UILabel>().text);
                world.Tap(box.transform.GetChild(0).Find("Select/OK_Btn").gameObject);
                // The null check covers frames of the reboot when Game.Instance may not be set
                // yet.
                Assert.True(world.Frames(() => Game.Instance != null && Game.Instance.GameState == GAME_STATE.LOGIN && world.LoginDialog != null), "no login after the reboot");
                Assert.Equal(revive, Bean<Config>.Instance.HelperSetting.AutoRevive);

                world.LogIn("alice", "secret");
                Assert.True(world.Frames(() => world.Host != null && Game.Instance.GameState == GAME_STATE.INGAME), "not in the world again");
                // There are two recv 402 lines: one from the constructor's login and one from this
                // login.
                Assert.Equal(2, world.Server.Log.Count(l => l == "recv 402"));
                // The flipped value shows that the entry restored the server's copy over the local
                // one.
                Assert.Equal(!revive, Bean<Config>.Instance.HelperSetting.AutoRevive);
            }
        }

        [Fact]
        public void AnUnknownAccountIsRegisteredAndAnUnreachableGameServerShowsItsError()
        {
            // Without the automatic login, the test can type a name the server does not know.
            using (var world = new StartWorld(Alice(), false))
            {
                world.LogIn("bob", "secret2");
                Assert.True(world.Frames(() => world.Host != null && Game.Instance.GameState == GAME_STATE.INGAME), string.Join(", ", world.Server.Log));
                Assert.Contains("registered bob", world.Server.Log);
            }
            using (var world = new StartWorld(Alice(linkError: 14), false))
            {
                world.LogIn("alice", "secret");
                // Lua shows the link's error on the login dialog; the client disconnects and stays at the login.
                Assert.True(world.Frames(() => world.Server.Log.Contains("closed")), string.Join(", ", world.Server.Log));
                UILabel tip = null;
                // tip is kept outside the lambda so the failure message can show the last text
                // seen, or null if no label was found.
                Assert.True(world.Frames(() => (tip = Util.FindChildComponent<UILabel>(world.LoginDialog, "Label_Tip")) != null && tip.text == "14"), tip?.text);
                Assert.Equal(GAME_STATE.LOGIN, Game.Instance.GameState);
                // After the failed link, the client must not get as far as sending command 811.
                Assert.DoesNotContain("recv 811", world.Server.Log);
            }
        }
    }
}
