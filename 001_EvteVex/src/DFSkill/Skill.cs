/*
 * Holds the client-side state of one multi-section skill: its first section, the running section,
 * the next section the player may trigger, the timers around them, and a bitmask of phases
 * (cooldown, gfx, waiting for the next section). StartSection advances the chain and opens an
 * input window, ResetSection returns to the first section, and StartCooling sets the cooldown
 * phase. Update, run once per frame, counts down the cooldown through SkillManager, then the gfx
 * timer, then the input window, and calls ResetSection when the window runs out. Section index and
 * level changes are pushed to Lua through the SkillClient base, and the section operations send
 * cooldown data from SkillManager to Lua functions.
 */
using System;
using EvteVex;
using UnityEngine;
namespace DFSkill
{
    //功能：技能的信息实体，记录包括技能冷却时间、自动取消CD时间等等信息
    public class Skill : SkillClient
    {
        /// <summary>
        /// Supplies and advances this skill's cooldown numbers (GetSkillCoolData,
        /// UpdateSkillCoolData), keyed by the skill id.
        /// </summary>
        private SkillManager mSMan;
        /// <summary>
        /// Looked up by id in the constructor; most later members read it without a null check.
        /// </summary>
        private SkillTempl mSkillTmpl;
        private int m_idSkill;
        private byte mLevel;
        private bool mIsExtra = false;
        private bool mIsTempSkill = false;
        // 用来标注单段技能的当前流程；0表示从没使用过或刚结束；1表示使用首流程；2表示使用末流程
        private byte mTimes;
        //技能的首流程
        private sbyte mFirstSectionIdx;
        private SkillSection mFirstSection;
        //技能的当前流程
        private sbyte mCurSectionIdx;
        private SkillSection mCurSection;
        //技能的末流程
        private sbyte mNextSectionIdx;
        private SkillSection mNextSection;
        //技能冷却时间
        private float mCoolTime;
        //当前动作时间
        private float mCurSectExcuteTime;
        //下一流程时间
        private float mNextSectExcuteTime;
        //可用的时间
        private float mForeSightTime;
        //输入窗口时间
        private float mWaitingInputCnt;
        /// <summary>
        /// mWaitingInputTime is the full input window and mWaitingInputCnt is what remains of it;
        /// Update counts the remainder down while WAITNEXTSECTION is set.
        /// </summary>
        private float mWaitingInputTime;
        //重绘新cd时间和遮罩持续时间
        private float mGfxCnt;
        private float mGfxTime;
        //技能用法
        private SKILL_LOCATION skill_location;

        public bool IsExtra
        {
            set { mIsExtra = value; }
            get { return mIsExtra; }
        }

        public sbyte FirstSectIdx
        {
            get
            {
                return mFirstSectionIdx;
            }
        }

        /// <summary>
        /// The setter sends to Lua only when the value changes, so assigning the current index
        /// sends nothing.
        /// </summary>
        public sbyte CurSectIdx
        {
            get
            {
                return mCurSectionIdx;
            }
            set
            {
                if (mCurSectionIdx != value)
                {
                    mCurSectionIdx = value;
                    // Lua always receives the current and next index together, along with the
                    // level.
                    UpdateSkillData2Lua(m_idSkill, mLevel, mCurSectionIdx, mNextSectionIdx);
                }
            }
        }

        public sbyte NextSectIdx
        {
            get
            {
                return mNextSectionIdx;
            }
            set
            {
                if (mNextSectionIdx != value)
                {
                    mNextSectionIdx = value;
                    UpdateSkillData2Lua(m_idSkill, mLevel, mCurSectionIdx, mNextSectionIdx);
                }
            }
        }

