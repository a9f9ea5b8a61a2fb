using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvteVex;
using GNET;
using proto.C2SPROTO;
using UnityEngine;
using Xunit;

namespace Client.Tests.Control
{
    /// <summary>The host player's jobs, each from its input to the command it sends, with the tree ticking in HostPlayer.Update.</summary>
    public class HostPlayerJobTests
    {
        [Fact]
        public void JoystickDragMovesTheHostAndSendsDoMove()
        {
            using (HostWorld world = new HostWorld())
            {
                // The joystick: a knob (its reach a sphere of radius 100) over a pad.
                GameObject pad = new GameObject("JoyPad");
                GameObject knob = new GameObject("Knob");
                knob.transform.parent = pad.transform;
                knob.AddComponent<SphereCollider>().radius = 100f;
                GameObject sprite = new GameObject("Sprite");
                sprite.transform.parent = knob.transform;
                sprite.AddComponent<UISprite>().width = 40;
                MoveButtonWidget widget = knob.AddComponent<MoveButtonWidget>();
                widget.Init();

                Vector3 start = world.Host.GetPos();
                // Dragged up from the middle of the screen.
                Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f + 50f, 0f);
                widget.JointMove();
                Input.mousePosition = Vector3.zero;
                Assert.True(world.Host.JoyDirection.y > 0.9f);
                world.Tick(20);
                Assert.True(Vector3.Distance(start, world.Host.GetPos()) > 0.5f);
                world.AssertSent(C2SID.ID_DOMOVE);
            }
        }

        [Fact]
        public void TryMoveToWalksTheFoundWayAroundAWall()
        {
            // A 10 x 10 map of 1 m cells from (-5, -5), with a wall across z = 2 to 3 that is
            // open only at x = 3 to 4.
            string map = Path.GetTempFileName();
            File.WriteAllLines(map, new[] { "-5 -5 1", "..........", "..........", "..........", "..........", "..........",
                "..........", "..........", "########.#", "..........", ".........." });
            using (HostWorld world = new HostWorld())
            {
                Assert.True(NavmeshPathFinder.Instance.Init(map));
                Vector3 dest = new Vector3(-3.5f, world.Host.GetPos().y, 4.5f);
                world.Host.TryMoveTo(1, dest);
                bool crossedWall = false;
                for (int i = 0; i < 200 && Vector3.Distance(Flat(world.Host.GetPos()), Flat(dest)) > 0.3f; ++i)
                {
                    world.Tick(1);
                    Vector3 p = world.Host.GetPos();
                    crossedWall |= p.z > 2f && p.z < 3f && (p.x < 3f || p.x > 4f);
                }
                Assert.True(Vector3.Distance(Flat(world.Host.GetPos()), Flat(dest)) <= 0.3f);
                Assert.False(crossedWall);
                world.AssertSent(C2SID.ID_DOMOVE);
                NavmeshPathFinder.Instance.Init(null);
            }
            File.Delete(map);
        }

        [Fact]
        public void TryMoveToAPlaceNoWayReachesLeavesTheHostStanding()
        {
            // The wall across z = 2 to 3 has no opening.
            string map = Path.GetTempFileName();
            File.WriteAllLines(map, new[] { "-5 -5 1", "..........", "..........", "..........", "..........", "..........",
                "..........", "..........", "##########", "..........", ".........." });
            using (HostWorld world = new HostWorld())
            {
                Assert.True(NavmeshPathFinder.Instance.Init(map));
                Vector3 start = world.Host.GetPos();
                world.Host.TryMoveTo(1, new Vector3(-3.5f, start.y, 4.5f));
                world.Tick(20);
                Assert.True(Vector3.Distance(Flat(start), Flat(world.Host.GetPos())) < 0.1f);
                Assert.DoesNotContain("recv 433 cmd " + (int)C2SID.ID_DOMOVE, world.Server.Log);
                NavmeshPathFinder.Instance.Init(null);
            }
            File.Delete(map);
        }

        [Fact]
        public void NormalAttackSendsASimpleAttackOnTheTarget()
        {
            using (HostWorld world = new HostWorld())
            {
                ulong wolf = Global.TYPE_NPC | 1;
                Assert.NotNull(world.EnterNpc(wolf, 1, new Vector3(1f, 0f, 1f)));
                world.Tick(1);
                Assert.True(world.Host.NormalAttackObject(wolf));
                world.TickUntilSent(C2SID.ID_DOATTACK, 20);
            }
        }

