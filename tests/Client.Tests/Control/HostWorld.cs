using System;
using System.Linq;
using System.Threading;
using EvteVex;
using GameServer;
using GNET;
using GNET.IO;
using proto.C2SPROTO;
using UnityEngine;

namespace Client.Tests.Control
{
    /// <summary>
    /// The world a host player lives in, set up as the program does it before the player enters:
    /// the timers, Lua with the few game functions these jobs call, the data rows, the scene, the
    /// Game, and a session linked to the game-server stand-in on 127.0.0.1 that logs each command.
    /// </summary>
    public sealed class HostWorld : IDisposable
    {
        public const int SKILL_ID = 2001;
        public const int NORMAL_ATTACK_ID = 1001;
        // The camp of the monsters, the host's enemies.
        public const ulong ENEMY_CAMP = 2;
        public const ulong HOST_CAMP = 1;

        // The game's Lua functions these jobs reach, in the plainest form that answers them.
        static readonly string Script = @"
            function GetSkillTemplById(id, t)
                t:SetSkillId(id)
                t:SetSkillTyep(1)
                t:NewSectionByNum(1)
                t:SetSectionNum(1)
                local s = DFSkill.SkillSection.New()
                s:SetTimeType(2)
                s:IsRequireInput(true)
                s:SetTarget(0)
                t:SetSectionArr(0, s)
            end
            SkillManager = {}
            function SkillManager.GetRange(skill, sect) return 3 end
            function SkillManager.SkillCanExec(skill, sect) return 1 end
            function SkillManager.GetSkillIdByMapping(shortcut) return shortcut == 1 and " + SKILL_ID + @" or 0 end
            function GetGsMsg() return 0 end
            function getDlvMsg() return 0 end
            function getRpcMsg() return 0 end
            UIManager = {}
            function UIManager.GetSelectRoleName() return 'hero' end
            function UIManager.BpCanAddOneItemQualityExternalCall(tid) return true end
            GameManager = {}
            function GameManager.Stand10SDataInfo_CS() return 1, 10, 10 end
            function GameManager.GetEquiptMount_CS() return 3 end
            function GameManager.GetRideMount_CS() return 0 end";

        static bool sPollStarted;

        public readonly Server Server;
        public readonly Game Game;
        public readonly HostPlayer Host;

        public HostWorld()
        {
            FrameLoop.Reset();
            TimeMan.Start();
            Bean<LuaScriptMgr>.Instance.Start();
            Bean<LuaScriptMgr>.Instance.lua.DoString(Script);

            DataContainer data = DataContainer.Instance;
            data.InitPeopleUpgradePropertiesTable(1, 0.5f, NORMAL_ATTACK_ID, 6f);
            data.InitGlobalCfg(10, 20, 10, 20, 30);
            data.InitConstConfig(5, 100, 500, 10, 5f, 10f, 3f, 10, 0.5f, 0.2f, 30, 15f, 60f, 60f, 60f, 60f, 80f, 60f, 10, 20, 40, 5,
                10, 20, 30, 20, 10, 20, 40, 10, 20, 40, 80, 50, 30, 60, 120, 50, 20, 40, 80, 5, 10, 4, 4, 30, 10, 50, 0.5);
            // Monster template 1 (a monster) and 2 (a service NPC).
            data.InitSysMonster(1, "", 3f, "wolf", 0f, "", 1, "", 0, 0.5f, 60f, 0, 1, 0, (int)SYS_MONSTER_TYPE.MONSTER, "", 0, 0, 1, 1, 0, "", 1, 3f, 100, 0, 0);
            data.InitSysMonster(2, "", 3f, "smith", 0f, "", 1, "", 0, 0.5f, 60f, 0, 1, 0, (int)SYS_MONSTER_TYPE.NPC, "", 0, 0, 1, 1, 0, "", 1, 3f, 100, 0, 0);
            data.InitMine(1, 1000, "ore", 0, 0, 0, 1, 0);
            data.InitMineDropModel(1, "ore", "", "", "", "");
            data.InitSceneCfg(1, 1, 1, null, "", "", 100, "field", "", "", "", "", 1, 0, 0, 0, 0, 30, 0, 20f);
            System.Collections.IEnumerator scene = Bean<DFSceneManager>.Instance.ChangeScene(1);
            while (scene.MoveNext()) { }

            // The scene's ground (terrain layer 23, its top at y = 0) and main camera.
            GameObject ground = new GameObject("Ground");
            ground.layer = 23;
            ground.transform.position = new Vector3(0f, -0.5f, 0f);
            ground.AddComponent<BoxCollider>().size = new Vector3(1000f, 1f, 1000f);
            new GameObject("MainCamera").AddComponent<Camera>().tag = "MainCamera";
            Game = Singleton<Game>.Instance;
            Game.Init();
            Game.CreateWorld();

            Server = new Server(new ServerSettings());
            Server.Start();
            // The app starts the network poll once; so do the worlds.
            if (!sPollStarted)
            {
                PollIO.Init();
                sPollStarted = true;
            }
            ServerData server = new ServerData { mIp = "127.0.0.1" };
            server.mPorts.Add(Server.Port.ToString());
            ServerSettingManager.SetCurrentServer(server);
            GameSession session = Bean<GameSession>.Instance;
            session.Open();
            for (int i = 0; i < 200 && !session.IsConnected(); ++i)
            {
                Thread.Sleep(10);
            }
            session.HasSentEnterGame = true;

            SelfShowInfo info = new SelfShowInfo();
            info.base_info.playerid = 42;
            info.base_info.occupation = 1;
            info.base_info.enemy_camp = ENEMY_CAMP;
            info.base_info.camp = HOST_CAMP;
            Game.InitHostPlayer(ref info);
            Host = Game.GetHostPlayer();
            // The server's first notice of the host's attributes: its hit points and speed.
            GNetDataFromLua.OnCmdClientAttr(1000, 6f);
            // The first frame's time step starts here, not at TimeMan.Start.
            TimeMan.Update();
        }

