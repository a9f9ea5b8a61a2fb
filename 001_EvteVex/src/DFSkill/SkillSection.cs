/*
 * Holds the configuration of skill sections and skill templates as plain fields filled through
 * setters, plus queries that ask Lua for live values. SkillTempl owns an array of SkillSection
 * sized by NewSectionByNum. SetSectionArr stamps each stored section with the template's skill_id
 * and its index, which the section's Lua queries then send. GetRange, GetParameter, GetParameter2,
 * GetMaxCount and CanExec therefore depend on SetSkillId being called before the sections are
 * stored.
 */
using UnityEngine;
using EvteVex;

namespace DFSkill
{
	public class SkillSection
	{
		/// <summary>
		/// Shared by every section; each Lua query overwrites both slots just before its call, so
		/// no query depends on earlier contents.
		/// </summary>
		public static LuaNumArg[] mArgs = new LuaNumArg[2];
		public string motion = string.Empty;
		public string motion_on_mount = string.Empty;
		public string motion_on_transform = string.Empty;
		public int act_lock_time;
		public int attack_time;
		/// <summary>
		/// target_type and time_type start at -1 and moveParam at 10 until a setter replaces them.
		/// </summary>
		public sbyte target_type = -1;
		public sbyte move_type;
		public sbyte time_type = -1;
		public sbyte sub_type;
		public int moveParam = 10;
		public int range;
		public bool isMovable;
		public bool requireInput;
		public string icon = string.Empty;
		public string iconExt = string.Empty;
		public float flyParam;
		public int parameter;
        public int parameter2;
		public bool isMixable;
		public bool haveWarning = false;

        /// <summary>
        /// Identifies this section to Lua; set by SetSkillIdAndSecId, which
        /// SkillTempl.SetSectionArr calls.
        /// </summary>
        public int mSkillId;
        public sbyte mSectionId;

        /// <summary>
        /// Asks Lua for the range of this skill and section instead of returning the stored range
        /// field, which only SetRange writes.
        /// </summary>
        public int GetRange()
        {
            mArgs[0] = new LuaNumArg(mSkillId);
            mArgs[1] = new LuaNumArg(mSectionId);
            return (int)(Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("SkillManager.GetRange", true, mArgs));
        }

        /// <summary>
        /// Lua-backed counterpart of the parameter field, keyed by skill id and section id; the
        /// field itself is not read.
        /// </summary>
        public int GetParameter()
        {
            mArgs[0] = new LuaNumArg(mSkillId);
            mArgs[1] = new LuaNumArg(mSectionId);
            return (int)(Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("SkillManager.Parameter", true, mArgs));
        }

        /// <summary>
        /// Like GetParameter, but reads Parameter2 from Lua without consulting the parameter2
        /// field.
        /// </summary>
        public int GetParameter2()
        {
            mArgs[0] = new LuaNumArg(mSkillId);
            mArgs[1] = new LuaNumArg(mSectionId);
            return (int)(Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("SkillManager.Parameter2", true, mArgs));
        }

        /// <summary>
        /// No field backs this value; Lua alone supplies it.
        /// </summary>
        public int GetMaxCount()
        {
            mArgs[0] = new LuaNumArg(mSkillId);
            mArgs[1] = new LuaNumArg(mSectionId);
            return (int)(Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("SkillManager.MaxCount", true, mArgs));
        }

        public void SetSkillIdAndSecId( int skillId, sbyte secId )
        {
            mSkillId = skillId;
            mSectionId = secId;
        }

        public void SetSkillMotion(string strMotion)
        {
            motion = strMotion;
        }

        public void SetMotionOnMount(string motionOnMount)
        {
            motion_on_mount = motionOnMount;
        }

        public void SetMotionOnTransform(string motionOntran)
        {
            motion_on_transform = motionOntran;
        }

        public void SetSkillActLockTime(int actLockTime)
        {
            act_lock_time = actLockTime;
        }

        public void SetSkillAttackTiime(int attackTime)
        {
            attack_time = attackTime;
        }

        public void SetTarget(sbyte nTarget)
        {
            target_type = nTarget;
        }

        public void SetMoveType(sbyte moveType)
        {
            move_type = moveType;
        }

        public void SetTimeType(sbyte timeType)
        {
            time_type = timeType;
        }

        public void SetSubType(sbyte subType)
        {
            sub_type = subType;
        }

        public void SetMoveParam(int nParam)
        {
            moveParam = nParam;
        }

        public void SetRange(int nRange)
        {
            range = nRange;
        }

        public void IsMoveAble(bool bMoveAble)
        {
            isMovable = bMoveAble;
        }

        public void IsRequireInput(bool reqInput)
        {
            requireInput = reqInput;
        }

        public void SetIcon(string strIcon)
        {
            icon = strIcon;
        }

        public void SetIconExt(string strIconExt)
        {
            iconExt = strIconExt;
        }


        public void SetFlyParam(float fFlyParam)
        {
            flyParam = fFlyParam;
        }

        public void SetParameter(int param)
        {
            parameter = param;
        }

        public void SetParameter2(int param)
        {
            parameter2 = param;
        }

        public void SetHaveWarning(bool war)
        {
            haveWarning = war;
        }

