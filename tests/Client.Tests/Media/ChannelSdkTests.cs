using System.Linq;
using AndroidDevice;
using Client.Tests.Login;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>Job 7: the channel SDK on the Android device stand-in, through SDKMan and App.ExternCallback.</summary>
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
    /// Job 7 from the program's start, on the program's Lua (one App booted from data/ and logged in):
    /// the platform Android on the device stand-in and the channel SDK set up. A recharge the user asks
    /// for (the debug console's d_recharge, the console on) is answered unpaid; a payment the SDK reports
    /// paid (the test's own call) is told; the SDK's logout returns to the login; the login button's click
    /// logs a phone in through the SDK (its key, its SDK type) and enters the world.
    /// </summary>
    public class ChannelSdkStartTests : IClassFixture<ConsoleStart.ConsoleWorld>
    {
        readonly StartWorld w;
        public ChannelSdkStartTests(ConsoleStart.ConsoleWorld start) { w = start.World; }

        [Fact]
        public void ARechargeIsToldUnpaid_APaymentPaid_TheLogoutReturnsToTheLogin_AndAPhoneLogsInThroughTheSdk()
        {
            // The console's and the message's bundles are loaded while the platform's is the data's (StandaloneWindows).
            ConsoleStart.ConsoleStartTests.Type(w, "d_taskiscandeliver 7");
            Assert.True(w.Frames(() => StartWorld.Message() != null));
            try
            {
                Application.platform = RuntimePlatform.Android;
                Co.Start(Bean<SDKMan>.Instance.SetupSDK());
                Assert.True(w.Frames(() => Device.Sent.Contains("ExternCallback:init:success")), "no SDK");
                ConsoleStart.ConsoleStartTests.Type(w, "d_recharge 60");
                Assert.True(w.Frames(() => StartWorld.Message() == "The payment failed."), StartWorld.Message());
                Assert.Contains(Device.Calls, c => c.StartsWith("Pay("));
                Device.Send("sdkpay:paysuccess:60:42:USD");
                Assert.True(w.Frames(() => StartWorld.Message() == "The payment is done."), StartWorld.Message());

                Device.Send("logout:success");
                Application.platform = RuntimePlatform.WindowsPlayer;
                Assert.True(w.Frames(() => w.LoginDialog != null && w.LoginDialog.activeInHierarchy && w.Game.GameState == GAME_STATE.LOGIN), "not back at the login");
                int entries = w.Server.Log.Count(l => l == "recv 402");
                Application.platform = RuntimePlatform.Android;
                w.Click("ui_login", "Btn_Login");
                Assert.True(w.Frames(() => w.Server.Log.Count(l => l == "recv 402") > entries && w.Host != null && w.Game.GameState == GAME_STATE.INGAME), "the phone is not in the world");
                Assert.Equal(Device.Account, Bean<GameSession>.Instance.UserName);
            }
            finally
            {
                Application.platform = RuntimePlatform.WindowsPlayer;
            }
            Assert.Empty(w.LuaMissing);
        }
    }
}
