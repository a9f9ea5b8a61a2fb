using System;
using Client.Tests.Control;
using EvteVex;
using GNET;
using proto.C2SPROTO;
using UnityEngine;
using Xunit;

namespace Client.Tests.World
{
    /// <summary>
    /// World objects the server and Lua make (an instance gate, a battle flag, a guide marker),
    /// in the control part's host world, whose game-server stand-in logs each command sent.
    /// </summary>
    public class WorldObjectTests : IDisposable
    {
        readonly HostWorld world;

        public WorldObjectTests()
        {
            // The boot's folders and texts (the UI's), then the world.
            Client.Tests.UI.UIRun.Start();
            world = new HostWorld();
        }

        public void Dispose()
        {
            Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.NONE);
            world.Dispose();
            Client.Tests.UI.UIRun.Stop();
        }

        [Fact]
        public void InstGate_AppearsByServerNotice_AndConfirmingItsMessageBoxSendsTheEnter()
        {
            Assert.True(Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.BOOTUP));
            // The server's notice of the host's instance (map 2), checked at its feet in scene 1.
            GNetDataFromLua.OnCmdNotifySelfInstGateInfoLua(2, TimeMan.CurrentTime + 100000, 1, 0f, 0f, 0f);
            Assert.NotEmpty(world.Game.DyObjectMan.GetDynamicObjectByType(DYOBJ_TYPE.INST_GATE));

            // After half a second in the gate the host is asked; the box is confirmed.
            UIDlgManager ui = Bean<UIManager>.Instance.CurUIDlgMan;
            for (int i = 0; i < 100 && !ui.IsDialogShow(DlgConfirm.NAME); i++) world.Tick(1);
            ((DlgConfirm)ui.GetDialog(DlgConfirm.NAME)).ClickOk(null);
            world.AssertSent(C2SID.ID_SELFENTERINSTGATE);
        }

        [Fact]
        public void BattleFlag_TakenByTheHostsCampByServerCommand_IsNoLongerAnEnemyFlag()
        {
            const ulong flagId = (12UL << 48) | 7;
            DataContainer.Instance.InitMine(2, 1000, "flag", 0, 0, 0, 1, 0);
            DataContainer.Instance.InitMineDropModel(2, "flag_red", "flag_blue", "", "", "");
            GNetDataFromLua.OnCmdMatterShowInfo(flagId, 2, 3f, 0f, 3f, 0, (byte)DYOBJ_TYPE.BATTLE_FLAG, 0, 0, 0);
            var flag = Assert.IsType<DyObjBattleFlag>(world.Game.DyObjectMan.GetDynamicObject(flagId));
            Assert.True(flag.CheckMineCamp());

            GNetDataFromLua.OnCmdBattleFlagChangeCampForAroundLua((long)flagId, 0, (int)HostWorld.HOST_CAMP);
            Assert.Equal((byte)HostWorld.HOST_CAMP, flag.BattleCamp);
            Assert.False(flag.CheckMineCamp());
            world.Tick(2);
        }

        [Fact]
        public void GuideMarker_FromLua_TellsLuaOnceWhenTheHostStepsOnIt()
        {
            Bean<LuaScriptMgr>.Instance.lua.DoString(@"arrived = 0
                function GameManager.ArriveMoveGuide_CS() arrived = arrived + 1 end
                EvteVex.LuaUtil.StartGuideMove('guide_arrow', 0, 0, 0)");
            Assert.IsType<DyObjGuideMove>(world.Game.DyObjectMan.GetDynamicObject(3377699721528072));
            world.Tick(3);
            Assert.Equal(1.0, Bean<LuaScriptMgr>.Instance.lua.DoString("return arrived")[0]);
        }
    }
}
