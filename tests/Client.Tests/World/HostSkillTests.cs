using System;
using System.Collections;
using EvteVex;
using GNET;
using UnityEngine;
using Xunit;

namespace Client.Tests.World
{
    /// <summary>
    /// The host's skill sections as the server's commands drive them, in a world set up by hand: the
    /// skills' Lua (GetSkillTemplById, SkillManager) is not in data/ yet, so the few functions the
    /// skill calls are given here, recording what they are given.
    /// </summary>
    public class HostSkillTests : IDisposable
    {
        const ulong HostId = (4UL << 48) | 9;
        protected readonly Game game;
        protected readonly LuaScriptMgr lua = Bean<LuaScriptMgr>.Instance;

        public HostSkillTests()
        {
            FrameLoop.Reset();
            TimeMan.Start();
            lua.Start();
            lua.lua.DoString(@"
                calls = {}
                local function rec(s) table.insert(calls, s) end
                function GetGsMsg() return 0 end function getDlvMsg() return 0 end function getRpcMsg() return 0 end
                UIManager = { GetSelectRoleName = function() return 'Me' end }
                GameManager = { Stand10SDataInfo_CS = function() return 0, 0, 0 end }
                SkillManager = { GetRange = function() return 5 end, SkillCanExec = function() return 1 end,
                                 StartSection = function(_, id, nxt) rec('start ' .. id .. ' ' .. nxt) end,
                                 ResetSection = function(_, id) rec('reset ' .. id) end }
                function GetSkillTemplById(id, t)
                    t:SetSkillId(id) t:SetSkillTyep(1) t:NewSectionByNum(2) t:SetSectionNum(2) t:SetWaitInputTime(300)
                    for i = 0, 1 do
                        local s = DFSkill.SkillSection.New()
                        s:SetSkillMotion('attack0' .. i) s:SetTimeType(0) s:SetSkillActLockTime(500) s:SetTarget(0) s:IsRequireInput(true)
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
            DrainLoading();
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

        protected bool Called(string line)
        {
            return (bool)lua.lua.DoString("for _, c in ipairs(calls) do if c == '" + line + "' then return true end end return false")[0];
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
    }
}