        /// <summary>
        /// With bHostP false, nothing is sent to Lua and ResetSection does not run: the section
        /// references stay null and the indices stay 0, so the section getters return their
        /// fallbacks.
        /// </summary>
        public Skill(SkillManager sMan, int id, byte level, bool bHostP = true)
        {
            mSMan = sMan;
            // A missing template is reported through Global.Assert with the id in the message.
            mSkillTmpl = Singleton<Game>.Instance.SkillTemplMan.GetSkillTemplById(id);
            Global.Assert(mSkillTmpl != null, "SkillTmpl not found " + id);
            m_idSkill = id;
            mLevel = level;
            // Scaled by 0.001, in the same way as the lock and wait times below.
            mCoolTime = mSkillTmpl.cool_time * .001f;

            // A zero mask means no cooldown, no gfx and no waiting.
            mPhase = 0;
            mTimes = 0;

            mIsTempSkill = false;

            if (bHostP)
            {
                // Lua gets the initial record with both indices still 0; the setter changes inside
                // ResetSection (current to -1, next to the first section) then arrive as updates.
                InitSkillData2Lua(m_idSkill, mLevel, mCurSectionIdx, mNextSectionIdx);
                ResetSection();
            }
        }


        //检查下一流程执行条件
        private bool CheckNextSection()
        {
            // Succeeds only while the cached next section still executes and takes input.
            // Otherwise the next section is recomputed, but this call still returns false, so only
            // a later check can pass.
            bool bPre = mNextSection != null && mNextSection.CanExec() && mNextSection.requireInput;
            if (!bPre)
            {
                UpdateNextSection();
            }

            return bPre;
        }

        public void UpdateNextSection()
        {
            if (mSkillTmpl.sectionNum > 0)
            {
                // Scans forward from the section after the current one, wrapping by modulo. With 3
                // sections and current 1 it tries 2 and then 0; with current -1 it tries 0, 1, 2
                // and then 0 again. With current 2 it tries only 0.
                for (int i = mCurSectionIdx; i < mSkillTmpl.sectionNum; ++i)
                {
                    int j = i + 1;
                    sbyte nidx = (sbyte)(j % mSkillTmpl.sectionNum);
                    SkillSection sect = mSkillTmpl.GetSection(nidx);
                    if (sect != null && sect.CanExec() && sect.requireInput)
                    {
                        NextSectIdx = nidx;
                        mNextSection = sect;
                        break;
                    }
                }
                // If no section qualifies, NextSectIdx and mNextSection keep their previous
                // values, so this fires only when no next section was ever set.
                Global.Assert(mNextSection != null, "skill section is null");
            }
            else
            {
                // With no sections, the next section mirrors the current one.
                CurSectIdx = mCurSectionIdx;
                mNextSection = mCurSection;
            }
        }

        private void UpdateFirstSection()
        {
            // A cached first section is kept while it still executes and takes input; only then is
            // the rescan skipped.
            if (mFirstSection != null && mFirstSection.CanExec() && mFirstSection.requireInput)
            {
                return;
            }

            if (mSkillTmpl.sectionNum > 0)
            {
                sbyte nidx = 0;
                // Picks the lowest qualifying index (i is below sectionNum, so the modulo leaves
                // it unchanged); if none qualifies, the old values remain.
                for (int i = 0; i < mSkillTmpl.sectionNum; ++i)
                {
                    nidx = (sbyte)(i % mSkillTmpl.sectionNum);
                    SkillSection sect = mSkillTmpl.GetSection(nidx);
                    if (sect != null && sect.CanExec() && sect.requireInput)
                    {
                        mFirstSectionIdx = nidx;
                        mFirstSection = sect;
                        break;
                    }
                }
            }
        }

        public SkillTempl SkillTempl
        {
            get
            {
                return mSkillTmpl;
            }
        }

        public byte Level
        {
            get
            {
                return mLevel;
            }
            set
            {
                if (mLevel != value)
                {
                    mLevel = value;
                    UpdateSkillData2Lua(m_idSkill, mLevel, mCurSectionIdx, mNextSectionIdx);
                }
            }
        }

