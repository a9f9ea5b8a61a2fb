/*
 * Boots the App through StartWorld and checks three start-time jobs: the console's restart key,
 * the console's log upload and the role-creation film. WithTheConsoleOn sets the static
 * StartWorld.Prepare hook for exactly one construction, so the copied ConfDebug.xml turns the
 * console on before the boot reads it. The film test runs two StartWorlds on one run folder, so
 * the second sees what the first kept.
 */
using System.IO;
using System.Linq;
using EvteVex;
using GameServer;
using UnityEngine;
using Xunit;

namespace Client.Tests.Login
{
    /// <summary>From the start: the game's restart (the console's Space key), the role-creation film on a role's first entry and the console's log upload.</summary>
    public class StartJobTests
    {
        /// <summary>
        /// A host alone is not enough; the game state must also be INGAME.
        /// </summary>
        static bool InTheWorld(StartWorld world) => world.Host != null && Game.Instance.GameState == GAME_STATE.INGAME;

        /// <summary>A start whose run's debug settings turn the console on.</summary>
        internal static StartWorld WithTheConsoleOn()
        {
            // The StartWorld constructor calls Prepare after the data copy and its port edits, and
            // before the App starts.
            StartWorld.Prepare = env =>
            {
                string conf = Path.Combine(env.Packaged, "bootconfig/ConfDebug.xml");
                File.WriteAllText(conf, File.ReadAllText(conf).Replace("<showConsole>false", "<showConsole>true"));
            };
            try
            {
                return new StartWorld();
            }
            finally
            {
                // Clearing Prepare in finally, even when the boot's asserts throw, keeps the
                // console setting out of every later StartWorld.
                StartWorld.Prepare = null;
            }
        }

        [Fact]
        public void SpaceWithTheConsoleOnRestartsTheAppAtItsLoginAndASecondLoginEntersTheWorld()
        {
            using (var world = WithTheConsoleOn())
            {
                // The key is held for exactly one frame and then released, so it counts as a
                // single press.
                Input.SetKey(KeyCode.Space, true);
                world.Tick(1);
                Input.SetKey(KeyCode.Space, false);
                Assert.True(world.Frames(() => Game.Instance.GameState == GAME_STATE.LOGIN && world.LoginDialog != null), "no login after the restart");
                world.LogIn("alice", "secret");
                Assert.True(world.Frames(() => InTheWorld(world)), "not in the world again");
                // There are two recv 402 lines: one from the constructor's login and one from the
                // login after the restart.
                Assert.Equal(2, world.Server.Log.Count(l => l == "recv 402"));
            }
        }

        [Fact]
        public void TheConsolesUploadButtonPutsTheLogOnTheServerConfDebugNames()
        {
            using (var world = WithTheConsoleOn())
            {
                // GUI.Press finds the console's upload button by its label.
                GUI.Press("上传log");
                string kept = Path.Combine(world.Icons.LogFolder, "log_0.txt");
                Assert.True(world.Frames(() => File.Exists(kept)), "no log kept");
                // The extra frames come after the file appears and before it is read back.
                world.Tick(5);
                // The uploaded file is parsed back into log lines, and it must contain the boot's
                // switch to the MAIN state.
                Assert.Contains(LogToFile.ReadLogFile(kept), l => l.msg == "Start state MAIN");
            }
        }

        [Fact]
        public void ARolesFirstEntryPlaysTheRoleCreationFilmAndTheNextRunsEntryDoesNot()
        {
            string run = Directory.CreateTempSubdirectory("run").FullName;
            var alice = new ServerSettings { User = "alice", Password = "secret" };
            try
            {
                using (var world = new StartWorld(alice, false, run))
                {
                    world.LogIn("alice", "secret");
                    Assert.True(world.Frames(() => AVPVideoCanvas.IsPlaying), "no film");
                    Assert.True(world.Frames(() => InTheWorld(world)), "not in the world");
                }
                using (var world = new StartWorld(alice, false, run))
                {
                    world.LogIn("alice", "secret");
                    // The wait stops on either condition, so a film that starts is caught instead
                    // of being missed behind the entry; the next line asserts that none plays.
                    Assert.True(world.Frames(() => AVPVideoCanvas.IsPlaying || InTheWorld(world)), "not in the world");
                    Assert.False(AVPVideoCanvas.IsPlaying);
                }
            }
            finally
            {
                Directory.Delete(run, true);
            }
        }
    }
}
