using System;
using System.Collections;
using EvteVex;
using GNET;
using UnityEngine;
using Xunit;

namespace Client.Tests.World
{
    /// <summary>
    /// The world as the server and Lua drive it: the host enters a scene, then other players,
    /// NPCs, matters and bullets enter, move, fight and leave through the game-server commands.
    /// The Lua side is the few functions the world calls, recording what they are given.
    /// </summary>
    public class WorldJobTests : IDisposable
    {
        const ulong HostId = (4UL << 48) | 9;
        const ulong OtherId = (4UL << 48) | 1;
        protected readonly Game game;
        protected readonly LuaScriptMgr lua = Bean<LuaScriptMgr>.Instance;
        readonly int maxLagDist = DataContainer.Instance.getConstCfg().MaxLagDist;

        public WorldJobTests()
        {
            FrameLoop.Reset();
            TimeMan.Start();
            lua.Start();
            lua.lua.DoString(@"
                calls = {}
                local function rec(s) table.insert(calls, s) end
                function GetGsMsg() return 0 end function getDlvMsg() return 0 end function getRpcMsg() return 0 end
                UIManager = { GetSelectRoleName = function() return 'Me' end, ShowCommonMsg = function(_, s) rec('msg ' .. s) end,
                              BpCanAddOneItemQualityExternalCall = function(tid) return true end }
                GameManager = { OnCmdPlayerDeath = function(id, killer) rec('death ' .. id) end, Stand10SDataInfo_CS = function() return 0, 0, 0 end }
                SkillManager = { GetRange = function() return 5 end, SkillCanExec = function() return 1 end,
                                 StartSection = function(_, id, nxt) rec('start ' .. id .. ' ' .. nxt) end,
                                 ResetSection = function(_, id) rec('reset ' .. id) end }
                function GetSkillTemplById(id, t)
                    t:SetSkillId(id) t:SetSkillTyep(1) t:NewSectionByNum(2) t:SetSectionNum(2) t:SetWaitInputTime(300)
                    for i = 0, 1 do
                        local s = DFSkill.SkillSection.New()
                        s:SetSkillMotion('attack0' .. i) s:SetTimeType(0) s:SetSkillActLockTime(500) s:SetTarget(0) s:IsRequireInput(true)
                        if id == 3002 then s:SetMoveType(2) end
                        t:SetSectionArr(i, s)
                    end
                end");
            ProtocolHandle.InitHandler();
            Bean<SDKMan>.Instance.Init();
            // The loading workers of earlier tests ended with their frame loop.
            Assert.NotNull(AppCoroutineHost.Instance);
            BundleLoader loader = Bean<BundleLoader>.Instance;
            loader.CoCount = Math.Max(loader.CoCount, loader.WorkingCoCount) + 1;
            LoadingCoroutine.CoCount = Math.Max(LoadingCoroutine.CoCount, LoadingCoroutine.WorkingCoCount) + 1;
            DataContainer.Instance.InitPeopleUpgradePropertiesTable(1, 0.5f, 1001, 5f);
            DataContainer.Instance.InitSysMonster(2001, "", 3f, "Wolf", 0f, "", 10, "", 0, 0.5f, 100f, 0, 1, 0, 0, "", 0, 0, 1, 1, 0, "", 1, 4f, 1, 0, 0);
            DataContainer.Instance.InitSceneCfg(1, 0, 1, null, null, "", 50, "Town", null, null, null, "", 0, 0, 1, 0, 0, 0, 0, 10f);
            game = Game.Instance;
            Assert.True(game.Init());
            Assert.True(game.CreateWorld());
            // The scene of the world (its map resource is the one loaded, so nothing is loaded).
            IEnumerator change = Bean<DFSceneManager>.Instance.ChangeScene(1);
            while (change.MoveNext()) { }
            GNetDataFromLua.OnCmdSelfShowInfo(HostId, 0, 0, 0, 0, 0, 1, 1, 30, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
            game.mGameState = GAME_STATE.INGAME;
        }

        public void Dispose()
        {
            DataContainer.Instance.getConstCfg().MaxLagDist = maxLagDist;
            DrainLoading();
            AppStateMachine states = Bean<AppMananger>.Instance.StateMachine;
            if (states.StateType == APP_STATE.MAIN)
            {
                // The app leaves its main state (as a reboot does), so later frames run no game.
                states.CloseCurStateIfNeed();
                typeof(AppStateMachine).GetField("stateType", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(states, APP_STATE.NONE);
            }
            // What the world put back in the object pool goes with the scene.
            if (Bean<ResourceMan>.Instance.mCachedPool != null) Bean<ResourceMan>.Instance.mCachedPool.Clear();
            lua.Clear();
            FrameLoop.Reset();
        }

        /// <summary>The world's loading jobs run out (on a live worker) before the next test.</summary>
        internal static void DrainLoading()
        {
            for (int i = 0; i < 300 && LoadingCoroutine.LoadingQueueCount > 0; i++)
            {
                System.Threading.Thread.Sleep(2);
                FrameLoop.RunFrame(0.01f);
            }
        }

        protected static void ServerCmd(int id, object msg)
        {
            NetMessage m = new NetMessage();
            m.Set(433, id, 0, msg, null);
            ProtocolHandle.Process2Lua(m);
        }

        protected void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                System.Threading.Thread.Sleep(10);
                FrameLoop.RunFrame(0.01f);
                FrameClock.Step(0.01f);
                game.PlayerMan.Update();
                game.NPCMan.Update();
                game.DyObjectMan.Update();
                game.SubObjMan.Update();
            }
        }

        protected bool Called(string line)
        {
            return (bool)lua.lua.DoString("for _, c in ipairs(calls) do if c == '" + line + "' then return true end end return false")[0];
        }

        [Fact]
        public void OtherPlayer_EntersMovesDiesAndLeaves_ByServerCommands()
        {
            Assert.NotNull(game.GetHostPlayer());
            GNetDataFromLua.OnCmdPlayerEnterCell((long)OtherId, 10, 0, 5, 0, 0, 1, 1, 30, 1, 0, 0, 0, 0, 100, 1000, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, "Other", 0, 0);
            ElsePlayer ep = game.PlayerMan.GetElsePlayer(OtherId);
            Assert.NotNull(ep);
            Assert.Equal(new Vector3(10, 0, 5), ep.GetPos());

            // A move within the lag distance is walked over frames at the server's pace (4 m in
            // 0.5 s); a farther one snaps.
            DataContainer.Instance.getConstCfg().MaxLagDist = 100;
            ServerCmd(29, new proto.S2CPROTO.NormalMove { id = (long)OtherId, pos = new proto.S2CPROTO.S2CVector3 { x = 14, y = 0, z = 5 }, speed = 2560, duration = 500 });
            Frames(10);
            Vector3 half = ep.GetPos();
            Assert.InRange(half.x, 10.01f, 13.99f);
            for (int i = 0; i < 100 && ep.GetPos().x < 13.9f; i++) Frames(1);
            Assert.InRange(ep.GetPos().x, 13.9f, 14f);
            ServerCmd(29, new proto.S2CPROTO.NormalMove { id = (long)OtherId, pos = new proto.S2CPROTO.S2CVector3 { x = 40, y = 0, z = 5 }, speed = 2560, duration = 500 });
            Assert.Equal(new Vector3(40, 0, 5), ep.GetPos());

            ServerCmd(106, new proto.S2CPROTO.PlayerDeath { playerid = (long)OtherId, killer = 5 });
            Assert.True(ep.IsDead());
            Assert.True(Called("death " + (long)OtherId));

            ServerCmd(21, new proto.S2CPROTO.LeaveCell { id = (long)OtherId });
            Assert.Null(game.PlayerMan.GetElsePlayer(OtherId));
        }

        [Fact]
        public void Npc_EntersMovesFightsDiesAndLeaves_ByServerCommands()
        {
            const ulong npcId = (8UL << 48) | 1;
            GNetDataFromLua.OnCmdNpcEnterCell(npcId, 2001, 6, 0, 0, 0, 1, 10, 2, 0, 0, 100, 0, 0, 0, 0);
            NPC npc = game.NPCMan.GetNPC(npcId);
            Assert.NotNull(npc);
            Assert.Equal(new Vector3(6, 0, 0), npc.GetPos());

            ServerCmd(29, new proto.S2CPROTO.NormalMove { id = (long)npcId, pos = new proto.S2CPROTO.S2CVector3 { x = 3, y = 0, z = 4 }, speed = 1280, duration = 0 });
            Frames(2);
            Assert.Equal(new Vector3(3, 0, 4), npc.GetPos());

            // A skill on the host: the NPC turns to it and casts.
            var cast = new proto.S2CPROTO.ObjRunSkill { id = (long)npcId, skillid = 3001, skillIndex = 0, attackStamp = 1 };
            cast.targetid.Add((long)HostId);
            ServerCmd(51, cast);
            Assert.Equal(3001, npc.CastingSkillID);
            Vector3 face = npc.GetDirection();
            Assert.True(Vector3.Dot(face, new Vector3(-3, 0, -4).normalized) > 0.99f);
            // A teleport section puts it at the skill's position.
            var blink = new proto.S2CPROTO.ObjRunPosSkill { id = (long)npcId, skillid = 3002, skillIndex = 0, attackStamp = 2, pos = new proto.S2CPROTO.S2CVector3 { x = 1, y = 0, z = 1 } };
            blink.targetid.Add((long)HostId);
            ServerCmd(60, blink);
            Assert.Equal(new Vector3(1, 0, 1), npc.GetPos());

            ServerCmd(353, new proto.S2CPROTO.NpcDeath { npcid = (long)npcId, killer = (long)HostId, corpseRemain = true, skillid = 3001 });
            Assert.True(npc.IsDead());
            ServerCmd(21, new proto.S2CPROTO.LeaveCell { id = (long)npcId });
            Assert.Null(game.NPCMan.GetNPC(npcId));
        }

        [Fact]
        public void Portal_EntersByServerCommand_AndAHostStandingInItAsksToBeTransmitted()
        {
            const ulong portalId = (12UL << 48) | 1;
            DataContainer.Instance.InitTransmit_box(5001, 1, 2, 0, 0, 0, "", "To the hills", 6, 6, 6, 20, 1, 0, 0, "", 0);
            GNetDataFromLua.OnCmdMatterShowInfo(portalId, 5001, 0, 0, 0, 0, (byte)DYOBJ_TYPE.TRANS_PORT, 0, 0, 0);
            DynamicObject portal = game.DyObjectMan.GetDynamicObject(portalId);
            Assert.IsType<DyObjTransmitPortal>(portal);

            var cmd = GNET.C2SCmdPool.GetPooledCmd<proto.C2SPROTO.ApproachTransmitMatter>(proto.C2SPROTO.C2SID.ID_APPROACHTRANSMITMATTER);
            cmd.matterid = 0;
            // The host stands in the portal's region; after half a second the request goes out.
            for (int i = 0; i < 200 && cmd.matterid == 0; i++) Frames(1);
            Assert.Equal((long)portalId, cmd.matterid);

            ServerCmd(21, new proto.S2CPROTO.LeaveCell { id = (long)portalId });
            Assert.Null(game.DyObjectMan.GetDynamicObject(portalId));
        }

        [Fact]
        public void Bullet_EntersByServerCommand_FliesToItsTarget_AndEndsThere()
        {
            const ulong bulletId = (10UL << 48) | 1;
            // A pursuing bullet that disappears on arrival, 0.1 s after it ends (its template is a
            // monster's too).
            DataContainer.Instance.InitSysMonster(7001, "", 3f, "Arrow", 0f, "", 1, "", 0, 0.5f, 100f, 0, 0, 0, 0, "", 0, 0, 0, 0, 0, "", 1, 3f, 1, 0, 0);
            DataContainer.Instance.InitSubObjCfg(7001, "", 0f, 0f, 0f, 0f, 0, 0f, 0f, 0f, 0.5f, 0f, 10f, 2, 0, 0, 0f, 100f);
            var info = new System.IO.MemoryStream();
            var w = new System.IO.BinaryWriter(info);
            w.Write(bulletId); w.Write(OtherId); w.Write(HostId); w.Write(7001);
            w.Write(6f); w.Write(0f); w.Write(0f); w.Write((byte)0);
            w.Write(20f); w.Write(0f); w.Write(0f);
            w.Write(6f); w.Write(0f); w.Write(0f); w.Write(0f); w.Write(0f);
            Frames(1);
            ServerCmd(390, new proto.S2CPROTO.BulletEnterCell { info = info.ToArray() });
            SubObj bullet = game.SubObjMan.GetSubObj(bulletId);
            Assert.NotNull(bullet);
            Assert.Equal(6f, bullet.GetPos().x, 3);

            Frames(5);
            Assert.InRange(bullet.GetPos().x, 0.1f, 5.9f);
            for (int i = 0; i < 200 && game.SubObjMan.GetSubObj(bulletId) != null; i++) Frames(1);
            Assert.Null(game.SubObjMan.GetSubObj(bulletId));
        }

        [Fact]
        public void HostSkill_RunsItsSectionsInOrder_TheInputWindowEndsIt_AndAnInterruptStopsTheCast()
        {
            HostPlayer host = game.GetHostPlayer();
            var learned = new System.IO.MemoryStream();
            learned.Write(BitConverter.GetBytes(3001u), 0, 4);
            learned.WriteByte(1);
            ServerCmd(50, new proto.S2CPROTO.SelfSkillData { count = 1, data = learned.ToArray() });
            DFSkill.Skill skill = host.GetSkill(3001);
            Assert.NotNull(skill);
            Assert.Equal(-1, skill.CurSectIdx);

            var cast = new proto.S2CPROTO.ObjRunSkill { id = (long)HostId, skillid = 3001, skillIndex = 0, attackStamp = 1 };
            cast.targetid.Add(0);
            ServerCmd(51, cast);
            Assert.Equal(0, skill.CurSectIdx);
            Assert.Equal(1, skill.NextSectIdx);
            Assert.True(Called("start 3001 1"));
            Assert.True(host.BehaviorAgent.mServerCastSkill);

            // The server stops the cast.
            ServerCmd(56, new proto.S2CPROTO.ObjectSkillInterrupt { id = (long)HostId });
            Assert.False(host.BehaviorAgent.mServerCastSkill);

            // No input within the template's 0.3 s: the skill goes back to its first section.
            for (int i = 0; i < 40; i++) { FrameLoop.RunFrame(0.01f); host.SkillMan.Update(); }
            Assert.Equal(-1, skill.CurSectIdx);
            Assert.True(Called("reset 3001"));

            ServerCmd(51, cast);
            cast.skillIndex = 1;
            ServerCmd(51, cast);
            Assert.Equal(1, skill.CurSectIdx);
            Assert.Equal(0, skill.NextSectIdx);
        }

        [Fact]
        public void GameFrame_InTheMainStateRunsTheWorld_AndATransmitInTheSceneMovesTheHost()
        {
            Bean<AppMananger>.Instance.SwitchTo(APP_STATE.MAIN);
            GNetDataFromLua.OnCmdPlayerEnterCell((long)OtherId, 10, 0, 5, 0, 0, 1, 1, 30, 1, 0, 0, 0, 0, 100, 1000, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, "Other", 0, 0);
            ElsePlayer ep = game.PlayerMan.GetElsePlayer(OtherId);
            DataContainer.Instance.getConstCfg().MaxLagDist = 100;
            FrameLoop.RunFrame(0.01f);
            TimeMan.Update();
            ServerCmd(29, new proto.S2CPROTO.NormalMove { id = (long)OtherId, pos = new proto.S2CPROTO.S2CVector3 { x = 14, y = 0, z = 5 }, speed = 2560, duration = 500 });
            // Only the frame loop runs now: Game.Update drives the world.
            for (int i = 0; i < 100 && ep.GetPos().x < 13.9f; i++)
            {
                System.Threading.Thread.Sleep(10);
                FrameClock.Step(0.01f);
                FrameLoop.RunFrame(0.01f);
            }
            Assert.InRange(ep.GetPos().x, 13.9f, 14f);
            Assert.Equal(GAME_STATE.INGAME, game.GameState);

            // A transmit to a place of the current scene moves the host there, with no loading.
            ServerCmd(27, new proto.S2CPROTO.SelfTransmitPos { mapid = 1, pos = new proto.S2CPROTO.S2CVector3 { x = 7, y = 0, z = 3 } });
            Assert.Equal(7f, game.GetHostPlayer().GetPos().x, 2);
            Assert.Equal(3f, game.GetHostPlayer().GetPos().z, 2);
            Assert.Equal(1, Bean<DFSceneManager>.Instance.CurrentSceneId);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DropItem_AtTheHostsFeetIsPickedUp_OnlyWhenLuaSaysTheBagTakesIt(bool bagTakesIt)
        {
            const ulong dropId = (12UL << 48) | 2;
            lua.lua.DoString("UIManager.BpCanAddOneItemQualityExternalCall = function(tid) return " + (bagTakesIt ? "true" : "false") + " end");
            float pickUpDist = DataContainer.Instance.getConstCfg().PickUpObjDist;
            DataContainer.Instance.getConstCfg().PickUpObjDist = 2f;
            try
            {
                GNetDataFromLua.OnCmdMatterShowInfo(dropId, 601, 0.5f, 0, 0, 0, (byte)DYOBJ_TYPE.DROP_ITEM, 0, 0, 0);
                Assert.IsType<DyObjDropItem>(game.DyObjectMan.GetDynamicObject(dropId));
                var cmd = GNET.C2SCmdPool.GetPooledCmd<proto.C2SPROTO.SelfTryPickupMatter>(proto.C2SPROTO.C2SID.ID_SELFTRYPICKUPMATTER);
                cmd.matterid = 0;
                for (int i = 0; i < 60 && cmd.matterid == 0; i++)
                {
                    Frames(1);
                    Bean<GameSession>.Instance.Update();
                }
                Assert.Equal(bagTakesIt ? (long)dropId : 0, cmd.matterid);
            }
            finally
            {
                DataContainer.Instance.getConstCfg().PickUpObjDist = pickUpDist;
            }
        }
    }
}