        public bool IsTempSkill
        {
            get
            {
                return mIsTempSkill;
            }
            set
            {
                mIsTempSkill = value;
            }
        }

        public byte Times
        {
            get
            {
                return mTimes;
            }
            set
            {
                mTimes = value;
            }
        }

        public int ID
        {
            get
            {
                return m_idSkill;
            }
        }

        public string Name
        {
            get
            {
                return mSkillTmpl.skill_name;
            }
        }

        public sbyte SkillType
        {
            get
            {
                return mSkillTmpl.skill_type;
            }
        }

        public bool IsActiveType
        {
            get
            {
                // True only for template skill_type 0 or 1.
                return mSkillTmpl.skill_type == 0 || mSkillTmpl.skill_type == 1;
            }
        }

        public string Desc
        {
            get
            {
                return mSkillTmpl.desc;
            }
        }

        public bool ForbidStateNoSkillUsable
        {
            get
            {
                // Bit 0 of forbidStateUsable; the next property reads bit 1, so a value of 3 sets
                // both.
                return (mSkillTmpl.forbidStateUsable & 1) != 0;
            }
        }

        public bool ForbidStateNoActionUsable
        {
            get
            {
                return (mSkillTmpl.forbidStateUsable & 2) != 0;
            }
        }

        /// <summary>
        /// Every CurSect* getter returns a fallback when no section is running, as after
        /// ResetSection: -1 for the target and time types, 0 for numbers, an empty string or false.
        /// A -1 target type falls outside every target range tested below.
        /// </summary>
        public sbyte CurSectTargetType
        {
            get
            {
                if (mCurSection == null)
                {
                    return -1;
                }

                return mCurSection.target_type;
            }
        }

        public sbyte CurSectMoveType
        {
            get
            {
                if (mCurSection == null)
                {
                    return 0;
                }

                return mCurSection.move_type;
            }
        }

        public sbyte CurSectTimeType
        {
            get
            {
                if (mCurSection == null)
                {
                    return -1;
                }

                return mCurSection.time_type;
            }
        }

        public sbyte CurSectSubType
        {
            get
            {
                if (mCurSection == null)
                {
                    return 0;
                }

                return mCurSection.sub_type;
            }
        }

        public int CurSectCastRange
        {
            get
            {
                if (mCurSection == null)
                {
                    return 0;
                }

                return mCurSection.GetRange();
            }
        }

        public string CurSectAction
        {
            get
            {
                if (mCurSection == null)
                {
                    return string.Empty;
                }

                return mCurSection.motion;
            }
        }

        public string CurSectActionOnMount
        {
            get
            {
                if (mCurSection == null)
                {
                    return string.Empty;
                }

                return mCurSection.motion_on_mount;
            }
        }

        public string CurSectActionWhenTransform
        {
            get
            {
                if (mCurSection == null)
                {
                    return string.Empty;
                }

                return mCurSection.motion_on_transform;
            }
        }

        public string CurSectSkillIcon
        {
            // When idle, this falls back to the first section's icon, so the skill shows its
            // opening icon after a reset.
            get
            {
                if (mCurSection == null)
                {
                    if (mFirstSection == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return mFirstSection.icon;
                    }
                }
                return mCurSection.icon;
            }
        }

        public string CurSectSkillIconExt
        {
            get
            {
                if (mCurSection == null)
                {
                    if (mFirstSection == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return mFirstSection.iconExt;
                    }
                }
                return mCurSection.iconExt;
            }
        }

        public float CurSectFlyParam
        {
            get
            {
                if (mCurSection == null)
                {
                    return 0.0f;
                }

                return mCurSection.flyParam;
            }
        }

        public float CurSectExecuteTime
        {
            get
            {
                // 0 after ResetSection; otherwise the current section's act_lock_time scaled by
                // 0.001.
                return mCurSectExcuteTime;
            }
        }

