using System;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Start
{
    /// <summary>Job 2: the game settings through PlayerPrefs and the server blob through Config.</summary>
    public class SettingsTests
    {
        [Fact]
        public void LocalGameSettingsRoundTripThroughPlayerPrefs()
        {
            FrameLoop.Reset();
            PlayerPrefs.DeleteAll();
            // The camera table row that loading clamps the camera distance with (Lua pushes it in).
            DataContainer.Instance.InitCameraFollowArameter(1, 1, 10, 20, 5, 1, 1, 1, 1, 1, 1, 0, 80, 1, 0, 0, 0, 10, 0, false, 1, 1, 30, 30);
            Config config = Bean<Config>.Instance;
            config.DefaultGameSetting();
            config.GameSetting.HideTitle = true;
            PlayerGameSetting.Instance.SetPlayerPref(PlayerGameSetting.SETTING_KEY.GAMESETTING, Convert.ToBase64String(config.SaveUserDataLocal()));
            Assert.True(PlayerPrefs.HasKey("gamesetting"));

            config.DefaultGameSetting();
            Assert.False(config.GameSetting.HideTitle);
            string stored = PlayerGameSetting.Instance.GetPlayerPref(PlayerGameSetting.SETTING_KEY.GAMESETTING);
            Assert.True(Singleton<Game>.Instance.LoadGameSettingFromLocal(stored));
            Assert.True(config.GameSetting.HideTitle);

            Assert.False(config.LoadLocalUserSetting(new byte[] { 9, 0, 1 }));
            PlayerPrefs.DeleteAll();
        }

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
        }
    }
}
