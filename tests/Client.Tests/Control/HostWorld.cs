using System;
using System.IO;
using Client.Tests.Login;
using EvteVex;
using GameServer;
using GNET;
using proto.C2SPROTO;
using UnityEngine;

namespace Client.Tests.Control
{
    /// <summary>
    /// The world a host player lives in, from the program's start (the login part's StartWorld: the
    /// App booted from data/, logged in as alice, host 42 in scene_town, the game-server stand-in
    /// logging each command). Game.Update runs the session, the host with its tree, the NPCs and the
    /// matters each frame.
    /// </summary>
    public sealed class HostWorld : IDisposable
    {
        public const int SKILL_ID = 2001;
        public const int NORMAL_ATTACK_ID = 1001;
        // The camp of the monsters, the host's enemies (the stand-in's SelfShow gives these).
        public const ulong ENEMY_CAMP = 2;
        public const ulong HOST_CAMP = 1;

        // Supplied until the data holds it: the skill, ride and pick-up Lua (issue 15) and the
        // monster, NPC and mine rows (issue 14), added to the program's tables.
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
            SkillManager = SkillManager or {}
            function SkillManager.GetRange(skill, sect) return 3 end
            function SkillManager.SkillCanExec(skill, sect) return 1 end
            function SkillManager.GetSkillIdByMapping(shortcut) return shortcut == 1 and " + SKILL_ID + @" or 0 end
            function UIManager.BpCanAddOneItemQualityExternalCall(tid) return true end
            function GameManager.GetEquiptMount_CS() return 3 end
            function GameManager.GetRideMount_CS() return 0 end";

        static void SupplyRows()
        {
            DataContainer data = DataContainer.Instance;
            // Monster template 1 (a monster) and 2 (a service NPC).
            data.InitSysMonster(1, "", 3f, "wolf", 0f, "", 1, "", 0, 0.5f, 60f, 0, 1, 0, (int)SYS_MONSTER_TYPE.MONSTER, "", 0, 0, 1, 1, 0, "", 1, 3f, 100, 0, 0);
            data.InitSysMonster(2, "", 3f, "smith", 0f, "", 1, "", 0, 0.5f, 60f, 0, 1, 0, (int)SYS_MONSTER_TYPE.NPC, "", 0, 0, 1, 1, 0, "", 1, 3f, 100, 0, 0);
            data.InitMine(1, 1000, "ore", 0, 0, 0, 1, 0);
            data.InitMineDropModel(1, "ore", "", "", "", "");
        }
        // (end of what is supplied until the data holds it)

        readonly StartWorld mStart;

        public Server Server => mStart.Server;
        public Game Game => mStart.Game;
        public HostPlayer Host => mStart.Host;

        public HostWorld()
        {
            // The supplied Lua is in the boot's scripts, as the data will hold it (the host's skills are made at its entry).
            StartWorld.Prepare = env => File.AppendAllText(Path.Combine(env.Packaged, "StandaloneWindows/lua/Manager/GameManager.lua"), Script);
            try
            {
                mStart = new StartWorld(new ServerSettings { User = "alice", Password = "secret", RoleId = 42 }, true);
            }
            finally
            {
                StartWorld.Prepare = null;
            }
            SupplyRows();
            // The server's attributes (its speed) have come with the host.
            Xunit.Assert.True(mStart.Frames(() => Host.Speed > 0f), "no speed");
        }

        /// <summary>Runs frames of dt seconds, each lasting dt, as the host program does.</summary>
        public void Tick(int frames, float dt = 0.02f) => mStart.Tick(frames, dt);

        /// <summary>Runs frames until done or max frames; tells whether it is done.</summary>
        public bool Frames(Func<bool> done, int max = 600) => mStart.Frames(done, max);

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

        /// <summary>Whether the Vertical axis (the key or stick that ui_gamemain's joystick reads) held for a few frames moves the host; it is let go after.</summary>
        public bool JoystickMoves()
        {
            Vector3 start = Host.GetPos();
            Input.SetAxis("Vertical", 1f);
            Tick(8);
            Input.SetAxis("Vertical", 0f);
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

        public void Dispose() => mStart.Dispose();
    }
}