        public bool CurSectMovable
        {
            get
            {
                if (mCurSection == null)
                {
                    return false;
                }

                return mCurSection.isMovable;
            }
        }

        public int CurSectAttactTime
        {
            get
            {
                if (mCurSection == null)
                {
                    return 0;
                }

                return mCurSection.attack_time;
            }
        }

        public float CurSectParam
        {
            get
            {
                if (mCurSection == null)
                {
                    return 0.0f;
                }

                return mCurSection.parameter;
            }
        }

        public float CurSectParam2
        {
            get
            {
                if (mCurSection == null)
                {
                    return 0.0f;
                }

                return mCurSection.parameter2;
            }
        }

        /// <summary>
        /// The NextSect* getters mirror the CurSect* fallbacks but read mNextSection, which
        /// ResetSection points at the first section.
        /// </summary>
        public sbyte NextSectTargetType
        {
            get
            {
                if (mNextSection == null)
                {
                    return -1;
                }

                return mNextSection.target_type;
            }
        }

        public sbyte NextSectMoveType
        {
            get
            {
                if (mNextSection == null)
                {
                    return 0;
                }

                return mNextSection.move_type;
            }
        }

        public sbyte NextSectTimeType
        {
            get
            {
                if (mNextSection == null)
                {
                    return -1;
                }

                return mNextSection.time_type;
            }
        }

        public sbyte NextSectSubType
        {
            get
            {
                if (mNextSection == null)
                {
                    return 0;
                }

                return mNextSection.sub_type;
            }
        }

        public int NextSectCastRange
        {
            get
            {
                if (mNextSection == null)
                {
                    return 0;
                }

                return mNextSection.GetRange();
            }
        }

        public int NextSectMaxTargetCount
        {
            get
            {
                if (mNextSection == null)
                {
                    return 0;
                }

                // Delegates to the section's GetMaxCount.
                return mNextSection.GetMaxCount();
            }
        }

        public string NextSectAction
        {
            get
            {
                if (mNextSection == null)
                {
                    return string.Empty;
                }

                return mNextSection.motion;
            }
        }

        public string NextSectActionOnMount
        {
            get
            {
                if (mNextSection == null)
                {
                    return string.Empty;
                }

                return mNextSection.motion_on_mount;
            }
        }

        public string NextSectActionWhenTransform
        {
            get
            {
                if (mNextSection == null)
                {
                    return string.Empty;
                }

                return mNextSection.motion_on_transform;
            }
        }

        public string NextSectSkillIcon
        {
            get
            {
                if (mNextSection == null)
                {
                    return string.Empty;
                }

                return mNextSection.icon;
            }
        }

        public string NextSectSkillIconExt
        {
            get
            {
                if (mNextSection == null)
                {
                    return string.Empty;
                }

                return mNextSection.iconExt;
            }
        }

        public float NextSectFlyParam
        {
            get
            {
                if (mNextSection == null)
                {
                    return 0.0f;
                }

                return mNextSection.flyParam;
            }
        }

        public float NextSectExecuteTime
        {
            get
            {
                // Set by StartSection and ResetSection; ResetSection leaves the old value if there
                // is no first section.
                return mNextSectExcuteTime;
            }
        }

        public bool NextSectMovable
        {
            get
            {
                if (mNextSection == null)
                {
                    return false;
                }

                return mNextSection.isMovable;
            }
        }

        public float ForeSightTime
        {
            get
            {
                return mForeSightTime;
            }
        }

        public uint Phase
        {
            get { return mPhase; }
        }


        #region 向Lua层开放的接口

        /// <summary>
        /// Passes only when the requested index is the precomputed next index, that section still
        /// qualifies, and it is not a cooldown-blocked first section. With first 0, next 1 and
        /// COOLDOWN set this is true; with next 0 it is false.
        /// </summary>
        public bool ReadToCast(int sectIdx)
        {
            if (sectIdx != mNextSectionIdx)
            {
                return false;
            }

            if (!CheckNextSection())
            {
                return false;
            }

            return mNextSectionIdx != mFirstSectionIdx || (this.mPhase & (uint)PHASE.COOLDOWN) == 0;
        }

