using System;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Start
{
    /// <summary>Job 2: the server's settings blob through Config tells Lua; a newer or broken blob, server's or local, is refused.</summary>
    public class SettingsTests
    {
        [Fact]
        public void ServerBlobRoundTripsAndTellsLua()
        {
            FrameLoop.Reset();
            LuaScriptMgr lua = Bean<LuaScriptMgr>.Instance;
            lua.Start();
            lua.lua.DoString("inits = 0 GameManager = { GameSettingInit = function() inits = inits + 1 end }");
            Config config = Bean<Config>.Instance;
            config.DefaultUserSetting();
            config.HelperSetting.AutoRevive = false;
            config.EventSetting.GetEventData()[14] = 2;
            byte[] blob = config.SaveUserData();
            Assert.Equal(1, BitConverter.ToInt16(blob, 0));

            config.DefaultUserSetting();
            config.EventSetting.Default();
            Assert.True(config.HelperSetting.AutoRevive);
            Assert.True(config.LoadUserSetting(blob));
            Assert.False(config.HelperSetting.AutoRevive);
            Assert.Equal(2, config.EventSetting.GetEventData()[14]);
            Assert.Equal(1.0, (double)lua.lua.DoString("return inits")[0]);

            byte[] newer = (byte[])blob.Clone();
            newer[0] = 2;
            Assert.False(config.LoadUserSetting(newer));
            byte[] broken = (byte[])blob.Clone();
            broken[broken.Length - 3] ^= 0x5a;
            Assert.False(config.LoadUserSetting(broken));
            Assert.False(config.LoadLocalUserSetting(new byte[] { 9, 0, 1 }));
        }
    }
}
