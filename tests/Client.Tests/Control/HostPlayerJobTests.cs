using System.Linq;
using Client.Tests.Login;
using EvteVex;
using GameServer;
using GNET;
using proto.C2SPROTO;
using proto.S2CPROTO;
using UnityEngine;
using Xunit;

namespace Client.Tests.Control
{
    /// <summary>
    /// The host player's jobs from the program's start (StartWorld: booted from data/, logged in, the
    /// host in the world; one start for the class): the user clicks the main dialog's buttons; the
    /// game-server stand-in puts monsters, drops and mines in sight, answers the commands and sends
    /// its own notices. Each job removes what it put in sight.
    /// </summary>
    public class HostPlayerJobTests : IClassFixture<StartWorld>
    {
        readonly StartWorld w;

        public HostPlayerJobTests(StartWorld world)
        {
            w = world;
        }

        long Host => (long)w.Host.CID;

        /// <summary>The server's 351: an NPC of template 1 (a monster, the host's enemy) or 2 (a service NPC) enters sight, x and z from the host.</summary>
        NPC Enter(ulong id, int templ, float x, float z)
        {
            Vector3 at = w.Host.GetPos() + new Vector3(x, 0f, z);
            w.Server.SendGSCmd(351, new Server.Pb().Varint(2, (long)id).Varint(3, templ).Float(4, at.x).Float(5, 0).Float(6, at.z)
                .Varint(9, 1).Varint(10, templ == 1 ? 2 : 1).Varint(13, 100).ToArray());
            Assert.True(w.Frames(() => w.Game.NPCMan.GetNPC(id) != null));
            // In sight a moment before the user acts on it.
            w.Tick(5);
            Assert.NotNull(w.Game.NPCMan.GetNPC(id));
            return w.Game.NPCMan.GetNPC(id);
        }

        /// <summary>The server's 371: a matter (a drop or a mine) enters sight, x and z from the host.</summary>
        DynamicObject Enter(ulong id, DYOBJ_TYPE type, float x, float z)
        {
            Vector3 at = w.Host.GetPos() + new Vector3(x, 0f, z);
            w.Server.SendGSCmd(371, new Server.Pb().Varint(2, (long)id).Varint(3, 1).Float(4, at.x).Float(5, 0).Float(6, at.z)
                .Varint(8, (int)type).Varint(9, 1).ToArray());
            Assert.True(w.Frames(() => w.Game.DyObjectMan.GetDynamicObject(id) != null));
            return w.Game.DyObjectMan.GetDynamicObject(id);
        }

        /// <summary>The server's 354: the object leaves sight.</summary>
        void Leave(ulong id)
        {
            w.Send(354, new ObjDisappear { id = (long)id });
            w.Tick(5);
        }

        /// <summary>The user's click on a button of the main dialog.</summary>
        void Click(string button)
        {
            w.Click("ui_gamemain", button);
        }

        int Count(C2SID id)
        {
            return w.Server.Log.Count(line => line == "recv 433 cmd " + (int)id);
        }

        /// <summary>Runs frames until the command is sent once more than count times.</summary>
        bool Sent(C2SID id, int count)
        {
            return w.Frames(() => Count(id) > count);
        }

        static float Dist(Vector3 a, Vector3 b)
        {
            return new Vector2(a.x - b.x, a.z - b.z).magnitude;
        }

        [Fact]
        public void SkillFromItsShortcutTracesAFarMonsterIntoRangeAndTheServersAnswerPlaysItAndHurtsTheMonster()
        {
            NPC wolf = Enter(Global.TYPE_NPC | 1, 1, 0f, 8f);
            int casts = Count(C2SID.ID_DOSKILL);
            Click("Btn_Skill1");
            Assert.True(Sent(C2SID.ID_DOSKILL, casts));
            // Sent once the monster was within the skill's range (3 m).
            Assert.True(Dist(w.Host.GetPos(), wolf.GetPos()) < 4f);
            HPlayerBehaviorAgentNew agent = w.Host.BehaviorAgent;
            Assert.True(w.Frames(() => agent.HangIsCastingSkill()));
            Assert.True(w.Frames(() => !agent.HangIsCastingSkill()));
            Assert.True(wolf.HP < wolf.MaxHP);
            Leave(wolf.NpcID);
        }

        [Fact]
        public void NormalAttackHitsTheMonster()
        {
            NPC wolf = Enter(Global.TYPE_NPC | 5, 1, 1f, 1f);
            int attacks = Count(C2SID.ID_DOATTACK);
            Click("Btn_Attack");
            Assert.True(Sent(C2SID.ID_DOATTACK, attacks));
            Assert.True(w.Frames(() => wolf.HP > 0 && wolf.HP < wolf.MaxHP));
            Leave(wolf.NpcID);
        }