        public bool IsCDing()
        {
            return (this.mPhase & (uint)PHASE.COOLDOWN) != 0;
        }

        public bool IsWaitingNextSection()
        {
            return (this.mPhase & (uint)PHASE.WAITNEXTSECTION) != 0;
        }

        #endregion

        public void SetSkillLocation(SKILL_LOCATION location)
        {
            skill_location = location;
        }

        public SKILL_LOCATION GetSkillLocation()
        {
            return skill_location;
        }

        //是否是指向性技能
        public bool CurSectRequireTarget
        {
            get
            {
                if (mCurSection == null)
                {
                    return false;
                }
                return IsSkillRequireTarget(mCurSection.target_type);
            }
        }

        public bool NextSectRequireTarget
        {
            get
            {
                if (mNextSection == null)
                {
                    return false;
                }
                return IsSkillRequireTarget(mNextSection.target_type);
            }
        }

        /// <summary>
        /// Types 7 and 9 lie inside the 0–30 range, so a multi-target section also counts as
        /// requiring a target.
        /// </summary>
        public bool NextSectMultiTargets
        {
            get
            {
                if (mNextSection == null)
                {
                    return false;
                }
                return IsSkillMultiTargets(mNextSection.target_type);
            }
        }

        public bool CurSectHopeTarget
        {
            get
            {
                if (mCurSection == null)
                {
                    return false;
                }
                return IsSkillHopeTarget(mCurSection.target_type);
            }
        }

        public bool NextSectHopeTarget
        {
            get
            {
                if (mNextSection == null)
                {
                    return false;
                }
                return IsSkillHopeTarget(mNextSection.target_type);
            }
        }

        //是否需要选择目标
        public static bool IsSkillRequireTarget(sbyte targetType)
        {
            // 0到30是指向型
            return 0 <= targetType && targetType <= 30;
        }


        //是否是希望指向目标(客户端可以穿透选择)
        public static bool IsSkillHopeTarget(sbyte targetType)
        {
            // 60到90是希望指向型（PVP位移技能属于这个）
            return 60 <= targetType && targetType <= 90;
        }

        //是否必须对准地表
        public static bool IsSkillTargetUsePos(sbyte targetType)
        {
            // The position types 2, 4 and 6 fall in the required-target range, and 62 and 64 fall
            // in the hoped-target range.
            return targetType == 2 || targetType == 4 || targetType == 6 || targetType == 62 || targetType == 64;
        }

        public static bool IsSkillMultiTargets(sbyte targetType)
        {
            return targetType == 7 || targetType == 9;
        }

        public SkillSection GetSection(int sectionIdx)
        {
            // A null template yields null instead of throwing, so StartSection can stop early.
            if (mSkillTmpl == null)
            {
                return null;
            }

            return mSkillTmpl.GetSection(sectionIdx);
        }

