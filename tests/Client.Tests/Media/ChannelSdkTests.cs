using System.Linq;
using AndroidDevice;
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
    
        [Fact]
        public void PaymentIsAnsweredUnpaidAndLogoutReturnsToLogin()
        {
            LuaScriptMgr lua = Bean<LuaScriptMgr>.Instance;
            lua.Start();
            lua.lua.DoString(@"GameManager = {} heard = {}
                function GameManager.MMCallBackSuccess(price) heard[#heard + 1] = 'paid ' .. price end
                function GameManager.MMCallBackError(price) heard[#heard + 1] = 'unpaid ' .. price end
                function GameManager.ReturnSelectOrLoginUI(obj, kind) heard[#heard + 1] = 'login ui ' .. kind end");
            Bean<SDKMan>.Instance.MonyMM(600, "gem60", "60 gems", "game", "7", "player", "", "10", "1");
            Bean<SDKMan>.Instance.MonyMMInfo("{\"order\":\"42\"}");
            Bean<SDKMan>.Instance.LogOut();
            Frames(2);
            Assert.Equal("unpaid 6,unpaid 0,login ui 0", lua.lua.DoString("return table.concat(heard, ',')")[0]);
            lua.Clear();
        }
    }
}