        /// <summary>The user's click on the object at this point of the world, as the game camera shows it.</summary>
        void ClickOn(Vector3 at)
        {
            // Aimed once the main dialog is up (its joystick and buttons drawn) and the host, and the camera that follows it, stands still.
            Assert.True(w.Frames(() => Util.FindChild(GameObject.Find("ui_gamemain"), "Joystick") != null));
            Vector3 last = new Vector3(float.MaxValue, 0f, 0f);
            Assert.True(w.Frames(() => { bool still = Dist(last, w.Host.GetPos()) < 0.001f; last = w.Host.GetPos(); return still; }));
            w.Mouse(w.Game.GameCamera.MainCamera.WorldToScreenPoint(at));
        }

        [Fact]
        public void ClicksSelectBobPickUpADropGatherTheMineAndTalkToTheServiceNpc()
        {
            ClickOn(w.Game.PlayerMan.GetElsePlayer((ulong)Server.OtherPlayerId).GetPos() + Vector3.up);
            Assert.True(w.Frames(() => w.Host.SelTargetID == (ulong)Server.OtherPlayerId));

            // A drop further off than the host picks up by itself.
            ulong drop = Global.TYPE_MATTER | 4;
            int picks = Count(C2SID.ID_SELFTRYPICKUPMATTER);
            ClickOn(Enter(drop, DYOBJ_TYPE.DROP_ITEM, -3f, -3f).GetPos());
            Assert.True(Sent(C2SID.ID_SELFTRYPICKUPMATTER, picks));
            Assert.True(w.Frames(() => w.Game.DyObjectMan.GetDynamicObject(drop) == null));

            HPlayerBehaviorAgentNew agent = w.Host.BehaviorAgent;
            int collects = Count(C2SID.ID_DOCOLLECT);
            ClickOn(w.Game.DyObjectMan.GetDynamicObject((ulong)Server.MineId).GetPos());
            Assert.True(Sent(C2SID.ID_DOCOLLECT, collects));
            Assert.True(w.Frames(() => agent.mServerGatherSign));
            Assert.True(w.Frames(() => !agent.HangIsGathering()));

            // The server's service (355) of an NPC the host does not know starts none: no dialog.
            w.Server.SendGSCmd(355, new Server.Pb().Varint(2, (long)(Global.TYPE_NPC | 99)).ToArray());
            w.Tick(20);
            Assert.Null(GameObject.Find("ui_npcservice"));

            ClickOn(w.Game.NPCMan.GetNPC((ulong)Server.ServiceNpcId).GetPos());
            Assert.True(w.Frames(() => w.Host.IDServNPC == (ulong)Server.ServiceNpcId));
            // The service's dialog shows; the user's mouse closes it, which ends the service, so the host acts
            // again; the click stays the dialog's: the world behind takes none (the host's destination and
            // its moves stay), though the same click on the ground there, the dialog gone, walks the host.
            GameObject service = null;
            Assert.True(w.Frames(() => (service = GameObject.Find("ui_npcservice")) != null && service.activeSelf));
            Vector3 at = w.Game.uiCamera.cachedCamera.WorldToScreenPoint(Util.FindChild(service, "Btn_Close").transform.position);
            Vector3 des = w.Host.BehaviorAgent.mDes;
            int moves = Count(C2SID.ID_DOMOVE);
            w.Mouse(at);
            Assert.Equal(0UL, w.Host.IDServNPC);
            Assert.False(service.activeSelf);
            w.Tick(20);
            Assert.Equal(des, w.Host.BehaviorAgent.mDes);
            Assert.Equal(moves, Count(C2SID.ID_DOMOVE));
            Ray ray = w.Game.GameCamera.MainCamera.ScreenPointToRay(at);
            Vector3 to = ray.origin - ray.direction * ((ray.origin.y - w.Host.GetPos().y) / ray.direction.y);
            w.Mouse(at);
            Assert.True(Sent(C2SID.ID_DOMOVE, moves));
            Assert.True(w.Frames(() => Dist(to, w.Host.GetPos()) < 0.3f), w.Host.GetPos() + " is not " + to);
        }