        #region OPERATIONS
        public void StartSection(int sectionIdx)
        {
            // The index and its Lua update are applied before the section lookup, so a missing
            // section leaves the index changed while mCurSection is null.
            CurSectIdx = (sbyte)(sectionIdx);
            mCurSection = GetSection(sectionIdx);
            if (mCurSection == null)
            {
                return;
            }
            // The first section is refreshed before the next one, so the comparisons with
            // mFirstSectionIdx below use the current value.
            UpdateFirstSection();
            UpdateNextSection();
            mCurSectExcuteTime = mCurSection.act_lock_time * 0.001f;
            mNextSectExcuteTime = mNextSection.act_lock_time * 0.001f;
            // act_lock_time 800 gives 0.8 and a foresight of 0.7; 50 gives 0.05, which is floored
            // to 0.
            mForeSightTime = Math.Max(mNextSectExcuteTime - .1f, .0f);

            // An input-driven next section waits for the template's waitInputTime. Otherwise the
            // window is the next lock time plus 0.1 (0.8 becomes 0.9), so Update resets the chain
            // if it has not advanced in that time.
            if (mNextSection.requireInput)
            {
                mWaitingInputTime = mSkillTmpl.waitInputTime * 0.001f;
                mWaitingInputCnt = mWaitingInputTime;
            }
            else
            {
                mWaitingInputTime = mNextSectExcuteTime + .1f;
                mWaitingInputCnt = mWaitingInputTime;
            }

            // Waiting is set only while the chain continues; when the next section wraps back to
            // the first, the flag is cleared and Update will not reset the skill.
            SetSkillPhase(PHASE.WAITNEXTSECTION, mNextSectionIdx != mFirstSectionIdx);

            float shotTime;
            float costTime;
            if (!mSMan.GetSkillCoolData(m_idSkill, out shotTime, out costTime))
            {
                // Falls back to the skill's own cooldown when the manager has none.
                shotTime = mCoolTime;
            }

            // Set only when the next section is neither the first nor index 0.
            bool toHasCD = mNextSectionIdx != mFirstSectionIdx && mNextSectionIdx != 0;
            object[] args = { null, m_idSkill, mNextSectionIdx, mWaitingInputTime, toHasCD, shotTime, costTime };
            Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("SkillManager.StartSection", args);
        }

        public void ResetSection()
        {
            // -1 marks that no section is running; CurSectIdx sends it to Lua if it changed.
            CurSectIdx = -1;
            mCurSection = null;

            UpdateFirstSection();
            NextSectIdx = mFirstSectionIdx;
            mNextSection = mFirstSection;
            mCurSectExcuteTime = .0f;
            if (mNextSection != null)
            {
                mNextSectExcuteTime = mNextSection.act_lock_time * 0.001f;
            }
            // When no first section exists, this uses the next exec time left over from before.
            mForeSightTime = Math.Max(mNextSectExcuteTime - .1f, .0f);
            //时间置0
            mWaitingInputTime = .0f;
            mWaitingInputCnt = .0f;

            float shotTime;
            float costTime;
            if (!mSMan.GetSkillCoolData(m_idSkill, out shotTime, out costTime))
            {
                shotTime = mCoolTime;
            }

            // Reached from the constructor and from Update when the window expires; clearing the
            // flag stops the window countdown.
            SetSkillPhase(PHASE.WAITNEXTSECTION, false);

            object[] args = { null, m_idSkill, shotTime, costTime };
            Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("SkillManager.ResetSection", args);
        }

        public void StartCooling(float totalTime, float startCnt)
        {
            mCoolTime = totalTime;
            // From here Update advances the cooldown through the manager; startCnt goes only to
            // Lua.
            SetSkillPhase(PHASE.COOLDOWN, true);
            bool toHasCD = mNextSectionIdx != mFirstSectionIdx && mNextSectionIdx != 0;
            object[] args = { null, m_idSkill, totalTime, startCnt, toHasCD };
            Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("SkillManager.CDSection", args);
        }

        public void StartGfxing()
        {
            // Swaps the cooldown phase for gfx and reloads the gfx counter; because Update checks
            // gfx after cooldown, the counter already drops in the same frame.
            SetSkillPhase(PHASE.GFX, true);
            mGfxCnt = mGfxTime;
            SetSkillPhase(PHASE.COOLDOWN, false);
        }


        /// <summary>
        /// The PHASE masks are cached on first read, with 0 meaning not yet filled; mPhase can hold
        /// several flags at once.
        /// </summary>
        private uint _PHASE_COOLDOWN = 0;
        private uint _PHASE_GFX = 0;
        private uint _PHASE_WAITNEXTSECTION = 0;
        private uint mPhase = 0;