        [Fact]
        public void SkillOnAFarTargetTracesIntoRangeThenSendsTheCast()
        {
            using (HostWorld world = new HostWorld())
            {
                ulong wolf = Global.TYPE_NPC | 2;
                NPC target = world.EnterNpc(wolf, 1, new Vector3(0f, 0f, 8f));
                world.Host.SkillMan.LearnSkill(HostWorld.SKILL_ID, 1);
                world.Tick(1);
                // The wolf selected, the skill on shortcut 1 is pressed.
                world.Host.SelTargetID = wolf;
                Assert.Equal(0, world.Host.ApplyShortCut(SHORT_CUT_TYPE.SKILL1));
                HPlayerBehaviorAgentNew agent = world.Host.BehaviorAgent;
                world.TickUntilSent(C2SID.ID_DOSKILL, 100);
                // It was sent once the target was within the skill's range (3 m).
                Assert.True(Vector3.Distance(Flat(world.Host.GetPos()), Flat(target.GetPos())) < 4f);

                // The server's answer plays the skill until its section has run.
                world.Host.OnMsg_Object_Cast_Skill(new List<ulong> { wolf }, HostWorld.SKILL_ID, 0, 0);
                world.Tick(2);
                Assert.True(agent.HangIsCastingSkill());
                for (int i = 0; i < 150 && agent.HangIsCastingSkill(); ++i)
                {
                    world.Tick(1);
                }
                Assert.False(agent.HangIsCastingSkill());
            }
        }

        [Fact]
        public void PickUpGatherAndTalkTraceToTheirTargetThenSendTheirCommands()
        {
            using (HostWorld world = new HostWorld())
            {
                // A drop is picked up as soon as the host comes near it.
                ulong drop = Global.TYPE_MATTER | 1;
                Assert.NotNull(world.EnterMatter(drop, DYOBJ_TYPE.DROP_ITEM, new Vector3(0f, 0f, 6f)));
                world.Host.TryMoveTo(1, new Vector3(0f, 0f, 5f));
                world.TickUntilSent(C2SID.ID_SELFTRYPICKUPMATTER, 100);

                ulong mine = Global.TYPE_MATTER | 2;
                Assert.NotNull(world.EnterMatter(mine, DYOBJ_TYPE.MINE, new Vector3(6f, 0f, 6f)));
                // The game's scripts tell whether the host may gather it.
                LuaUtil.SetDyObjectGatherState(mine, (int)DYOBJ_GATHERSTATE.GatherState_CanCapture);
                world.Tick(1);
                // What a click on the mine hands the tree, while the walk to the drop still runs.
                world.Host.BehaviorAgent.mClientGatherId = mine;
                world.Host.BehaviorAgent.mClientGather = true;
                world.TickUntilSent(C2SID.ID_DOCOLLECT, 100);

                ulong smith = Global.TYPE_NPC | 3;
                Assert.NotNull(world.EnterNpc(smith, 2, new Vector3(6f, 0f, 0f)));
                world.Tick(1);
                // What a click on the NPC hands the tree.
                world.Host.BehaviorAgent.mClientInteractNpcId = smith;
                world.Host.BehaviorAgent.mClientInteractNpc = true;
                world.TickUntilSent(C2SID.ID_SELFSTARTNPCSERV, 100);
            }
        }

        [Fact]
        public void RideAndFlySendTheirCommandsAndTheAnswersMountAndFly()
        {
            using (HostWorld world = new HostWorld())
            {
                Assert.Equal(0, world.Host.SendRideUnRide(true));
                world.AssertSent(C2SID.ID_SELFRIDEMOUNTOVERSEA);
                Assert.False(world.Host.IsOnMount);
                // The server's answer, as its Lua handler passes it on.
                Assert.True(LuaUtil.PlayerRideMount(42, 3, true, false));
                Assert.True(world.Host.IsOnMount);

                world.Host.TryChangeFlyStatus(true);
                world.AssertSent(C2SID.ID_SELFSTARTFLY);
                Assert.False(world.Host.IsFlying);
                // The server's answer, as the session hands it on.
                NetMessage answer = new NetMessage();
                answer.Set(433, (int)proto.S2CPROTO.NotifyStartFly.Code, 0, new proto.S2CPROTO.NotifyStartFly { id = 42 }, null);
                ProtocolHandle.Process2Lua(answer);
                Assert.True(world.Host.IsFlying);
            }
        }

