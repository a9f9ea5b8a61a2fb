using System;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Start
{
    /// <summary>
    /// The settings rules: the server's settings blob through Config; a newer or broken blob, server's or
    /// local, is refused. (Its round trip through the server and the program's Lua is
    /// Login.SettingsKeptTests', from the start.)
    /// </summary>
    public class SettingsTests
    {
        [Fact]
        public void ANewerOrBrokenBlobIsRefusedAndItsOwnIsTaken()
        {
            FrameLoop.Reset();
            Bean<LuaScriptMgr>.Instance.Start();
            Config config = Bean<Config>.Instance;
            config.DefaultUserSetting();
            config.HelperSetting.AutoRevive = false;
            byte[] blob = config.SaveUserData();
            Assert.Equal(1, BitConverter.ToInt16(blob, 0));

            byte[] newer = (byte[])blob.Clone();
            newer[0] = 2;
            Assert.False(config.LoadUserSetting(newer));
            byte[] broken = (byte[])blob.Clone();
            broken[broken.Length - 3] ^= 0x5a;
            Assert.False(config.LoadUserSetting(broken));
            Assert.False(config.LoadLocalUserSetting(new byte[] { 9, 0, 1 }));

            config.DefaultUserSetting();
            Assert.True(config.LoadUserSetting(blob));
            Assert.False(config.HelperSetting.AutoRevive);
            Bean<LuaScriptMgr>.Instance.Clear();
        }
    }
}
