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
    /// World objects the server and Lua make (an instance gate, a battle flag, a guide marker) and
    /// a jump to another scene, in the control part's host world from the program's start, whose
    /// game-server stand-in logs each command sent.
    /// </summary>
    public class WorldObjectTests : IDisposable
    {
        readonly HostWorld world;

        public WorldObjectTests()
        {
            world = new HostWorld();
        }

        public void Dispose()
        {
            Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.NONE);
            world.Dispose();
        }

        /// <summary>A mine template (its name hidden unless capturable) and a matter of it entering, as the server tells it.</summary>
        DynamicObject EnterMine(ulong id, int templ, DYOBJ_TYPE type, string model0, string model1)
        {
            DataContainer.Instance.InitMine(templ, 1000, "mine", 0, 0, 0, 1, 0);
            DataContainer.Instance.InitMineDropModel(templ, model0, model1, "", "", "");
            GNetDataFromLua.OnCmdMatterShowInfo(id, templ, 3f, 0f, 3f, 0, (byte)type, 0, 0, 0);
            return world.Game.DyObjectMan.GetDynamicObject(id);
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
            var flag = Assert.IsType<DyObjBattleFlag>(EnterMine(flagId, 2, DYOBJ_TYPE.BATTLE_FLAG, "flag_red", "flag_blue"));
            Assert.True(flag.CheckMineCamp());

            GNetDataFromLua.OnCmdBattleFlagChangeCampForAroundLua((long)flagId, 0, (int)HostWorld.HOST_CAMP);
            Assert.Equal((byte)HostWorld.HOST_CAMP, flag.BattleCamp);
            Assert.False(flag.CheckMineCamp());
            world.Tick(2);
        }

        [Fact]
        public void Mine_WithAHiddenName_ShowsItOnlyWhileLuaMarksItCapturable()
        {
            const ulong mineId = (12UL << 48) | 8;
            var mine = Assert.IsType<DyObjMine>(EnterMine(mineId, 3, DYOBJ_TYPE.MINE, "herb", ""));
            Assert.False(mine.IsDyObjHeaderVisiable());
            Bean<LuaScriptMgr>.Instance.lua.DoString("EvteVex.LuaUtil.SetDyObjectGatherState(" + mineId + ", " + (int)DYOBJ_GATHERSTATE.GatherState_CanCapture + ")");
            Assert.True(mine.IsDyObjHeaderVisiable());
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

        [Fact]
        public void TransmitToAnotherScene_LoadsItAndTheGameIsInTheWorldThere()
        {
            // The server's transmit (command 27) to scene 2, the field, at (4, 0, 4).
            var body = new System.IO.MemoryStream();
            ProtoBuf.Serializer.Serialize(body, new proto.S2CPROTO.SelfTransmitPos { mapid = 2, pos = new proto.S2CPROTO.S2CVector3 { x = 4, y = 0, z = 4 } });
            world.Server.SendGSCmd(27, body.ToArray());
            for (int i = 0; i < 600 && !(Bean<DFSceneManager>.Instance.CurrentSceneId == 2 && world.Game.GameState == GAME_STATE.INGAME); i++) world.Tick(1);
            Assert.Equal(GAME_STATE.INGAME, world.Game.GameState);
            Assert.Equal("scene_field", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            // The host is where the server said, on the new scene's ground, and walks there.
            Assert.Equal(4f, world.Host.GetPos().z, 1);
            Assert.True(world.JoystickMoves());
            Assert.Equal(0f, world.Host.GetPos().y, 1);
        }
    }
}