        [Fact]
        public void RideFromItsButtonMountsAndTheServersFlyStartAndStopFlyAndLand()
        {
            Click("Btn_Ride");
            Assert.True(w.Frames(() => w.Host.IsOnMount));
            // The mount row's model, the rider on its saddle.
            Assert.True(w.Frames(() => w.Host.ActiveCharacter.gameObject.transform.parent?.name == "HH_ride01"), "not on the mount's model");
            w.Send(31, new NotifyStartFly { id = Host });
            Assert.True(w.Frames(() => w.Host.IsFlying));
            w.Send(32, new NotifyStopFly { id = Host });
            Assert.True(w.Frames(() => !w.Host.IsFlying));
            Click("Btn_Ride");
            Assert.True(w.Frames(() => !w.Host.IsOnMount));
        }

        [Fact]
        public void TrusteeshipFollowsItsPathThenAsksTheServerToStop()
        {
            // Trusteeship 9 (its row in the data) walks the town's custom path 5: (0, 0, 3), then (3, 0, 3).
            int stops = Count(C2SID.ID_SELFSTOPENTRUST);
            bool passedFirst = false;
            w.Send(850, new StartEntrust { id = Host, entrustid = 9 });
            Assert.True(w.Frames(() =>
            {
                passedFirst |= Dist(w.Host.GetPos(), new Vector3(0f, 0f, 3f)) < 0.3f;
                return Count(C2SID.ID_SELFSTOPENTRUST) > stops;
            }, 1500));
            Assert.True(passedFirst);
            Assert.True(Dist(w.Host.GetPos(), new Vector3(3f, 0f, 3f)) < 0.3f);
            // The server's answer ends it.
            Assert.True(w.Frames(() => !w.Host.BehaviorAgent.IsInTrusteeShip()));
        }

        [Fact]
        public void AutoBattleSelectsTheMonsterCastsOnItPicksUpTheDropAndStopsWhenAsked()
        {
            NPC wolf = Enter(Global.TYPE_NPC | 3, 1, 4f, 4f);
            ulong drop = Global.TYPE_MATTER | 3;
            Enter(drop, DYOBJ_TYPE.DROP_ITEM, 1f, 0f);
            int casts = Count(C2SID.ID_DOSKILL) + Count(C2SID.ID_DOATTACK);
            Click("Btn_AutoOn");
            Assert.True(w.Frames(() => w.Host.IsHangUp()));
            Assert.True(w.Frames(() => w.Host.SelTargetID == wolf.NpcID));
            Assert.True(w.Frames(() => Count(C2SID.ID_DOSKILL) + Count(C2SID.ID_DOATTACK) > casts));
            Assert.True(w.Frames(() => w.Game.DyObjectMan.GetDynamicObject(drop) == null));
            Click("Btn_AutoOff");
            Assert.True(w.Frames(() => !w.Host.IsHangUp()));
            Leave(wolf.NpcID);
        }

