using System.IO;
using System.Linq;
using Client.Tests.Login;
using EvteVex;
using GameServer;
using proto.C2SPROTO;
using proto.S2CPROTO;
using UnityEngine;
using Xunit;

namespace Client.Tests.WorldStart
{
    /// <summary>
    /// Others in the world, from the program's start (one boot and login for the class): the game-server
    /// stand-in's small world enters when the host does, and what its inhabitants do next comes as the
    /// server's commands, through Network.lua or the client's own decoder.
    /// </summary>
    public partial class WorldJobTests : IClassFixture<StartWorld>
    {
        readonly StartWorld w;

        public WorldJobTests(StartWorld world)
        {
            w = world;
        }

        Vector3 HostPos => w.Host.GetPos();

        static S2CVector3 At(Vector3 p) => new S2CVector3 { x = p.x, y = p.y, z = p.z };

        /// <summary>The position has stayed the same for ten frames.</summary>
        bool Stands(System.Func<Vector3> pos)
        {
            Vector3 last = pos() + Vector3.one;
            int stood = 0;
            return w.Frames(() => { stood = pos() == last ? stood + 1 : 0; last = pos(); return stood >= 10; });
        }

        static bool Near(Vector3 a, Vector3 b, float d = 0.05f) => new Vector2(a.x - b.x, a.z - b.z).magnitude < d;

        int Sent(C2SID cmd) => w.Server.Log.Count(l => l == "recv 433 cmd " + (int)cmd);

        T Entered<T>(System.Func<T> find) where T : class
        {
            T found = null;
            Assert.True(w.Frames(() => (found = find()) != null), typeof(T).Name + " did not enter");
            return found;
        }

        /// <summary>The server's 51: the object casts skill 1001 (ConstConfig.skills) at the target.</summary>
        void Cast(long id, long target)
        {
            var run = new ObjRunSkill { id = id, skillid = 1001, skillIndex = 0, attackStamp = 1 };
            run.targetid.Add(target);
            w.Send(51, run);
        }

        /// <summary>The skill's motion (attack01) is the state of the model's skill layer.</summary>
        static bool Plays(Character model, int profession) => model.Animator.GetCurrentAnimatorStateInfo((int)ANIMATOR_LAYER.SKILL_0 + profession).IsName("attack01");

        static EPWorkManager Works(ElsePlayer p) => (EPWorkManager)typeof(ElsePlayer).GetField("mEPWorkMan", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p);