        /// <summary>
        /// Runs frames of dt seconds: the engine's, then the session's and the world's as Game.Update
        /// runs them (the host player with its tree, the NPCs, the matters). TimeMan steps by dt, however
        /// long a loaded machine takes; the frame also lasts dt, for the session's IO thread.
        /// </summary>
        public void Tick(int frames, float dt = 0.02f)
        {
            for (int i = 0; i < frames; ++i)
            {
                Thread.Sleep((int)(dt * 1000));
                FrameLoop.RunFrame(dt);
                World.FrameClock.Step(dt);
                Bean<GameSession>.Instance.Update();
                Host.Update(TimeMan.DeltaTime);
                Game.NPCMan.Update();
                Game.DyObjectMan.Update();
            }
        }

        /// <summary>An NPC of template 1 (a monster) or 2 (a service NPC) entering the host's sight, as the server tells it.</summary>
        public NPC EnterNpc(ulong id, int templ, Vector3 pos)
        {
            ulong camp = templ == 1 ? ENEMY_CAMP : HOST_CAMP;
            GNetDataFromLua.OnCmdNpcEnterCell(id, templ, pos.x, pos.y, pos.z, 0, 0, 1, camp, 0, 0, 100, 0, 0, 0, 0);
            return Game.NPCMan.GetNPC(id);
        }

        /// <summary>A matter (a drop or a mine) appearing, as the server tells it.</summary>
        public DynamicObject EnterMatter(ulong id, DYOBJ_TYPE type, Vector3 pos)
        {
            GNetDataFromLua.OnCmdMatterShowInfo(id, 1, pos.x, pos.y, pos.z, 0, (byte)type, HOST_CAMP, 0, 0);
            return Game.DyObjectMan.GetDynamicObject(id);
        }

        /// <summary>Whether the joystick pushed forward for a few frames moves the host; it is let go after.</summary>
        public bool JoystickMoves()
        {
            Vector3 start = Host.GetPos();
            Host.JoyDirection = new Vector2(0f, 1f);
            Tick(5);
            Host.JoyDirection = Vector2.zero;
            Vector3 end = Host.GetPos();
            Tick(2);
            return new Vector2(end.x - start.x, end.z - start.z).magnitude > 0.2f;
        }

        /// <summary>Ticks until the command is sent or frames run out.</summary>
        public void TickUntilSent(C2SID id, int frames)
        {
            for (int i = 0; i < frames && !Server.Log.Contains("recv 433 cmd " + (int)id); ++i)
            {
                Tick(1);
            }
            AssertSent(id);
        }

        /// <summary>Fails unless the stand-in server got the command with this id.</summary>
        public void AssertSent(C2SID id)
        {
            Xunit.Assert.True(Server.WaitFor("recv 433 cmd " + (int)id, 2000), id + " not among: " + string.Join(", ", Server.Log));
        }

        public void Dispose()
        {
            // The link is closed on the IO thread; the next world waits for none to be left.
            Bean<GameSession>.Instance.Close();
            for (int i = 0; i < 200 && GLinkClient.GetInstance().GetSession() != null; ++i)
            {
                Thread.Sleep(10);
            }
            Server.Dispose();
            FrameLoop.Reset();
        }
    }
}