        private uint PHASE_COOLDOWN
        {
            get
            {
                if (_PHASE_COOLDOWN == 0)
                {
                    _PHASE_COOLDOWN = (uint)PHASE.COOLDOWN;
                }
                return _PHASE_COOLDOWN;
            }
        }

        private uint PHASE_GFX
        {
            get
            {
                if (_PHASE_GFX == 0)
                {
                    _PHASE_GFX = (uint)PHASE.GFX;
                }
                return _PHASE_GFX;
            }
        }

        private uint PHASE_WAITNEXTSECTION
        {
            get
            {
                if (_PHASE_WAITNEXTSECTION == 0)
                {
                    _PHASE_WAITNEXTSECTION = (uint)PHASE.WAITNEXTSECTION;
                }
                return _PHASE_WAITNEXTSECTION;
            }
        }

        /// <summary>
        /// The three phase checks are independent and run in order each frame, scaled by
        /// Time.deltaTime. An input window of 1.5 lasts about 90 frames at 60 fps.
        /// </summary>
        public void Update()
        {
            if ((mPhase & PHASE_COOLDOWN) != 0)
            {
                //一个循环最小单位
                if (mSMan.UpdateSkillCoolData(m_idSkill, Time.deltaTime))
                {
                    StartGfxing();
                }
            }

            if ((mPhase & PHASE_GFX) != 0)
            {
                mGfxCnt -= Time.deltaTime;
                if (mGfxCnt <= .0f)
                {
                    mGfxCnt = .0f;
                    SetSkillPhase(PHASE.GFX, false);
                }
            }

            if ((mPhase & PHASE_WAITNEXTSECTION) != 0)
            {
                mWaitingInputCnt -= Time.deltaTime;
                if (mWaitingInputCnt <= .0f)
                {
                    // Clamped to 0 before the reset.
                    mWaitingInputCnt = 0;
                    ResetSection();
                }
            }
        }

        public float GetAmount()
        {
            float rTime = .0f;
            float totalTime;

            //设置CD时间
            float costTime;
            if (!mSMan.GetSkillCoolData(m_idSkill, out totalTime, out costTime))
            {
                totalTime = mCoolTime;
            }

            // A total of 0 returns 0 to avoid dividing by zero; a costTime of 3 over a total of 10
            // gives 0.3.
            if (totalTime != 0)
            {
                rTime = costTime / totalTime;
            }

            return rTime;
        }

        public bool IsWaitingNextInput()
        {
            // True only part-way through a combo whose next section takes input.
            return mNextSectionIdx != mFirstSectionIdx && mNextSection != null && mNextSection.requireInput;
        }
        /// <summary>
        /// 保存技能辅助开关状态
        /// </summary>
        /// <param name="location"></param>
        public void SetSKILL_LOCATION_ASSIST(string location)
        {
            // The key is the skill id as text (1001 becomes "1001"), so each skill keeps one
            // stored value, overwritten on every call.
            PlayerPrefs.SetString(this.ID.ToString(), location);
        }
        #endregion

        /// 设置每个Phase的Setter.
        public void SetSkillPhase(PHASE phase, bool isSet)
        {
            // Only the given bits change; clearing GFX from COOLDOWN|GFX leaves COOLDOWN.
            if (isSet)
            {
                mPhase |= ((uint)phase);
            }
            else
            {
                mPhase &= (~((uint)phase));
            }
        }

        public static bool IsSectNeedMove(SKILL_MOVE_TYPE move_type)
        {
            // NONE and the three PRE_* types return false; every other move type returns true.
            if (move_type == SKILL_MOVE_TYPE.NONE)
            {
                return false;
            }
            else if ((move_type == SKILL_MOVE_TYPE.PRE_ASSAULT_TO_TARGET) || (move_type == SKILL_MOVE_TYPE.PRE_FOLLOW_TARGET) || (move_type == SKILL_MOVE_TYPE.PRE_JUMP))
            {
                return false;
            }

            return true;
        }
    }
}
