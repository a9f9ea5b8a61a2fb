using System.IO;
using System.Linq;
using AndroidDevice;
using Client.Tests.Login;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>The channel SDK on the Android device stand-in, through SDKMan and App.ExternCallback.</summary>
    public class ChannelSdkTests : System.IDisposable
    {
        public ChannelSdkTests()
        {
            Folders.NewFrameLoop();
            Application.platform = RuntimePlatform.Android;
            Device.Unplug();
            Device.Plug();
            // The app object receives the device's messages; it is not started here.
            new GameObject("App").AddComponent<GardaTra.App>().enabled = false;
            Bean<SDKMan>.Instance.Init();
        }

        public void Dispose()
        {
            Device.Unplug();
            Application.platform = RuntimePlatform.WindowsPlayer;
        }

        static void Frames(int n)
        {
            for (int i = 0; i < n; i++) FrameLoop.RunFrame(0.1f);
        }

        [Fact]
        public void SetupThenLoginFillsAndOpensTheGameSession()
        {
            Co.Start(Bean<SDKMan>.Instance.SetupSDK());
            Frames(3);
            Assert.Contains("ExternCallback:init:success", Device.Sent);
            Assert.Contains(Device.Calls, c => c.StartsWith("InitGAEAConfig"));

            Co.Start(Bean<SDKMan>.Instance.Login());
            Frames(3);
            GameSession session = Bean<GameSession>.Instance;
            Assert.Equal("player", session.UserName);
            Assert.Equal(Device.ChannelAppId, session.ChannelAppId);
            Assert.Equal(SDKMan.OS_ANDROID, session.Platform);
        }
    }
}

namespace Client.Tests.SdkStart
{
    /// <summary>
    /// The program started as a phone, as the host's --platform android starts it (the console on): the
    /// platform Android before the App is made, the package a folder read through its jar URLs, a new
    /// phone's empty external folder. The user's login click (StartWorld's) logs in through the SDK.
    /// </summary>
    public sealed class PhoneWorld : System.IDisposable
    {
        public readonly StartWorld World = Start(true, null, null);

        /// <summary>run: a run folder kept from one start to the next; package: a change to the package before the boot.</summary>
        internal static StartWorld Start(bool login, string run, System.Action<Client.Tests.Resources.ResourceEnv> package)
        {
            StartWorld.Prepare = env =>
            {
                string conf = Path.Combine(env.Packaged, "bootconfig/ConfDebug.xml");
                File.WriteAllText(conf, File.ReadAllText(conf).Replace("<showConsole>false", "<showConsole>true"));
                package?.Invoke(env);
                Application.platform = RuntimePlatform.Android;
                Application.dataPath = Path.Combine(env.Root, "gameClient");
                Application.streamingAssetsPath = "jar:file://" + Application.dataPath + "!/assets";
                // A new process: its paths are not yet made (the env made a Windows player's).
                AppConfig.path = new ConfPath();
            };
            try
            {
                return new StartWorld(new GameServer.ServerSettings { User = "alice", Password = "secret" }, login, run);
            }
            finally
            {
                StartWorld.Prepare = null;
            }
        }

        public void Dispose()
        {
            World.Dispose();
            Application.platform = RuntimePlatform.WindowsPlayer;
        }
    }

    /// <summary>The phone's first boot extracts the package's files into its external folder; a later boot
    /// keeps them, until a package newer than the external version comes.</summary>
    public class PhoneBootTests
    {
        [Fact]
        public void ANewerPackageIsExtractedAgain_TheSamePackageIsNot()
        {
            string run = Directory.CreateTempSubdirectory("run").FullName;
            string external = Path.Combine(run, "persistent", "www.hobbits.dratatec.abtest");
            string text = Path.Combine(external, "locale", "EN", "loading_text.txt");
            try
            {
                using (PhoneWorld.Start(false, run, null)) { }
                Assert.Equal("1.1.0", File.ReadAllText(Path.Combine(external, "version")).Trim());
                File.WriteAllText(text, "changed");
                using (PhoneWorld.Start(false, run, null)) { }
                Assert.Equal("changed", File.ReadAllText(text));
                using (PhoneWorld.Start(false, run, env => File.WriteAllText(Path.Combine(env.Packaged, "version"), "1.2.0"))) { }
                Assert.NotEqual("changed", File.ReadAllText(text));
                Assert.Equal("1.2.0", File.ReadAllText(Path.Combine(external, "version")).Trim());
            }
            finally
            {
                Application.platform = RuntimePlatform.WindowsPlayer;
                Directory.Delete(run, true);
            }
        }
    }

    /// <summary>
    /// From the phone's start, on the program's Lua: the boot set the channel SDK up and the login
    /// button's click logged the phone in through it (811 with the platform android and the SDK's key) into
    /// the world with its main dialog. A recharge the user asks for (the debug console's d_recharge) is
    /// answered unpaid; a payment the SDK reports paid (the test's own call) is told; the SDK's logout
    /// returns to the login; a login the SDK refuses is told, and the login goes again.
    /// </summary>
    public class ChannelSdkStartTests : IClassFixture<PhoneWorld>
    {
        readonly StartWorld w;
        public ChannelSdkStartTests(PhoneWorld start) { w = start.World; }

        [Fact]
        public void APhoneLogsInThroughTheSdk_ARechargeIsToldUnpaid_APaymentPaid_TheLogoutReturnsToTheLogin_AndTheLoginGoesAgain()
        {
            Assert.Contains("ExternCallback:init:success", Device.Sent);
            GameSession session = Bean<GameSession>.Instance;
            Assert.Equal(Device.Account, session.UserName);
            Assert.Equal(SDKMan.OS_ANDROID, session.Platform);
            // The key ends in the channel's code, "0" (channel.csv's row of the channel "internal").
            Assert.Equal(session.UserName + session.OldPlatformLoginKey + "0", session.SessionData);
            Assert.True(w.Frames(() => GameObject.Find("ui_gamemain")?.activeInHierarchy == true), "no main dialog");

            ConsoleStart.ConsoleStartTests.Type(w, "d_recharge 60");
            Assert.True(w.Frames(() => StartWorld.Message() == "The payment failed."), StartWorld.Message());
            Assert.Contains(Device.Calls, c => c.StartsWith("Pay("));
            Device.Send("sdkpay:paysuccess:60:42:USD");
            Assert.True(w.Frames(() => StartWorld.Message() == "The payment is done."), StartWorld.Message());

            Device.Send("logout:success");
            Assert.True(w.Frames(() => w.LoginDialog != null && w.LoginDialog.activeInHierarchy && w.Game.GameState == GAME_STATE.LOGIN), "not back at the login");
            // The SDK refuses a login (the test's own answer): the user reads the message's text, and the next login goes on.
            var login = Device.Answers["Login"];
            Device.Answers["Login"] = (o, a) => { Device.Send("login:0"); return null; };
            w.Click("ui_login", "Btn_Login");
            Assert.True(w.Frames(() => StartWorld.Message() == "The SDK login failed."), StartWorld.Message());
            Device.Answers["Login"] = login;
            int entries = w.Server.Log.Count(l => l == "recv 402");
            w.Click("ui_login", "Btn_Login");
            Assert.True(w.Frames(() => w.Server.Log.Count(l => l == "recv 402") > entries && w.Host != null && w.Game.GameState == GAME_STATE.INGAME), "the phone is not in the world");
            Assert.Empty(w.LuaMissing);
        }
    }
}
