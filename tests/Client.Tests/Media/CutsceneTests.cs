using Client.Tests.Control;
using Client.Tests.Resources;
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Media
{
    /// <summary>Job 9: CutsceneMan plays a cutscene with its subtitles and boss intro and returns control when it ends.</summary>
    public class CutsceneTests
    {
        [Fact]
        public void ACutscenePlaysWithItsTextsAndGivesControlBack()
        {
            using var env = new ResourceEnv();
            Folders.WritePrefab(env, "intro", ". WellFired.USSequencer\naside1/Label1 UILabel\nNameLabel UILabel\nInfoLabel UILabel\nSkipBtn\n");
            using var world = new HostWorld();
            // The host world's own loads wait on workers of its earlier frame loop; more fresh ones.
            Folders.StartLoaders(8);
            Bean<SDKMan>.Instance.Init();
            Bean<LuaScriptMgr>.Instance.lua.DoString(@"
                cutscene = {}
                function UIManager.GetDataLocalString(key) return 'text of ' .. key end
                function GameManager.SetCutscenesState_CS(on) cutscene[#cutscene + 1] = on end");
            DataContainer data = DataContainer.Instance;
            data.InitCutsceneCfg(7, "intro", 0, 0, 3, 4, 0);
            data.InitCutsceneAsideCfg(3, "aside1", "ASIDE_1", "", "", "", "", "", "", "", "", "", "");
            data.InitCutsceneBossShowCfg(4, "", "BOSS_NAME", "BOSS_INFO", "");

            CutsceneMan man = world.Game.CutsceneMan;
            man.LoadCutScene(7);
            world.Tick(20);
            Assert.True(man.IsPlaying);
            GameObject root = GameObject.Find("intro");
            Assert.Equal("text of ASIDE_1", ((UILabel)Util.FindChildComponent(root, "Label1", "UILabel")).text);
            Assert.Equal("text of BOSS_NAME", ((UILabel)Util.FindChildComponent(root, "NameLabel", "UILabel")).text);
            Assert.Equal("text of BOSS_INFO", ((UILabel)Util.FindChildComponent(root, "InfoLabel", "UILabel")).text);
            Assert.Equal(true, Bean<LuaScriptMgr>.Instance.lua.DoString("return cutscene[1]")[0]);

            // The sequence runs its ten seconds, then the game has control again.
            for (int i = 0; i < 20; i++) FrameLoop.RunFrame(0.5f);
            Assert.False(man.IsPlaying);
            Assert.Equal(false, Bean<LuaScriptMgr>.Instance.lua.DoString("return cutscene[2]")[0]);
        }
    }
}