        /// <summary>
        /// True only when Lua's result, cast to int, is exactly 1; 0, 2 or any other value gives
        /// false.
        /// </summary>
        public bool CanExec()
        {
            mArgs[0] = new LuaNumArg(mSkillId);
            mArgs[1] = new LuaNumArg(mSectionId);
            if ((int)(Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("SkillManager.SkillCanExec", true, mArgs)) == 1)
            {
                return true;
            }
            return false;
        }

        public void SetIsMixable(bool mixable)
        {
            isMixable = mixable;
        }
	}

    /// <summary>
    /// Per-skill static data; SkillManager reads cool_time and skillGroupCoolDownId from it when
    /// computing cooldowns.
    /// </summary>
    public class SkillTempl
    {
        public SkillSection[] sections;
        public int skill_id;										//技能ID
        public string skill_name;											//技能名称
        public sbyte skill_type;											//主动被动
        public int cool_time;										//CD时间
        public uint occupationMask;									//技能适用职业
        public int skillFightType;									//生活技能类型
        public byte maxLevel;										//技能最大等级数
        public int skillGroupCoolDownId;								//技能冷却组ID
        public int waitInputTime;										//预输的的时间
        public string desc;												//技能的描述
        public int learn_required_level;								//学习的等级需求
        public int learn_consumption_coppers;							//学习的金钱需求
        public int skill_time_type;									//技能的时间类型（时间计算长度、阻塞性质）
        public string icon_1;                      //技能的图标
        public int forbidStateUsable;									//禁止施放标记
        public byte sectionNum;
        /// <summary>
        /// Fixed at six entries; SetTalent with an index outside 0 to 5 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int[] talent = new int[6];
		public byte useInState;

        /// <summary>
        /// skill_type starts at -1, and cool_time and the group id at 0; GetAllSkillByGroupId
        /// matches a group id of 0 like any other.
        /// </summary>
        public SkillTempl()
        {
            skill_type = -1;
            cool_time = 0;
            skillGroupCoolDownId = 0;
        }


        /// <summary>
        /// Returns null when no array has been allocated or the index falls outside it, so callers
        /// get null rather than an exception.
        /// </summary>
        public SkillSection GetSection(int sectionIdx)
        {
            if (sections == null)
            {
                return null;
            }

            if (sectionIdx < 0 || sectionIdx >= sections.Length)
            {
                return null;
            }

            return sections[sectionIdx];
        }

        /// <summary>
        /// Replaces any existing array with num empty slots and must precede SetSectionArr; it does
        /// not update sectionNum.
        /// </summary>
        public void NewSectionByNum(byte num)
        {
            sections = new SkillSection[num];
        }

        /// <summary>
        /// Queries Lua with (null, skill_id) and truncates the first returned value, cast as
        /// double, to int; the cool_time field, which SkillManager uses, is left untouched.
        /// </summary>
        public int GetCoolTime()
        {
            object[] arrParam = new object[2];
            arrParam[0] = null;
            arrParam[1] = skill_id;
            double cdTime = (double)EvteVex.Bean<EvteVex.LuaScriptMgr>.Instance.CallLuaFunction("SkillManager.GetCoolTime", arrParam)[0];
            return (int)cdTime;
        }

        /// <summary>
        /// Stores the section and tags it with this template's skill_id and the index as an sbyte,
        /// so SetSkillId must come first for the section's Lua queries to carry the right id.
        /// </summary>
        public void SetSectionArr(int index, SkillSection section)
        {
            sections[index] = section;
            sections[index].SetSkillIdAndSecId(skill_id, (sbyte)index); 
        }

		public void SetSkillId (int skillId)
		{
			skill_id = skillId;
		}

        public void SetSkillName (string skillName)
        {
            skill_name = skillName;
        }

        public void SetSkillTyep (sbyte nType)
        {
            skill_type = nType;
        }

        public void SetCoolTime (int cooltime)
        {
            cool_time = cooltime;
        }

        public void SetOccupationMask (uint occMask)
        {
            occupationMask = occMask;
        }

        public void SetSkillFightType (int type)
        {
            skillFightType = type;
        }

        public void SetMaxLevel (byte byMaxLevel)
        {
            maxLevel = byMaxLevel;
        }

        public void SetCoolDownGroupId (int groupID)
        {
            skillGroupCoolDownId = groupID;
        }

        public void SetWaitInputTime (int nWaitInputTime)
        {
            waitInputTime = nWaitInputTime;
        }

        public void SetDesc (string strDesc)
        {
            desc = strDesc;
        }

        public void SetLearnRequireLevel(int learnReqLv)
        {
            learn_required_level = learnReqLv;
        }

        public void SetLearnConsumptionCoppers(int learnReqCsptCp)
        {
            learn_consumption_coppers = learnReqCsptCp;
        }

        public void SetSkillTimeType(int timeType)
        {
            skill_time_type = timeType;
        }

		public void SetIcon1(string strIcon)
		{
			icon_1 = strIcon;
		}

		public void SetforbidStateUsable(int forbidUseable)
		{
			forbidStateUsable = forbidUseable;
		}

        /// <summary>
        /// Kept separately from sections.Length; nothing here ties the two together.
        /// </summary>
        public void SetSectionNum(byte num)
        {
            sectionNum = num;
        }

		public void SetUseInState(byte state)
		{
			useInState = state;
		}

        public void SetTalent(int idx, int v)
        {
            talent[idx] = v;
        }
    }
}
