/*
 * Handles game-server messages about skills: the host player's skill list and its learned, style
 * and temporary skills, plus attacks, skill casts, interruptions and damage results for any player
 * or NPC. Casting messages are turned into a target id list and routed through OnCmdObjSkill or
 * the Vector3 overload of OnCmdObjCastPosSkill. These pick the receiver by id: the host player
 * when its CID matches, otherwise an ElsePlayer, or an NPC for NPC ids, with other ids ignored.
 * Continuing casts stop the receiver's current skill before the new cast starts. When the host
 * player acts while Game.Instance.Helper is working, the helper is told the attack or skill went
 * through. A handler returns 0 only when its message has the wrong type.
 */
using EvteVex;
using System;
using System.Collections.Generic;
using proto;
using S2CPROTO = proto.S2CPROTO;
using UnityEngine;

namespace GNET
{
    class GSCmdSkill
    {
        /**
         * 激活技能数据更新
         */
        public static int OnCmdSkillData(object gsMsg)
        {
            S2CPROTO.SelfSkillData S2CMsg = gsMsg as S2CPROTO.SelfSkillData;
            if (S2CMsg == null) return 0;

            // Records sit back to back in S2CMsg.data. Each FromBytes returns the bytes it
            // consumed, so offset moves on to the next record; for example, if the first record
            // uses 12 bytes, the second is read from offset 12.
            int offset = 0;

            // All count records are decoded even when no host player exists; a count of 0 yields
            // an empty array.
            S2C._skill[] skillInfo = new S2C._skill[S2CMsg.count];

            for (int i = 0; i < S2CMsg.count; i++)
            {
                skillInfo[i] = new S2C._skill(); 
                offset += skillInfo[i].FromBytes(S2CMsg.data, offset);
            }

            // 主角的读出这些技能。
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                // Only the host player's SkillMan receives the list, since this message carries no
                // player id.
                hostPlayer.SkillMan.OnMsg_Skill_Data(skillInfo);
            }
            return 1;
        }
        /**
         * 激活风格技能数据更新
         */
        public static int OnCmdExtraSkill(object gsMsg)
        {
            S2CPROTO.SelfExtraSkill S2CMsg = gsMsg as S2CPROTO.SelfExtraSkill;
            if (S2CMsg == null) return 0;
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                // A level of 0 removes the skill. Any other level learns it, passing true as the
                // third argument, where OnCmdLearnSkill passes false.
                if (S2CMsg.skillLevel == 0)  // 技能删除
                {
                    hostPlayer.SkillMan.RemoveSkill(S2CMsg.skillid);
                }
                else  // 技能激活
                {
                    hostPlayer.SkillMan.LearnSkill(S2CMsg.skillid, (byte)S2CMsg.skillLevel, true);
                }
            }
            return 1;
        }
        /**
        * 对象物理攻击
        */
        public static int OnCmdObjNormAttack(object gsMsg)
        {
            S2CPROTO.ObjRunNormalAttack S2CMsg = gsMsg as S2CPROTO.ObjRunNormalAttack;
            if (S2CMsg == null) return 0;


            // The single target is wrapped in a list so the attack uses the same list-based
            // receiver methods as skill casts.
            List<UInt64> ilist = new List<ulong>();
            ilist.Add((ulong)S2CMsg.targetid);

            // The trace log is written only while the game state is LOGIN.
            if (GAME_STATE.LOGIN == Game.Instance.GameState) LogMan.Logout(LogMan.Tag.Log, "OnCmdObjNormAttack : {0} {1} {2}", (UInt64)S2CMsg.id, S2CMsg.targetid, S2CMsg.attackStamp);
            if (Global.ISPLAYERID((ulong)S2CMsg.id))
            {
                HostPlayer player = Game.Instance.GetHostPlayer();
                // A player id that is not the host's CID falls through to the ElsePlayer lookup,
                // and an unknown else-player is skipped.
                if (player != null && (long)player.CID == S2CMsg.id)
                {
                    player.OnMsg_Object_Normal_Attack(ilist, S2CMsg.index, (byte)S2CMsg.attackStamp);

                    //玩家正在挂机时，技能释放成功响应
                    if (Game.Instance.Helper!=null && Game.Instance.Helper.IsWorking)
                    {
                        // A normal attack reports -1 to the helper, where skill casts report their
                        // skill id.
                        Game.Instance.Helper.ResponseAttackAndSkill(-1);
                    }
                }
                else
                {
                    ElsePlayer elsePlayer = Game.Instance.PlayerMan.GetElsePlayer((ulong)S2CMsg.id);
                    if (elsePlayer != null)
                    {
                        elsePlayer.OnMsg_Object_Normal_Attack(ilist, S2CMsg.index, (byte)S2CMsg.attackStamp);
                    }
                }
            }
            else if (Global.ISNPCID((ulong)S2CMsg.id))
            {
                // NPC ids are looked up in NPCMan; ids that are neither player nor NPC ids are
                // ignored.
                NPC npc = Game.Instance.NPCMan.GetNPC((ulong)S2CMsg.id);
                if (npc != null)
                {
                    npc.OnMsg_Object_Normal_Attack(ilist, S2CMsg.index, (byte)S2CMsg.attackStamp);
                }
            }
            return 1;
        }
        /**
        * 对象对其他对象释放技能
        */
        public static int OnCmdObjCastSkill(object gsMsg)
        {
            S2CPROTO.ObjRunSkill S2CMsg = gsMsg as S2CPROTO.ObjRunSkill;
            if (S2CMsg == null) return 0;

            List<UInt64> ilist = new List<ulong>();
            // Each target id is cast to ulong in message order.
            for (int i = 0; i < S2CMsg.targetid.Count; i++)
            {
                ilist.Add((ulong)S2CMsg.targetid[i]);
            }

            // With no targets, a single 0 id is added, so the receiver always gets a list of at
            // least one element.
            if (S2CMsg.targetid.Count == 0) ilist.Add((UInt64)0);
            return OnCmdObjSkill((ulong)S2CMsg.id, ilist, S2CMsg.skillid, S2CMsg.skillIndex, (byte)S2CMsg.attackStamp, false);
        }
        /**
        * 对象对其他对象释放持续性技能
        */
        public static int OnCmdObjContinueSkill(object gsMsg)
        {
            S2CPROTO.ObjContinueRunSkill S2CMsg = gsMsg as S2CPROTO.ObjContinueRunSkill;
            if (S2CMsg == null) return 0;

            List<UInt64> ilist = new List<ulong>();
            for (int i = 0; i < S2CMsg.targetid.Count; i++)
            {
                ilist.Add((ulong)S2CMsg.targetid[i]);
            }

            if (S2CMsg.targetid.Count == 0) ilist.Add((UInt64)0);
            // Identical to OnCmdObjCastSkill, except that true is passed, which makes
            // OnCmdObjSkill stop the current skill first.
            return OnCmdObjSkill((ulong)S2CMsg.id, ilist, S2CMsg.skillid, S2CMsg.skillIndex, (byte)S2CMsg.attackStamp, true);
        }
        /**
        * 对象对其他对象释放技能（统一）
        */
        public static int OnCmdObjSkill(ulong id, List<UInt64> idTargets, int idSkill, int sectIdx, byte attackStamp, bool isContinue)
        {
            // Shared by OnCmdObjCastSkill and OnCmdObjContinueSkill. idTargets always has at least
            // one element, because both callers add 0 when the message lists no targets.
            if (Global.ISPLAYERID(id))
            {
                HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
                if (hostPlayer != null && hostPlayer.CID == id)
                {
                    // Ends the receiver's running skill before the new cast is started.
                    if (isContinue) hostPlayer.OnMsg_Skill_Stop(false);
                    // sectIdx carries the message's skillIndex, and attackStamp is the message
                    // stamp cast to a byte.
                    hostPlayer.OnMsg_Object_Cast_Skill(idTargets, idSkill, sectIdx, attackStamp);
                    //玩家正在挂机时，技能释放成功响应
                    if (Game.Instance.Helper != null && Game.Instance.Helper.IsWorking)//挂机助手start 打怪是否打完
                    {
                        Game.Instance.Helper.ResponseAttackAndSkill(idSkill);
                    }
                }
                else
                {
                    ElsePlayer elsePlayer = Game.Instance.PlayerMan.GetElsePlayer(id);
                    if (elsePlayer != null)
                    {
                        if (isContinue) elsePlayer.OnMsg_Skill_Stop(false);
                        elsePlayer.OnMsg_Object_Cast_Skill(idTargets, idSkill, sectIdx, attackStamp);
                    }
                }
            }
            else if (Global.ISNPCID(id))
            {
                NPC npc = Game.Instance.NPCMan.GetNPC(id);
                if (npc != null)
                {
                    if (isContinue) npc.OnMsg_Skill_Stop(false);
                    npc.OnMsg_Object_Cast_Skill(idTargets, idSkill, sectIdx, attackStamp);
                }
            }
            return 1;
        }
        /**
         * 技能效果
         */
        public static int OnCmdObjCastPosSkill(object gsMsg)
        {
            S2CPROTO.ObjRunPosSkill S2CMsg = gsMsg as S2CPROTO.ObjRunPosSkill;
            if (S2CMsg == null) return 0;

            // The message position components are copied into a Unity Vector3 for the receiver.
            Vector3 stPos = new Vector3(S2CMsg.pos.x, S2CMsg.pos.y, S2CMsg.pos.z);

            List<UInt64> ilist = new List<ulong>();
            for (int i = 0; i < S2CMsg.targetid.Count; i++)
            {
                ilist.Add((ulong)S2CMsg.targetid[i]);
            }

            if (S2CMsg.targetid.Count == 0) ilist.Add((UInt64)0);
            // Calls the positional overload of OnCmdObjCastPosSkill; the message handler and the
            // routing method share the name and differ only in parameters.
            return OnCmdObjCastPosSkill((ulong)S2CMsg.id, ilist, S2CMsg.skillid, S2CMsg.skillIndex, (byte)S2CMsg.attackStamp, stPos, false);
        }
        /// <summary>
        /// The continuing form of the positional cast: it decodes the same way, but passes
        /// isContinue as true.
        /// </summary>
        public static int OnCmdObjContinuePosSkill(object gsMsg)
        {
            S2CPROTO.ObjContinueRunPosSkill S2CMsg = gsMsg as S2CPROTO.ObjContinueRunPosSkill;
            if (S2CMsg == null) return 0;

            Vector3 stPos = new Vector3(S2CMsg.pos.x, S2CMsg.pos.y, S2CMsg.pos.z);

            List<UInt64> ilist = new List<ulong>();
            for (int i = 0; i < S2CMsg.targetid.Count; i++)
            {
                ilist.Add((ulong)S2CMsg.targetid[i]);
            }

            if (S2CMsg.targetid.Count == 0) ilist.Add((UInt64)0);
            return OnCmdObjCastPosSkill((ulong)S2CMsg.id, ilist, S2CMsg.skillid, S2CMsg.skillIndex, (byte)S2CMsg.attackStamp, stPos, true);
        }
        /// <summary>
        /// Mirrors OnCmdObjSkill step for step, adding the cast position and calling
        /// OnMsg_Object_CastPosSkill instead.
        /// </summary>
        public static int OnCmdObjCastPosSkill(ulong id, List<UInt64> idTargets, int idSkill, int sectionIdx, byte attackStamp, Vector3 pos, bool isContinue)
        {
            if (Global.ISPLAYERID(id))
            {
                HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
                if (hostPlayer != null && hostPlayer.CID == id)
                {
                    if (isContinue) hostPlayer.OnMsg_Skill_Stop(false);
                    hostPlayer.OnMsg_Object_CastPosSkill(idTargets, idSkill, sectionIdx, attackStamp, pos);
                    //玩家正在挂机时，技能释放成功响应
                    if (Game.Instance.Helper != null && Game.Instance.Helper.IsWorking)//挂机助手start 打怪是否打完
                    {
                        Game.Instance.Helper.ResponseAttackAndSkill(idSkill);
                    }
                }
                else
                {
                    ElsePlayer elsePlayer = Game.Instance.PlayerMan.GetElsePlayer(id);
                    if (elsePlayer != null)
                    {
                        if (isContinue) elsePlayer.OnMsg_Skill_Stop(false);
                        elsePlayer.OnMsg_Object_CastPosSkill(idTargets, idSkill, sectionIdx, attackStamp, pos);
                    }
                }
            }
            else if (Global.ISNPCID(id))
            {
                NPC npc = Game.Instance.NPCMan.GetNPC(id);
                if (npc != null)
                {
                    if (isContinue) npc.OnMsg_Skill_Stop(false);
                    npc.OnMsg_Object_CastPosSkill(idTargets, idSkill, sectionIdx, attackStamp, pos);
                }
            }
            return 1;
        }
        /**
         * 技能效果定点作用到对象
         */
        public static int OnCmdBeSkilled(object gsMsg)
        {
            S2CPROTO.ObjBeSkilled S2CMsg = gsMsg as S2CPROTO.ObjBeSkilled;
            if (S2CMsg == null) return 0;

            //判断释放技能的人如果是玩家自己，则是自己的造成的一次
            if (Global.ISPLAYERID((ulong)S2CMsg.attacker))
            {
                // Damage is routed by the attacker. It goes to the attacker's active character
                // together with the attack stamp, and the target id is only passed along.
                Player playerOwner = Game.Instance.PlayerMan.GetPlayer((ulong)S2CMsg.attacker);
                if (playerOwner != null)
                {
                    // ActiveCharacter may be null, so both the player and NPC branches keep a
                    // fallback display.
                    Character character = playerOwner.ActiveCharacter;
                    if (character != null)
                    {
                        character.AddOneAttackDamageData((ulong)S2CMsg.attacker, (ulong)S2CMsg.target, (byte)S2CMsg.attackStamp, (UInt32)S2CMsg.mask, S2CMsg.param, S2CMsg.reboundDamage, S2CMsg.absorbDamage);
                    }
                    else
                    {
                        // Without an active character, the damage is shown at once through
                        // GFXEffectManager, and the attack stamp is not used.
                        Bean<GFXEffectManager>.Instance.SkillEffectShowDamageInfo((ulong)S2CMsg.attacker, (ulong)S2CMsg.target, (UInt32)S2CMsg.mask, S2CMsg.param, S2CMsg.reboundDamage, S2CMsg.absorbDamage);
                    }
                }
            }
            else if (Global.ISNPCID((ulong)S2CMsg.attacker))
            {
                // The NPC branch repeats the player branch. An attacker that is not found, or that
                // is neither a player nor an NPC id, produces no damage display.
                NPC playerOwner = Game.Instance.NPCMan.GetNPC((ulong)S2CMsg.attacker);
                if (playerOwner != null)
                {
                    Character character = playerOwner.ActiveCharacter;
                    if (character != null)
                    {
                        character.AddOneAttackDamageData((ulong)S2CMsg.attacker, (ulong)S2CMsg.target, (byte)S2CMsg.attackStamp, (UInt32)S2CMsg.mask, S2CMsg.param, S2CMsg.reboundDamage, S2CMsg.absorbDamage);
                    }
                    else
                    {
                        Bean<GFXEffectManager>.Instance.SkillEffectShowDamageInfo((ulong)S2CMsg.attacker, (ulong)S2CMsg.target, (UInt32)S2CMsg.mask, S2CMsg.param, S2CMsg.reboundDamage, S2CMsg.absorbDamage);
                    }
                }
            }

            return 1;
        }
        /**
         * 习得技能
         */
        public static int OnCmdLearnSkill(object gsMsg)
        {
            S2CPROTO.SelfLearnSkill S2CMsg = gsMsg as S2CPROTO.SelfLearnSkill;
            if (S2CMsg == null) return 0;
			
			// Lua is told of the unlock before SkillMan learns the skill, and neither happens
			// without a host player. The false third argument differs from the true used for style
			// and temporary skills.
			if (Game.Instance.GetHostPlayer() != null)
			{
                // 通知脚本解锁技能
                Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.LearnUnLockSkill_CS", S2CMsg.skillid);
				Game.Instance.GetHostPlayer().SkillMan.LearnSkill(S2CMsg.skillid, (byte)S2CMsg.skillLevel, false);
			}

            return 1;
        }
        /**
        * 技能被打断
        */
        public static int OnCmdSkillInterrupt(object gsMsg)
        {
            S2CPROTO.ObjectSkillInterrupt S2CMsg = gsMsg as S2CPROTO.ObjectSkillInterrupt;
            if (S2CMsg == null) return 0;

            if (Global.ISPLAYERID((ulong)S2CMsg.id))
            {
                HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
                // For the host player, an interruption also clears PrepSkillID, the same reset
                // that OnCmdSkillStop performs.
                if (hostPlayer != null && (long)hostPlayer.CID == S2CMsg.id)
                {
                    // Interruptions pass true to OnMsg_Skill_Stop, where OnCmdSkillStop and
                    // continuing casts pass false.
                    hostPlayer.OnMsg_Skill_Stop(true);
                    hostPlayer.PrepSkillID = 0;
                }
                else
                {
                    ElsePlayer elsePlayer = Game.Instance.PlayerMan.GetElsePlayer((ulong)S2CMsg.id);
                    if (elsePlayer != null)
                    {
                        elsePlayer.OnMsg_Skill_Stop(true);
                    }
                }
            }
            else if (Global.ISNPCID((ulong)S2CMsg.id))
            {
                NPC npc = Game.Instance.NPCMan.GetNPC((ulong)S2CMsg.id);
                if (npc != null)
                {
                    npc.OnMsg_Skill_Stop(true);
                }
            }
            return 1;
        }
        /**
        * 主角停止技能释放
        */
        public static int OnCmdSkillStop(object gsMsg)
        {

            // The message body is not read; the stop always applies to the host player.
            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                hostPlayer.OnMsg_Skill_Stop(false);
                hostPlayer.PrepSkillID = 0;
            }
            return 1;
        }
        /**
		* 临时技能
		*/
		public static int OnCmdNotifyTempSkillInfo(object gsMsg)
		{
			S2CPROTO.NotifyTempSkillInfo S2CMsg = gsMsg as S2CPROTO.NotifyTempSkillInfo;
            if (S2CMsg == null) return 0;
			
			HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            if (hostPlayer != null)
			{
				// There are three cases. A skill id of 0 clears whatever temporary skill Lua
				// reports as current, a level of 0 removes the named skill, and anything else
				// learns the skill and sends its end time and maximum count to Lua.
				if(S2CMsg.skillid == 0)
				{
					// 删除当前临时技能。
					int tempSkillId = (int)Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("SkillManager.GetCurTempSkillId");
					if( tempSkillId != 0 )
					{
						hostPlayer.SkillMan.RemoveSkill(tempSkillId);
					}
				}
				else if( S2CMsg.skillLevel == 0 )
				{
					hostPlayer.SkillMan.RemoveSkill(S2CMsg.skillid);
				}
				else  // 技能激活
				{
					// Temporary skills are learned with true as the third argument, as style
					// skills are.
					hostPlayer.SkillMan.LearnSkill(S2CMsg.skillid, (byte)S2CMsg.skillLevel, true);
					
					// 更新临时技能有效期信息。
					hostPlayer.SkillMan.UpdateTempSkillInfo2Lua(S2CMsg.skillid, S2CMsg.skillLevel, S2CMsg.endTime, S2CMsg.maxCount);
				}
			}
            return 1;
		}
        /**
		* 注册命令处理函数 
		*/
        public static void RegisterCmdHandler()
        {
			// Binds each skill command number to its handler. The normal and continuing forms of
			// skill casts and positional casts each get their own number.
			ProtocolHandle.RegisterGSHandler(50, new GSCmdHandle(OnCmdSkillData));
            ProtocolHandle.RegisterGSHandler(59, new GSCmdHandle(OnCmdExtraSkill));
            ProtocolHandle.RegisterGSHandler(51, new GSCmdHandle(OnCmdObjCastSkill));
            ProtocolHandle.RegisterGSHandler(53, new GSCmdHandle(OnCmdObjContinueSkill));
            ProtocolHandle.RegisterGSHandler(54, new GSCmdHandle(OnCmdBeSkilled));
            ProtocolHandle.RegisterGSHandler(52, new GSCmdHandle(OnCmdObjNormAttack));
            ProtocolHandle.RegisterGSHandler(60, new GSCmdHandle(OnCmdObjCastPosSkill));
            ProtocolHandle.RegisterGSHandler(61, new GSCmdHandle(OnCmdObjContinuePosSkill));
            ProtocolHandle.RegisterGSHandler(58, new GSCmdHandle(OnCmdLearnSkill));
            ProtocolHandle.RegisterGSHandler(56, new GSCmdHandle(OnCmdSkillInterrupt));
            ProtocolHandle.RegisterGSHandler(55, new GSCmdHandle(OnCmdSkillStop));
			
			// 临时技能
			ProtocolHandle.RegisterGSHandler(65, new GSCmdHandle(OnCmdNotifyTempSkillInfo));
        }
    }
}