        /// <summary>Under the server's protection (121) the attack button (a shortcut), a click on the ore, the catch button on the wolf cub a click selects and the auto battle ask whether to give it up (DlgConfirm), answered by the mouse on its buttons: Cancel does nothing, OK acts at once; the caught cub dies.</summary>
        [Fact]
        public void UnderProtectionTheAttackTheGatherAndTheAutoBattleAskFirst()
        {
            NPC wolf = Enter(Global.TYPE_NPC | 6, 1, 1f, 1f);
            w.Send(121, new PlayerProtectStateInfo { id = Host, protectEndTime = TimeMan.CurrentTime + 60 });
            Assert.True(w.Frames(() => w.Host.IsNoWar), "not protected");
            void Answer(string button)
            {
                DlgConfirm box = null;
                Assert.True(w.Frames(() => (box = Bean<UIManager>.Instance.CurUIDlgMan.GetDialogWithoutCreate(DlgConfirm.NAME) as DlgConfirm) != null && box.DlgStatus == Status.Loaded && box.IsShow()), "not asked");
                Assert.Equal("You are under protection: attacking or gathering ends it. Go on?", Util.FindChildComponent<UILabel>(box.gameObject, "Info_Label1").text);
                w.Tap(Util.FindChild(box.gameObject, button));
            }
            int attacks = Count(C2SID.ID_DOATTACK);
            Click("Btn_Attack");
            Answer("Close_Btn");
            w.Tick(20);
            Assert.Equal(attacks, Count(C2SID.ID_DOATTACK));
            Click("Btn_Attack");
            Answer("OK_Btn");
            Assert.True(Sent(C2SID.ID_DOATTACK, attacks));
            int collects = Count(C2SID.ID_DOCOLLECT);
            ClickOn(w.Game.DyObjectMan.GetDynamicObject((ulong)Server.MineId).GetPos());
            // While it asks, the box is modal (DlgConfirm's full-screen collider on its panel, on the UI layer):
            // a click on the wolf cub, through the world's middle, is the box's, which the world's cast no longer meets.
            DlgConfirm asking = null;
            Assert.True(w.Frames(() => (asking = Bean<UIManager>.Instance.CurUIDlgMan.GetDialogWithoutCreate(DlgConfirm.NAME) as DlgConfirm) != null && asking.IsShow()), "not asked");
            ClickOn(w.Game.NPCMan.GetNPC((ulong)Server.CatchNpcId).GetPos() + Vector3.up);
            Assert.Equal(asking.UI_Panel.gameObject, UICamera.hoveredObject);
            Assert.NotEqual((ulong)Server.CatchNpcId, w.Host.SelTargetID);
            Answer("OK_Btn");
            Assert.True(Sent(C2SID.ID_DOCOLLECT, collects));
            Assert.True(w.Frames(() => !w.Host.BehaviorAgent.HangIsGathering()));
            ClickOn(w.Game.NPCMan.GetNPC((ulong)Server.CatchNpcId).GetPos() + Vector3.up);
            Assert.True(w.Frames(() => w.Host.SelTargetID == (ulong)Server.CatchNpcId));
            collects = Count(C2SID.ID_DOCOLLECT);
            Click("Btn_Catch");
            Answer("Close_Btn");
            w.Tick(20);
            Assert.Equal(collects, Count(C2SID.ID_DOCOLLECT));
            Click("Btn_Catch");
            Answer("OK_Btn");
            Assert.True(w.Frames(() => w.Host.BehaviorAgent.mServerGatherId == (ulong)Server.CatchNpcId));
            // The server ends the catch: the cub dies (353, no corpse) and leaves the world, which ends the host's gather.
            Assert.True(w.Frames(() => w.Game.NPCMan.GetNPC((ulong)Server.CatchNpcId) == null), "the cub is still there");
            Assert.False(w.Host.BehaviorAgent.HangIsGathering());
            // The wolf selected again: its leaving clears the selection for the next job.
            ClickOn(wolf.GetPos() + Vector3.up);
            Assert.True(w.Frames(() => w.Host.SelTargetID == wolf.NpcID));
            Click("Btn_AutoOn");
            Answer("OK_Btn");
            Assert.True(w.Frames(() => w.Host.IsHangUp()));
            Click("Btn_AutoOff");
            w.Send(121, new PlayerProtectStateInfo { id = Host, protectEndTime = 0 });
            Assert.True(w.Frames(() => !w.Host.IsHangUp() && !w.Host.IsNoWar));
            Leave(wolf.NpcID);
        }

        [Fact]
        public void DeathReviveKnockBackAndRootFollowTheServersNotices()
        {
            HostPlayer host = w.Host;
            HPlayerBehaviorAgentNew agent = host.BehaviorAgent;
            // Killed, then revived in place.
            w.Server.SendGSCmd(105, new Server.Pb().Varint(2, 1).ToArray());
            Assert.True(w.Frames(() => host.IsDead() && agent.mIsDeadSign));
            w.Send(107, new PlayerRevive { playerid = Host, type = 3 });
            Assert.True(w.Frames(() => !host.IsDead()));
            Assert.False(agent.mIsReviveSign);
            // Killed, then revived in town as the user asks with the revive button the death shows (the
            // server answers the ask): held while the revive plays, until the server ends it (its 107 type 2).
            GameObject revive = Util.FindChild(GameObject.Find("ui_gamemain"), "Btn_Revive");
            Assert.False(revive.activeSelf);
            w.Server.SendGSCmd(105, new Server.Pb().Varint(2, 1).ToArray());
            Assert.True(w.Frames(() => host.IsDead() && agent.mIsDeadSign));
            Assert.True(revive.activeSelf);
            Click("Btn_Revive");
            Assert.True(w.Frames(() => !host.IsDead() && agent.mIsReviveSign));
            Assert.False(revive.activeSelf);
            // Within the client's own ten seconds (HPActionRevive), so only the server's end ends it.
            Assert.True(w.Frames(() => !agent.mIsReviveSign, 250));

            // Knocked back towards a point: carried there, and held until the server lifts it.
            Vector3 to = host.GetPos() + new Vector3(2f, 0f, 0f);
            w.Send(115, new SelfNotifyTimeForbid { forbid = (uint)ForbidMask.FORBID_KNOCKBACK, duration = 200, pos = new S2CVector3 { x = to.x, y = to.y, z = to.z } });
            Assert.True(w.Frames(() => Dist(host.GetPos(), to) < 0.5f));
            Assert.True(host.IsForbidMove);
            w.Send(102, new SelfDispelForbid { forbid = (uint)ForbidMask.FORBID_KNOCKBACK });
            Assert.True(w.Frames(() => !host.IsForbidMove));

            // Rooted where it stands until the server lifts it.
            Vector3 at = host.GetPos();
            w.Send(101, new SelfNotifyForbid { forbid = 16, pos = new S2CVector3 { x = at.x, y = at.y, z = at.z } });
            Assert.True(w.Frames(() => host.IsRooting));
            w.Send(102, new SelfDispelForbid { forbid = 16 });
            Assert.True(w.Frames(() => !host.IsRooting));
        }
    }

