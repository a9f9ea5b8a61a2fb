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
        public void JoystickDirectionMovesTheHostAndSendsDoMove()
        {
            using (HostWorld world = new HostWorld())
            {
                Vector3 start = world.Host.GetPos();
                world.Host.JoyDirection = new Vector2(0f, 1f);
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
        public void NormalAttackSendsASimpleAttackOnTheTarget()
        {
            using (HostWorld world = new HostWorld())
            {
                ulong wolf = Global.TYPE_NPC | 1;
                Assert.NotNull(world.EnterNpc(wolf, 1, new Vector3(1f, 0f, 1f)));
                world.Tick(1);
                Assert.True(world.Host.TryNormalAttackImmediately(wolf));
                world.AssertSent(C2SID.ID_DOATTACK);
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
                // What the shortcut hands the tree: the skill, its section and the target.
                HPlayerBehaviorAgentNew agent = world.Host.BehaviorAgent;
                agent.mClientCastSkillId = HostWorld.SKILL_ID;
                agent.mClientCastSkillSegment = 0;
                agent.mClientCastSkillTargetId = wolf;
                agent.mClientCastSkill = true;
                for (int i = 0; i < 100 && !world.Server.Log.Contains("recv 433 cmd " + (int)C2SID.ID_DOSKILL); ++i)
                {
                    world.Tick(1);
                }
                world.AssertSent(C2SID.ID_DOSKILL);
                // It was sent once the target was within the skill's range (3 m).
                Assert.True(Vector3.Distance(Flat(world.Host.GetPos()), Flat(target.GetPos())) < 4f);
            }
        }

        [Fact]
        public void RideAndFlySendTheirCommandsAndTheAnswerMounts()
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
            }
        }

        static Vector3 Flat(Vector3 v)
        {
            return new Vector3(v.x, 0f, v.z);
        }
    }
}