        [Fact]
        public void TrusteeshipFollowsTheConfiguredPathThenAsksTheServerToStop()
        {
            // The scene's custom path 5: way points at (0, 0, 3) and (3, 0, 3).
            string paths = Path.GetTempFileName();
            File.WriteAllLines(paths, new[] { "5 P 0 0 3", "5 P 3 0 3" });
            using (HostWorld world = new HostWorld())
            {
                MapDataMan.Instance.Init(paths, null);
                // Trusteeship 9: a move (type 1) along path 5 for 30 s.
                DataContainer.Instance.InitTrustShipConfig(9, 1, "", "", "", "", "", "", 30000, 0, 0, 0, 5, 0, 0, 0, 0);
                world.Host.BeginTrustShip(9);
                bool passedFirst = false;
                for (int i = 0; i < 150 && !world.Server.Log.Contains("recv 433 cmd " + (int)C2SID.ID_SELFSTOPENTRUST); ++i)
                {
                    world.Tick(1);
                    passedFirst |= Vector3.Distance(Flat(world.Host.GetPos()), new Vector3(0f, 0f, 3f)) < 0.3f;
                }
                world.AssertSent(C2SID.ID_SELFSTOPENTRUST);
                Assert.True(passedFirst);
                Assert.True(Vector3.Distance(Flat(world.Host.GetPos()), new Vector3(3f, 0f, 3f)) < 0.3f);
                MapDataMan.Instance.Init(null, null);
            }
            File.Delete(paths);
        }

        [Fact]
        public void HangUpFindsAMonsterCastsOnItAndStopsWhenAsked()
        {
            using (HostWorld world = new HostWorld())
            {
                // The skill on the shortcut bar that the hang-up casts.
                world.Host.SkillMan.LearnSkill(HostWorld.SKILL_ID, 1);
                ulong wolf = Global.TYPE_NPC | 4;
                Assert.NotNull(world.EnterNpc(wolf, 1, new Vector3(4f, 0f, 4f)));
                world.Tick(1);
                Assert.True(world.Host.BeginHangUp(false));
                world.Tick(2);
                Assert.True(world.Host.IsHangUp());
                world.TickUntilSent(C2SID.ID_DOSKILL, 150);
                world.Host.StopHangUp();
                world.Tick(2);
                Assert.False(world.Host.IsHangUp());
            }
        }

        [Fact]
        public void HelperStartsPicksTheNearMonsterFightsItAndStops()
        {
            using (HostWorld world = new HostWorld())
            {
                world.Host.SkillMan.LearnSkill(HostWorld.SKILL_ID, 1);
                ulong wolf = Global.TYPE_NPC | 5;
                Assert.NotNull(world.EnterNpc(wolf, 1, new Vector3(2f, 0f, 2f)));
                world.Tick(1);
                Helper helper = world.Game.Helper;
                Assert.True(helper.Start());
                Assert.True(helper.IsWorking);
                // The game runs the helper in its late update. It asks the server for the near
                // monster as target, and fights it once the server's answer selects it.
                for (int i = 0; i < 100 && !world.Server.Log.Contains("recv 433 cmd " + (int)C2SID.ID_CHOOSETARGET); ++i)
                {
                    world.Tick(1);
                    helper.LateUpdate();
                }
                world.AssertSent(C2SID.ID_CHOOSETARGET);
                world.Host.SelTargetID = wolf;
                for (int i = 0; i < 100 && !world.Server.Log.Contains("recv 433 cmd " + (int)C2SID.ID_DOSKILL); ++i)
                {
                    world.Tick(1);
                    helper.LateUpdate();
                }
                world.AssertSent(C2SID.ID_DOSKILL);
                Assert.True(helper.Stop());
                Assert.False(helper.IsWorking);
            }
        }

        [Fact]
        public void DeathReviveKnockDownAndImmobilizeFollowTheServersNotices()
        {
            using (HostWorld world = new HostWorld())
            {
                HostPlayer host = world.Host;
                GNetDataFromLua.OnCmdSelfDeathLua(1);
                world.Tick(2);
                Assert.True(host.IsDead());
                Assert.False(world.JoystickMoves());

                // Revived in place: alive, but held while the revive plays, until the server ends it.
                host.Revive(1);
                world.Tick(2);
                Assert.False(host.IsDead());
                Assert.False(world.JoystickMoves());
                host.Revive(2);
                world.Tick(2);
                Assert.True(world.JoystickMoves());

                // Knocked down towards a point: the host is carried there and cannot walk.
                Vector3 to = host.GetPos() + new Vector3(2f, 0f, 0f);
                host.OnMsg_Notify_TimeForbid(to, (int)ForbidMask.FORBID_KNOCKBACK, 200);
                world.Tick(20);
                Assert.True(Vector3.Distance(Flat(host.GetPos()), Flat(to)) < 0.5f);
                Assert.False(world.JoystickMoves());
                host.OnMsg_Dispel_Forbid((int)ForbidMask.FORBID_KNOCKBACK);
                world.Tick(2);
                Assert.True(world.JoystickMoves());

                // Rooted: the stick does nothing until the server lifts it.
                host.OnMsg_Notify_Forbid(host.GetPos(), 1);
                world.Tick(2);
                Assert.False(world.JoystickMoves());
                host.OnMsg_Dispel_Forbid(1);
                world.Tick(2);
                Assert.True(world.JoystickMoves());
            }
        }

        static Vector3 Flat(Vector3 v)
        {
            return new Vector3(v.x, 0f, v.z);
        }
    }
}