    /// <summary>The host's walks, from its input to the command it sends, on HostWorld (the world set up as the program does it).</summary>
    public class HostPlayerMoveTests
    {
        [Fact]
        public void TheMainDialogsJoystickDraggedWithTheMouseWalksTheHostAndReleasingStopsIt()
        {
            using (HostWorld world = new HostWorld())
            {
                Assert.True(world.Frames(() => Util.FindChild(GameObject.Find("ui_gamemain"), "Joystick") != null));
                Transform knob = Util.FindChild(GameObject.Find("ui_gamemain"), "Joystick").transform;
                // Pressed where the UI camera draws the knob, dragged up and held there.
                Vector3 at = world.Game.uiCamera.cachedCamera.WorldToScreenPoint(knob.position);
                Vector3 start = world.Host.GetPos();
                world.Mouse(at, at + new Vector3(0f, 60f, 0f), 20);
                Assert.True(Vector3.Distance(start, world.Host.GetPos()) > 1f, world.Host.GetPos().ToString());
                world.AssertSent(C2SID.ID_DOMOVE);
                world.Tick(4);
                Vector3 stopped = world.Host.GetPos();
                world.Tick(10);
                Assert.True(Vector3.Distance(stopped, world.Host.GetPos()) < 0.01f);
                Assert.Equal(Vector3.zero, knob.localPosition);
            }
        }

        /// <summary>The user's click on the ground at this point, as the game camera shows it, once the main dialog is up.</summary>
        static void ClickGround(HostWorld world, Vector3 at)
        {
            Assert.True(world.Frames(() => GameObject.Find("ui_gamemain") != null));
            world.Mouse(world.Game.GameCamera.MainCamera.WorldToScreenPoint(at));
        }

        [Fact]
        public void AClickBeyondTheTownsWallWalksTheWayAroundIt()
        {
            using (HostWorld world = new HostWorld())
            {
                // The town's walk map (data/scene_town_walk.txt): a wall at x -6 to -5 from z 0 to 8.
                Vector3 dest = new Vector3(-8f, world.Host.GetPos().y, 5f);
                ClickGround(world, dest);
                bool crossedWall = false;
                for (int i = 0; i < 300 && Vector3.Distance(Flat(world.Host.GetPos()), Flat(dest)) > 0.3f; ++i)
                {
                    world.Tick(1);
                    Vector3 p = world.Host.GetPos();
                    crossedWall |= p.x > -6f && p.x < -5f && p.z > 0f && p.z < 8f;
                }
                Assert.True(Vector3.Distance(Flat(world.Host.GetPos()), Flat(dest)) <= 0.3f, world.Host.GetPos() + " is not " + dest);
                Assert.False(crossedWall);
                world.AssertSent(C2SID.ID_DOMOVE);
            }
        }

        [Fact]
        public void AClickOnTheWallLeavesTheHostStanding()
        {
            using (HostWorld world = new HostWorld())
            {
                Vector3 start = world.Host.GetPos();
                Vector3 wall = new Vector3(-5.5f, start.y, 5f);
                ClickGround(world, wall);
                world.Tick(20);
                // The click met the ground on the wall (the host's destination), which is refused.
                Assert.True(Vector3.Distance(Flat(wall), Flat(world.Host.BehaviorAgent.mDes)) < 0.1f, world.Host.BehaviorAgent.mDes.ToString());
                Assert.True(Vector3.Distance(Flat(start), Flat(world.Host.GetPos())) < 0.1f);
                Assert.DoesNotContain("recv 433 cmd " + (int)C2SID.ID_DOMOVE, world.Server.Log);
            }
        }

        static Vector3 Flat(Vector3 v)
        {
            return new Vector3(v.x, 0f, v.z);
        }
    }
}
