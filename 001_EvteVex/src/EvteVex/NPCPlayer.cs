/*
 * Lets a server-sent NPC be shown as a full player character by wrapping an ElsePlayer that it
 * registers with the game's player manager. Init turns the NPC show info into player show info,
 * enters it through PlayerMan, looks the player up again by the NPC id, and asks the server for
 * that dummy player's equipment. OnMsg_DummyPlayerInfo copies a name and equipment bits onto the
 * wrapped player. Nearly every property, movement call and combat message is forwarded to that
 * player; while no player is held, reads return a fixed default and calls are dropped. Dispose
 * hands the player back to PlayerMan.
 */
using GNET;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    public class NPCPlayer : NPC
    {
        /// <summary>
        /// The wrapped player, null until Init succeeds. The forwarding members below check it
        /// first, so calls made before Init, or after a failed Init, read defaults and write
        /// nothing.
        /// </summary>
        private ElsePlayer mPlayer;
        /// <summary>
        /// Reads return an empty string without a player, and writes are dropped rather than
        /// stored, so a name set before Init is lost.
        /// </summary>
        public override string Name
        {
            get
            {
                if (mPlayer == null)
                    return string.Empty;
                return mPlayer.Name;
            }
            set
            {
                if (mPlayer != null)
                    mPlayer.Name = value;
            }
        }
        public override int Level
        {
            get
            {
                if (mPlayer == null)
                    return 0;
                return mPlayer.Level;
            }
            set
            {
                if (mPlayer != null)
                    mPlayer.Level = value;
            }
        }

        /// <summary>
        /// Not an override, so code holding a plain NPC reference does not reach this property; it
        /// falls back to 0 like Level.
        /// </summary>
        public int Profession
        {
            get
            {
                if (mPlayer == null)
                    return 0;
                return mPlayer.Profession;
            }
            set
            {
                if (mPlayer != null)
                    mPlayer.Profession = value;
            }
        }
        public override ulong HP
        {
            get
            {
                if (mPlayer == null)
                    return 0;
                return mPlayer.HP;
            }
            set
            {
                if (mPlayer != null)
                    mPlayer.HP = value;
            }
        }

        public override ulong MaxHP
        {
            get
            {
                if (mPlayer == null)
                    return 0;
                return mPlayer.MaxHP;
            }
            set
            {
                if (mPlayer != null)
                    mPlayer.MaxHP = value;
            }
        }

        public override ulong MP
        {
            get
            {
                if (mPlayer == null)
                    return 0;
                return mPlayer.MP;
            }
            set
            {
                if (mPlayer != null)
                    mPlayer.MP = value;
            }
        }

        public override ulong MaxMP
        {
            get
            {
                if (mPlayer == null)
                    return 0;
                return mPlayer.MaxMP;
            }
            set
            {
                if (mPlayer != null)
                    mPlayer.MaxMP = value;
            }
        }

        public override bool IsFighting
        {
            get
            {
                if (mPlayer == null)
                    return false;
                return mPlayer.IsFighting;
            }
            set
            {
                if (mPlayer != null)
                    mPlayer.IsFighting = value;
            }
        }

        /// <summary>
        /// Read-only. The character, root object, motor and controller all come from the wrapped
        /// player and are null without one, so works that test Motor for null do not move the NPC.
        /// </summary>
        public override Character ActiveCharacter
        {
            get
            {
                if (mPlayer == null)
                    return null;
                return mPlayer.ActiveCharacter;
            }
        }

        public override GameObject RootObject
        {
            get
            {
                if (mPlayer == null)
                    return null;
                return mPlayer.RootObject;
            }
        }

        public override CharacterMotorController Motor
        {
            get
            {
                if (mPlayer == null)
                    return null;
                return mPlayer.Motor;
            }
        }

        public override CharacterController Controller
        {
            get
            {
                if (mPlayer == null)
                    return null;
                return mPlayer.Controller;
            }
        }

        public override float TouchRadius {
            get
            {
                if (mPlayer == null)
                    return 0f;
                return mPlayer.TouchRadius;
            }
            set
            {
                if (mPlayer != null)
                    mPlayer.TouchRadius = value;
            }
        }

        public override Vector3 ServerPos {
            get
            {
                if (mPlayer == null)
                    return Vector3.zero;
                return mPlayer.ServerPos;
            }
            set
            {
                if (mPlayer != null)
                    mPlayer.ServerPos = value;
            }
        }
        /// <summary>
        /// Reports 1000 rather than 0 when no player is held, so a missing player does not read as
        /// standing at the host.
        /// </summary>
        public override float DistToHost
        {
            get
            {
                if (mPlayer == null)
                    return 1000f;
                return mPlayer.DistToHost;
            }
        }
        public override int IDNormalAttackSkill
        {
            get
            {
                if (mPlayer == null)
                    return 0;
                return mPlayer.IDNormalAttackSkill;
            }
        }
        public override ulong Camp{
            get
            {
                if (mPlayer == null)
                    return 0;
                return mPlayer.Camp;
            }
        }
        public override ulong EnemyCamp 
        {
            get
            {
                if (mPlayer == null)
                    return 0;
                return mPlayer.EnemyCamp;
            }

        }
    
        /// <summary>
        /// Tags the NPC type as PLAYER; the wrapped player is created later, by Init.
        /// </summary>
        public NPCPlayer()
        {
            mNPCType = NPC_TYPE.PLAYER;
        }

        /// <summary>
        /// When both the player and PlayerMan exist, removes the wrapped player from PlayerMan by
        /// its CID, passing true.
        /// </summary>
        public override void Dispose()
        {
            if (mPlayer != null)
            {
                if (Singleton<Game>.Instance.PlayerMan != null)
                    Singleton<Game>.Instance.PlayerMan.ElsePlayerLeave(mPlayer.CID, true);
            }
        }

        /// <summary>
        /// Registers a player built from the NPC's show info. Returns false if ElsePlayerEnter
        /// yields null or the later lookup by NPC id finds nothing; on success it also sends the
        /// equipment query.
        /// </summary>
        public override bool Init(ref GNET.NpcShowInfo info)
        {
            GNET.PlayerShowInfo initInfo = new GNET.PlayerShowInfo();
            initInfo.base_info = new GNET._PlayerShowInfo();
            // The NPC id is reused as the player id, which is what lets GetElsePlayer find the
            // same player again below.
            initInfo.base_info.playerid = info.base_info.npcid;
            initInfo.base_info.posX = info.base_info.posX;
            initInfo.base_info.posY = info.base_info.posY;
            initInfo.base_info.posZ = info.base_info.posZ;
            initInfo.base_info.dir = info.base_info.dir;

            initInfo.base_info.country = info.base_info.country;
            // Occupation and, further down, gender come from the NPC's extended info; the other
            // copied fields come from its base info.
            initInfo.base_info.occupation = info.ext_info.occupation;       //职业
            initInfo.base_info.level = info.base_info.level;
            initInfo.base_info.camp = info.base_info.camp;
            initInfo.base_info.enemy_camp = info.base_info.enemy_camp;
            initInfo.base_info.state = info.base_info.state;
            //PK状态
            initInfo.base_info.pkLevel = 0;
            initInfo.base_info.gender = info.ext_info.gender;

            // 扩展信息
            initInfo.ext_info = new PlayerExtendInfo();
            initInfo.ext_info.gfx_state = info.ext_info.gfx_state;
            // Guild id and duty are zeroed, as pkLevel is above, instead of being taken from the
            // NPC info.
            initInfo.ext_info.guildid = 0;
            initInfo.ext_info.guildDuty = 0;

            // A null result aborts Init before SetNPCInfo runs.
            mPlayer = Singleton<Game>.Instance.PlayerMan.ElsePlayerEnter(initInfo);
            if (mPlayer == null)
                return false;

            // SetNPCInfo runs only once the player exists. mPlayer is then fetched again by NPC
            // id, so the reference held afterwards is whatever PlayerMan stores under that id.
            this.SetNPCInfo(info);
            mPlayer = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(info.base_info.npcid);
            if (mPlayer == null)
                return false;

            // Requests this dummy player's equipment by NPC id; Init returns true without waiting
            // for any reply.
            GNET.C2S.CmdQueryDummyPlayerEquip(info.base_info.npcid);
            return true;
        }

        public override void SetPos(Vector3 pos)
        {
            if (mPlayer != null)
                mPlayer.SetPos(pos);
        }

        public override Vector3 GetPos()
        {
            if (mPlayer == null)
                return Vector3.zero;
            return mPlayer.GetPos();
        }

        public override Vector3 GetDirection()
        {
            if (mPlayer == null)
                return Vector3.zero;
            return mPlayer.GetDirection();
        }

        public override void SetDirection(Vector3 dir)
        {
            if (mPlayer != null)
                mPlayer.SetDirection(dir);
        }

        public override void TurnFaceTo(ulong idTarget)
        {
            if (mPlayer != null)
                mPlayer.TurnFaceTo(idTarget);
        }

        public override bool IsDead()
        {
            if (mPlayer == null)
                return false;
            return mPlayer.IsDead();
        }

        /// <summary>
        /// Selection, HP bar, header and rotation are all enabled for this type, whether or not a
        /// player is held.
        /// </summary>
        public override bool CanSelect()
        {
            return true;
        }

        public override bool CanShowHp()
        {
            return true;
        }

        public override bool CanShowHeader()
        {
            return true;
        }

        public override bool CanRotation()
        {
            return true;
        }

        public override void MoveTo(UnityEngine.Vector3 destPos, ushort duration, ushort fSpeed, UnityEngine.Vector3 dir, ushort mode = 0)
        {
            if (mPlayer != null)
                mPlayer.MoveTo(destPos, duration, fSpeed, dir, mode);
        }

        public override void SetBuffGfxState(ulong state)
        {
            if (mPlayer != null)
                mPlayer.SetBuffGfxState(state);
        }

        public override void Damaged(ulong idFrom, int damage, int reboundDamage = 0, int absorbDamage = 0, uint modifier = 0)
        {
            if (mPlayer != null)
                mPlayer.Damaged(idFrom, damage, reboundDamage, absorbDamage, modifier);
        }

        public override void OnMsg_Object_Normal_Attack(List<ulong> idTargets, int sectionIdx, byte attackStamp)
        {
            if (mPlayer != null)
                mPlayer.OnMsg_Object_Normal_Attack(idTargets, sectionIdx, attackStamp);
        }

        public override void OnMsg_Object_Cast_Skill(List<ulong> idTargets, int idSkill, int sectIdx, byte attackStamp)
        {
            if (mPlayer != null)
                mPlayer.OnMsg_Object_Cast_Skill(idTargets, idSkill, sectIdx, attackStamp);
        }

        public override void OnMsg_Object_CastPosSkill(List<ulong> idTargets, int idSkill, int sectionIdx, byte attackStamp, Vector3 pos)
        {
            if (mPlayer != null)
                mPlayer.OnMsg_Object_CastPosSkill(idTargets, idSkill, sectionIdx, attackStamp, pos);
        }

        /// <summary>
        /// Sets the wrapped player's name and passes equipShowInfo, cast to ulong, to
        /// ChangeEquipments with true; the message is ignored without a player.
        /// </summary>
        public void OnMsg_DummyPlayerInfo(NotifyDummyPlayerInfo cmd)
        {
            if (mPlayer != null)
            {
                mPlayer.Name = cmd.name;
                mPlayer.ChangeEquipments(true, (ulong)cmd.equipShowInfo); 
            }
        }

        public override void OnMsg_Skill_Stop(bool interrupt = false)
        {
            if (mPlayer != null)
                mPlayer.OnMsg_Skill_Stop(interrupt);
        }
        
        /// <summary>
        /// Only the killer id reaches the wrapped player; the skill, section, stamp and modifier
        /// are dropped. The LastHitSlowDown coroutine starts even when no player is held.
        /// </summary>
        public override void Killed(ulong idKiller, int idSkill, int sectionIdx, byte attackStamp, uint modifier)
        {
            if (mPlayer != null)
                mPlayer.Killed(idKiller);
            Co.Start(this.LastHitSlowDown(), null, Co.Reason.LastHitSlowDown, "");
        }
        
        /// <summary>
        /// The forbid notifications below pass through unchanged when a player exists.
        /// </summary>
        public override void OnMsg_Notify_Forbid(Vector3 pos, int forbid)
        {
            if (mPlayer != null)
                mPlayer.OnMsg_Notify_Forbid(pos, forbid);
        }

        public override void OnMsg_Dispel_Forbid(int forbid)
        {
            if (mPlayer != null)
                mPlayer.OnMsg_Dispel_Forbid(forbid);
        }

        public override void OnMsg_Notify_TimeForbid(Vector3 pos, int forbid, int dur)
        {
            if (mPlayer != null)
                mPlayer.OnMsg_Notify_TimeForbid(pos, forbid, dur);
        }
    }
}