        static NPC_WORK Work(NPC npc) => ((NPCWorkManager)typeof(NPC).GetField("mWorkMan", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(npc)).GetCurWorkID();

        [Fact]
        public void OtherPlayer_WalksAShortMove_SnapsOnALongOne_CastsIsInterruptedDiesAndLeaves()
        {
            ElsePlayer bob = Entered(() => w.Game.PlayerMan.GetElsePlayer((ulong)Server.OtherPlayerId));
            Assert.True(Near(new Vector3(3, 0, 3), bob.GetPos()));
            Assert.Equal("bob", bob.Name);

            // 3 m is walked over frames at the server's pace; 25 m (over the lag distance's 10 m) snaps.
            Vector3 start = bob.GetPos(), walk = start + new Vector3(3, 0, 0), jump = walk + new Vector3(25, 0, 0);
            w.Send(29, new NormalMove { id = Server.OtherPlayerId, pos = At(walk), speed = 1536, duration = 500 });
            Assert.True(w.Frames(() => bob.GetPos().x > start.x + 0.01f));
            Assert.True(bob.GetPos().x < walk.x - 0.5f, "not walked");
            Assert.True(w.Frames(() => Near(bob.GetPos(), walk, 0.3f)));
            // The walk's last steps end first: a snap leaves a walk that is still under way going
            // on along its way (EPWorkMove), so the jump is sent once bob stands; a frame whose real
            // time is long (a slow machine) ends no walk but leaves its step for the next, so bob
            // stands for ten frames.
            Assert.True(Stands(bob.GetPos), "still walking");
            w.Send(29, new NormalMove { id = Server.OtherPlayerId, pos = At(jump), speed = 1536, duration = 500 });
            Assert.True(w.Frames(() => bob.GetPos().x > walk.x + 0.01f));
            Assert.True(Near(bob.GetPos(), jump), "not snapped: " + bob.GetPos());

            // The server's cast: bob draws his weapon and plays the skill's section.
            Cast(Server.OtherPlayerId, Server.MonsterId);
            Assert.True(w.Frames(() => Works(bob).GetCurWorkID() == EP_WORK.CASTSKILL), "not casting");
            Assert.True(bob.IsWeaponReady);
            Assert.True(Plays(bob.ActiveCharacter, bob.Profession));
            // The server stops it: the cast ends long before its lock time.
            w.Send(56, new ObjectSkillInterrupt { id = Server.OtherPlayerId });
            Assert.True(w.Frames(() => Works(bob).GetCurWorkID() != EP_WORK.CASTSKILL, 5), "not interrupted");

            w.Send(106, new PlayerDeath { playerid = Server.OtherPlayerId, killer = Server.MonsterId });
            Assert.True(w.Frames(() => bob.IsDead()));
            w.Send(21, new LeaveCell { id = Server.OtherPlayerId });
            Assert.True(w.Frames(() => w.Game.PlayerMan.GetElsePlayer((ulong)Server.OtherPlayerId) == null));
            // The user's click where bob stood reaches the ground there: the host walks there, and the server puts it back.
            Vector3 home = HostPos;
            w.Mouse(w.Game.GameCamera.MainCamera.WorldToScreenPoint(jump));
            Assert.True(w.Frames(() => Near(HostPos, jump, 0.3f)), "the click did not reach the ground: " + HostPos);
            // A transmit does not end the host's walk: it is sent once the host stands.
            Assert.True(Stands(() => HostPos), "the host still walks");
            w.Send(27, new SelfTransmitPos { mapid = 1, pos = At(home) });
            Assert.True(w.Frames(() => Near(HostPos, home)));
        }

        [Fact]
        public void MonsterAndServiceNpc_Enter_TheMonsterMovesFightsDies_AndBothLeave()
        {
            NPC wolf = Entered(() => w.Game.NPCMan.GetNPC((ulong)Server.MonsterId));
            NPC smith = Entered(() => w.Game.NPCMan.GetNPC((ulong)Server.ServiceNpcId));
            Assert.True(Near(new Vector3(6, 0, 0), wolf.GetPos()));
            Assert.True(Near(new Vector3(-4, 0, 2), smith.GetPos()));

            Vector3 to = wolf.GetPos() + new Vector3(-3, 0, 4);
            w.Send(29, new NormalMove { id = Server.MonsterId, pos = At(to), speed = 1280, duration = 500 });
            Assert.True(w.Frames(() => Near(wolf.GetPos(), to, 0.3f)));

            // It casts at the host: weapon drawn, the skill's section played.
            Cast(Server.MonsterId, (long)w.Host.CID);
            Assert.True(w.Frames(() => Work(wolf) == NPC_WORK.CASTSKILL), "not casting");
            Assert.Equal(1001, wolf.CastingSkillID);
            Assert.True(wolf.IsWeaponReady);
            Assert.True(Plays(wolf.ActiveCharacter, wolf.Profession));

            // The host hits it for 30; the server tells its hit points.
            w.Send(104, new ObjHurtResult { targetid = Server.MonsterId, damage = 30 });
            w.Server.SendGSCmd(350, new Server.Pb().Varint(2, Server.MonsterId).Varint(3, 70).Varint(4, 100).ToArray());
            Assert.True(w.Frames(() => wolf.HP == 70));

            w.Send(353, new NpcDeath { npcid = Server.MonsterId, killer = (long)w.Host.CID, corpseRemain = true });
            Assert.True(w.Frames(() => wolf.IsDead()));
            w.Send(21, new LeaveCell { id = Server.MonsterId });
            w.Send(21, new LeaveCell { id = Server.ServiceNpcId });
            Assert.True(w.Frames(() => w.Game.NPCMan.GetNPC((ulong)Server.MonsterId) == null && w.Game.NPCMan.GetNPC((ulong)Server.ServiceNpcId) == null));
        }

        /// <summary>The server's 20: a player of this profession and gender (0 male, 1 female) enters at (2, 0, -2).</summary>
        ElsePlayer EnterPlayer(long id, int profession, int gender = 0)
        {
            w.Server.SendGSCmd(20, new Server.Pb().Varint(2, id).Float(3, 2).Float(4, 0).Float(5, -2).Varint(7, gender).Varint(8, profession).Varint(10, 1)
                .Varint(16, 100).Bytes(28, System.Text.Encoding.UTF8.GetBytes("p" + id)).ToArray());
            return Entered(() => w.Game.PlayerMan.GetElsePlayer((ulong)id));
        }

        [Fact]
        public void APlayerOfAnotherProfession_EntersWithItsProfessionsModel()
        {
            ElsePlayer archer = EnterPlayer(Server.OtherPlayerId + 20, 3);
            Assert.True(w.Frames(() => archer.ActiveCharacter?.gameObject != null), "no model");
            Assert.Equal("elf_arc_m", archer.ActiveCharacter.gameObject.name.Replace("(Clone)", ""));
            w.Send(21, new LeaveCell { id = Server.OtherPlayerId + 20 });
        }

        static bool Holds(GameObject model, string point, string weapon)
        {
            GameObject at = Util.FindChild(model, point);
            return at != null && at.transform.childCount == 1 && at.transform.GetChild(0).name.StartsWith(weapon);
        }

        /// <summary>The models' weapon points hold the weapons, the host's defaults (in the base data) and item 5 in a female knight's hand; the host's model wears its default armour.</summary>
        [Fact]
        public void Equipment_TheHostsDefaultsAndAFemaleKnightsItem_GoToTheModelsWeaponPoints()
        {
            GameObject host = w.Host.ActiveCharacter.gameObject;
            Assert.True(w.Frames(() => Holds(host, "HH_w_R", "cw_hum_war004_01") && Holds(host, "HH_w_L", "cw_hum_war004_02")), "no default weapons");
            // Its default armour, a skin on the model bound to the skeleton's bones.
            Assert.Contains(host.GetComponentsInChildren<SkinnedMeshRenderer>(), r => r.name.StartsWith("skin_ce_hum_war_m004") && r.bones.Length == 3);
            long id = Server.OtherPlayerId + 21;
            ElsePlayer knight = EnterPlayer(id, 1, 1);
            Assert.True(w.Frames(() => knight.ActiveCharacter?.gameObject != null), "no model");
            Assert.StartsWith("hum_war_f", knight.ActiveCharacter.gameObject.name);
            // Its equipment (257): item 5 in slot 0, the weapon (bits 4..13 of the show info).
            w.Server.SendGSCmd(257, new Server.Pb().Varint(2, id).Varint(3, 5 << 4).ToArray());
            Assert.True(w.Frames(() => Holds(knight.ActiveCharacter.gameObject, "HH_w_R", "cw_hum_war005")), "no weapon");
            w.Send(21, new LeaveCell { id = id });
        }

        /// <summary>Each profession (0-5), male and female, entering with no equipment (the server's 20) wears PlayerUtil's defaults, blank placeholders in the data: its weapons at its hand points, its armour a skin bound to its skeleton's points; none of their bundles is missing.</summary>
        [Fact]
        public void EveryProfession_EnteringWithNoEquipment_WearsItsDefaults()
        {
            var failed = new System.Collections.Generic.List<string>();
            System.Action<LogLine> seen = l => { if (l.msg.Contains("LoadAssetBundle fail") || l.msg.Contains("LoadModel Failed")) lock (failed) failed.Add(l.msg); };
            LogMan.EventReceiveLog += seen;
            try
            {
                for (int p = 0; p < 6; p++)
                    for (int g = 0; g < 2; g++)
                    {
                        long id = Server.OtherPlayerId + 30 + p * 2 + g;
                        ElsePlayer player = EnterPlayer(id, p, g);
                        string[] weapons = PlayerUtil.GetDefaultWeapon((PROFESSION)p, (PLAYER_GENDER)g).Split(',');
                        string armour = "skin_" + PlayerUtil.GetDefaultSkin((PROFESSION)p, (PLAYER_GENDER)g, CHARACTER_SKIN.BODY);
                        GameObject model = null;
                        Assert.True(w.Frames(() => (model = player.ActiveCharacter?.gameObject) != null && Holds(model, "HH_w_R", weapons[0]) && (weapons.Length == 1 || Holds(model, "HH_w_L", weapons[1]))
                            && model.GetComponentsInChildren<SkinnedMeshRenderer>().Any(r => r.name.StartsWith(armour) && r.bones.Length == 3)), "profession " + p + ", gender " + g + ": not in its defaults");
                        w.Send(21, new LeaveCell { id = id });
                    }
            }
            finally
            {
                LogMan.EventReceiveLog -= seen;
            }
            Assert.Empty(failed);
        }

        [Fact]
        public void AMonstersHitPoints_ReachItsHeadPanel_WhichTheTownHides()
        {
            long id = Server.MonsterId + 10;
            w.Server.SendGSCmd(351, new Server.Pb().Varint(2, id).Varint(3, 1).Float(4, 5).Float(5, 0).Float(6, 5).Varint(9, 1).Varint(10, 2).Varint(13, 100).ToArray());
            NPC wolf = Entered(() => w.Game.NPCMan.GetNPC((ulong)id));
            GameObject hp = null;
            Assert.True(w.Frames(() => wolf.HeaderPanel != null && (hp = Util.FindChild(wolf.HeaderPanel.gameObject, "Hp")) != null), "no head panel");
            // No bar shows that the code has not set.
            Assert.All(new[] { "Enemy", "Me", "State" }, bar => Assert.False(hp.transform.Find(bar).gameObject.activeSelf));
            // The server's 350: 40 of 100. The town is a big world (its scene row's map type 1), where the panel hides them.
            w.Server.SendGSCmd(350, new Server.Pb().Varint(2, id).Varint(3, 40).Varint(4, 100).ToArray());
            Assert.True(w.Frames(() => wolf.HP == 40));
            Assert.True(w.Frames(() => !hp.activeSelf, 5), "hit points shown");
            w.Send(21, new LeaveCell { id = id });
        }

        [Fact]
        public void DropItemNearTheHost_IsPickedUp()
        {
            Assert.True(w.Frames(() => Sent(C2SID.ID_SELFTRYPICKUPMATTER) > 0), "not picked up");
            // The server's answer (372) takes it out of the world.
            Assert.True(w.Frames(() => w.Game.DyObjectMan.GetDynamicObject((ulong)Server.DropId) == null), "still there");
        }

        [Fact]
        public void Portal_TellsALowLevelAndAnotherCamp_AndTransmitsAFittingHost()
        {
            DynamicObject portal = Entered(() => w.Game.DyObjectMan.GetDynamicObject((ulong)Server.PortalId));
            Assert.IsType<DyObjTransmitPortal>(portal);
            long host = (long)w.Host.CID;
            Vector3 home = HostPos;
            // The server puts the host in the portal (level 1, camp 1; it takes level 2 and camp 2).
            w.Send(27, new SelfTransmitPos { mapid = 1, pos = At(portal.GetPos()) });
            Assert.True(w.Frames(() => StartWorld.Message() == Bean<Locale>.Instance.GetBaseString("LVL_NOT_ENOUGH_TO_TRANSMITE")), "no level message");
            w.Send(420, new NotifyLevelUp { id = host });
            Assert.True(w.Frames(() => StartWorld.Message() == Bean<Locale>.Instance.GetBaseString("CAMP_NOT_MATCH")), "no camp message");
            int asked = Sent(C2SID.ID_APPROACHTRANSMITMATTER);
            w.Send(610, new NotifyChangeCamp { id = host, camp = 2 });
            Assert.True(w.Frames(() => Sent(C2SID.ID_APPROACHTRANSMITMATTER) > asked), "not transmitted");

            // The server's answer: the host at the portal's place in the town.
            w.Send(27, new SelfTransmitPos { mapid = 1, pos = At(new Vector3(20, 0, 0)) });
            Assert.True(w.Frames(() => Near(HostPos, new Vector3(20, 0, 0))));
            // Back where the others are, in the host's camp.
            w.Send(610, new NotifyChangeCamp { id = host, camp = 1 });
            w.Send(27, new SelfTransmitPos { mapid = 1, pos = At(home) });
            Assert.True(w.Frames(() => Near(HostPos, home)));
        }

        [Fact]
        public void Mine_ShowsItsNameOnlyWhileCapturable()
        {
            // It enters sight capturable (Network.lua: its row asks nothing of the host).
            var mine = Assert.IsType<DyObjMine>(Entered(() => w.Game.DyObjectMan.GetDynamicObject((ulong)Server.MineId)));
            Assert.True(mine.IsDyObjHeaderVisiable());
            // As the task scripts do, from Lua.
            StartWorld.Lua.lua.DoString("EvteVex.LuaUtil.SetDyObjectGatherState(" + Server.MineId + ", " + (int)DYOBJ_GATHERSTATE.GatherState_NotHaveTask + ")");
            Assert.False(mine.IsDyObjHeaderVisiable());
            StartWorld.Lua.lua.DoString("EvteVex.LuaUtil.SetDyObjectGatherState(" + Server.MineId + ", " + (int)DYOBJ_GATHERSTATE.GatherState_CanCapture + ")");
            Assert.True(mine.IsDyObjHeaderVisiable());
        }

        [Fact]
        public void BattleFlag_TakenByTheHostsCamp_IsNoLongerAnEnemyFlag()
        {
            const long flagId = (12L << 48) | 7;
            Vector3 at = HostPos + new Vector3(0, 0, 4);
            w.Server.SendGSCmd(371, new Server.Pb().Varint(2, flagId).Varint(3, 2).Float(4, at.x).Float(5, at.y).Float(6, at.z).Varint(8, (int)DYOBJ_TYPE.BATTLE_FLAG).ToArray());
            var flag = Assert.IsType<DyObjBattleFlag>(Entered(() => w.Game.DyObjectMan.GetDynamicObject((ulong)flagId)));
            Assert.True(flag.CheckMineCamp());

            w.Server.SendGSCmd(560, new Server.Pb().Varint(2, flagId).Varint(3, 0).Varint(4, (long)w.Host.Camp).ToArray());
            Assert.True(w.Frames(() => flag.BattleCamp == (byte)w.Host.Camp));
            Assert.False(flag.CheckMineCamp());
        }

        [Fact]
        public void GuideMarker_FromLua_TellsLuaOnceWhenTheHostStepsOnIt()
        {
            // As the task scripts do, from Lua: a marker where the host stands.
            Vector3 at = HostPos;
            StartWorld.Lua.lua.DoString("GameManager.arrivedMoveGuide = nil EvteVex.LuaUtil.StartGuideMove('guide_arrow', " + (int)at.x + ", " + (int)at.y + ", " + (int)at.z + ")");
            Assert.NotEmpty(w.Game.DyObjectMan.GetDynamicObjectByType(DYOBJ_TYPE.GUIDE_MOVE));
            Assert.True(w.Frames(() => StartWorld.Lua.lua["GameManager.arrivedMoveGuide"] != null), "not arrived");
        }

        [Fact]
        public void Bullet_FliesToItsTarget_AndEndsThere()
        {
            const ulong bulletId = (10UL << 48) | 1;
            // BulletEnterCell's info: id, owner, target, template, position, a flag, speed, the target's place.
            Vector3 from = HostPos + new Vector3(6, 0, 0);
            var info = new MemoryStream();
            var b = new BinaryWriter(info);
            b.Write(bulletId); b.Write((ulong)Server.MonsterId); b.Write(w.Host.CID); b.Write(7001);
            b.Write(from.x); b.Write(from.y); b.Write(from.z); b.Write((byte)0);
            b.Write(20f); b.Write(0f); b.Write(0f);
            b.Write(from.x); b.Write(0f); b.Write(0f); b.Write(0f); b.Write(0f);
            w.Send(390, new BulletEnterCell { info = info.ToArray() });

            SubObj bullet = Entered(() => w.Game.SubObjMan.GetSubObj(bulletId));
            Assert.True(w.Frames(() => Vector3.Distance(bullet.GetPos(), HostPos) < 5.9f), "not flying");
            Assert.True(w.Frames(() => w.Game.SubObjMan.GetSubObj(bulletId) == null), "not ended");
        }

        [Fact]
        public void Cruise_TheServersStartPositionAndEndMoveAPlayer()
        {
            const long id = (4L << 48) | 3;
            Vector3 at = HostPos + new Vector3(2, 0, 0), first = at + new Vector3(2, 0, 0), next = first + new Vector3(0, 0, 3);
            w.Server.SendGSCmd(20, new Server.Pb().Varint(2, id).Float(3, at.x).Float(4, at.y).Float(5, at.z).Varint(8, 1).Varint(10, 1).Varint(11, 1).Varint(16, 100).ToArray());
            ElsePlayer cruiser = Entered(() => w.Game.PlayerMan.GetElsePlayer((ulong)id));

            w.Send(520, new NotifyCruiseStart { id = id, pos = At(first) });
            Assert.True(w.Frames(() => Near(cruiser.GetPos(), first)), "no cruise start");
            w.Send(521, new NotifyCruisePos { id = id, pos = At(next), duration = 500 });
            Assert.True(w.Frames(() => Near(cruiser.GetPos(), next)), "no cruise position");
            EPWorkManager works = Works(cruiser);
            Assert.Equal(EP_WORK.PARAD, works.GetCurWork().GetWorkID());
            w.Send(523, new NotifyCruiseEnd { id = id });
            Assert.True(w.Frames(() => works.GetCurWork().GetWorkID() != EP_WORK.PARAD), "no cruise end");
            w.Send(21, new LeaveCell { id = id });
        }
    }
}

namespace Client.Tests.WorldScene
{
    /// <summary>A transmit to another scene, from a start of its own in a process of its own (the host leaves the town).</summary>
    public class SceneTransmitTests : IClassFixture<StartWorld>
    {
        readonly StartWorld w;

        public SceneTransmitTests(StartWorld world)
        {
            w = world;
        }

        [Fact]
        public void TransmitToAnotherScene_LoadsThatScenesBundle_AndPutsTheHostThere()
        {
            w.Send(27, new SelfTransmitPos { mapid = 2, pos = new S2CVector3 { x = 4, y = 0, z = 4 } });
            Assert.True(w.Frames(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "scene_hills", 1000), "not loaded");
            Assert.Equal(2, Bean<DFSceneManager>.Instance.CurrentSceneId);
            Assert.True(w.Frames(() => w.Host != null && w.Game.GameState == GAME_STATE.INGAME && Mathf.Abs(w.Host.GetPos().z - 4f) < 0.1f), "not there");
        }
    }
}
