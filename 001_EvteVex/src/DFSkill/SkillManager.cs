/*
 * Keeps one player's skill instances and their cooldowns in step with server and Lua data. Learned
 * skills live in mSkills, and mSkillIDs gives their iteration order. The normal attack is held
 * apart: GetSkill can still return it, but group and cooldown scans leave it out. StartCooling and
 * StartGroupCooling store a per-skill record in mCoolDatas and push it into the Skill, and
 * CreateSkill reads that record back so a rebuilt skill resumes its countdown. Update must run
 * each frame to tick every learned skill, the normal attack and the group records' remaining
 * milliseconds.
 */
using UnityEngine;
using System.Collections.Generic;


namespace DFSkill
{
    /// <summary>
    /// Owns the skill collections; after Dispose, mSkills is null, so HasSkill reports false and
    /// AddSkill returns null.
    /// </summary>
    public class SkillManager
        : System.IDisposable
    {
        /// <summary>
        /// The host player is used only by Init for the profession config; OnMsg_Skill_Data reads
        /// the player through the game singleton instead.
        /// </summary>
        public SkillManager(EvteVex.HostPlayer hostPlayer)
        {
            mHostPlayer = hostPlayer;

            mSkills     = new Dictionary<int, Skill>();
            mSkillIDs   = new List<int>();
            mGroupIDs = new List<int>();
        }

        public void Dispose()
        {
            if (mSkills != null)
            {
                mSkills.Clear();
                mSkills = null;
            }

            if (mSkillIDs != null)
            {
                mSkillIDs.Clear();
                mSkillIDs = null;
            }
        }

        /// <summary>
        /// Builds the normal attack at level 1 from the profession's attack_skillid; call it after
        /// construction and before anything reads NormalAttackSkill. It returns true whenever the
        /// asserts pass.
        /// </summary>
        public bool Init()
        {
            EvteVex.PeopleUpgradePropertiesTable upgradeTable =
                mHostPlayer.ProfessionCfg;
            EvteVex.Global.Assert(upgradeTable != null);

            mNormalAttack =
                CreateSkill(upgradeTable.attack_skillid, 1);
            EvteVex.Global.Assert(mNormalAttack != null);

            return true;
        }

        public void ChangeNormalAttack(int skillId)
        {
            // If skillId is already learned, CreateSkill hands back that same instance, so the
            // normal attack then shares its state with the learned skill.
            mNormalAttack = CreateSkill(skillId, 1);
        }

        /// <summary>
        /// Returns the registered instance when idSkill is in mSkills; otherwise builds a new Skill
        /// that is not registered, leaving registration to AddSkill. A stored record in mCoolDatas
        /// is replayed into the fresh instance, e.g. totalTime 5 and startCnt 2 are passed to
        /// Skill.StartCooling.
        /// </summary>
        public Skill CreateSkill(int idSkill, byte level)
        {
            Skill curSkill = null;
            if (mSkills.TryGetValue(idSkill, out curSkill))
            {
                return curSkill;
            }

            curSkill = new Skill(this, idSkill, level, true);

            // 读取服务器存储的CD时间
            float totalTime = 0.0f;
            float startCnt = 0.0f;
            if (GetSkillCoolData(idSkill, out totalTime, out startCnt))
            {
                curSkill.StartCooling(totalTime, startCnt);
            }
            return curSkill;
        }

        public void Update()
        {
            // Walks mSkillIDs rather than the dictionary so ticking follows learning order; the
            // ContainsKey guard skips ids without a dictionary entry.
            for (int index = 0; index < mSkillIDs.Count; ++index)
            {
                if (mSkills.ContainsKey(mSkillIDs[index]))
                {
                    Skill skill = mSkills[mSkillIDs[index]];
                    if (skill != null)
                    {
                        skill.Update();
                    }
                }
            }

            // The normal attack is ticked separately because CreateSkill does not register it in
            // mSkills.
            if (mNormalAttack != null)
            {
                mNormalAttack.Update();
            }

            for (int index = 0; index < mGroupIDs.Count; ++index)
            {
                if (mGroupCoolDatas.ContainsKey(mGroupIDs[index]))
                {
                    SkillCoolData coolData = mGroupCoolDatas[mGroupIDs[index]];
                    // Group records hold milliseconds, so the value is turned into seconds,
                    // reduced by the frame time and stored back as milliseconds: 1500 with a 0.016
                    // s frame becomes 1484. It is clamped at 0, and since SkillCoolData is a class
                    // the change lands in the dictionary entry.
                    float currentTime = coolData.startCnt * 0.001f;
                    currentTime -= Time.deltaTime;
                    if (currentTime <= 0f)
                    {
                        currentTime = 0f;
                    }
                    coolData.startCnt = currentTime * 1000.0f;
                }
            }
        }

        /// <summary>
        /// Creates or fetches the skill, sets level and IsExtra even on an existing entry, and
        /// registers a new id once in both mSkills and mSkillIDs so the two stay in step.
        /// </summary>
        public Skill AddSkill(int idSkill, byte level, bool isExtra = false)
        {
            if (mSkills == null)
            {
                return null;
            }

            Skill curSkill = CreateSkill(idSkill, level);
            if (curSkill == null)
            {
                return null;
            }

            curSkill.Level = level;
            curSkill.IsExtra = isExtra;

            // 在必要的列表中登记技能
            if (!mSkills.ContainsKey(idSkill))
            {
                mSkills.Add(idSkill, curSkill);
                mSkillIDs.Add(idSkill);
            }
            return curSkill;
        }

        /// <summary>
        /// For a skill already known, including the normal attack through GetSkill, only the level
        /// changes and isExtra is ignored. A new skill is added, and if its cooldown group has a
        /// group record, the group's remaining time is copied into the skill's own record and the
        /// skill starts cooling.
        /// </summary>
        public void LearnSkill(int idSkill, byte level, bool isExtra = false)
        {
            Skill curSkill = GetSkill(idSkill);
            if (curSkill != null)
            {
                curSkill.Level = level;
                return;
            }

            curSkill = AddSkill(idSkill, level, isExtra);

            // 如果该技能属于需要计算组冷却的技能
            if (mGroupCoolDatas.ContainsKey(curSkill.SkillTempl.skillGroupCoolDownId))
            {
                // Group totals are milliseconds; a zero total falls back to the template's
                // cool_time, e.g. group total 0 and cool_time 8000 give 8 seconds.
                float cdTotalTime = mGroupCoolDatas[curSkill.SkillTempl.skillGroupCoolDownId].totalTime != 0
                                    ? mGroupCoolDatas[curSkill.SkillTempl.skillGroupCoolDownId].totalTime * 0.001f
                                    : curSkill.SkillTempl.cool_time * 0.001f;

                float cdStartCnt = mGroupCoolDatas[curSkill.SkillTempl.skillGroupCoolDownId].startCnt * 0.001f;
                // 需要更新技能数据
                if (!mCoolDatas.ContainsKey(idSkill))
                {
                    SkillCoolData cdData = new SkillCoolData();
                    cdData.startCnt = cdStartCnt;
                    cdData.totalTime = cdTotalTime;
                    mCoolDatas.Add(idSkill, cdData);
                }
                else
                {
                    SkillCoolData cdData = mCoolDatas[idSkill];
                    cdData.startCnt = cdStartCnt;
                    cdData.totalTime = cdTotalTime;
                }
                curSkill.StartCooling(cdTotalTime, cdStartCnt);
            }
        }

        // 将一个技能从列表中移除，但是并没有将它从释放栏中清除掉
        public void RemoveSkill(int idSkill)
        {
            // Only learned skills are dropped from both collections and reported to Lua with a
            // null first argument and the id; the goddess slot is cleared on an id match whether
            // or not the skill was learned.
            if (HasSkill(idSkill))
            {
                mSkills.Remove(idSkill);
                mSkillIDs.Remove(idSkill);

                object[] arrParam = new object[2];
                arrParam[0] = null;
                arrParam[1] = idSkill;
                EvteVex.Bean<EvteVex.LuaScriptMgr>.Instance.CallLuaFunction("SkillManager.RemoveSkill", arrParam);

            }

            if (mGoddessSkill != null && mGoddessSkill.ID == idSkill)
            {
                mGoddessSkill = null;
            }
        }

        public bool HasSkill(int idSkill)
        {
            if (mSkills == null)
            {
                return false;
            }
            return mSkills.ContainsKey(idSkill);
        }

        /// <summary>
        /// A learned skill wins over the normal attack when both share an id; null when neither
        /// matches.
        /// </summary>
        public Skill GetSkill(int idSkill)
        {
            if (HasSkill(idSkill))
            {
                return mSkills[idSkill];
            }

            if (mNormalAttack != null &&
                mNormalAttack.ID == idSkill)
            {
                return mNormalAttack;
            }

            return null;
        }

        /// <summary>
        /// Scans only learned skills, so the normal attack and goddess skill never appear; the
        /// result is a new list, empty when nothing matches.
        /// </summary>
        public List<Skill> GetAllSkillByGroupId(int idGroup)
        {
            List<Skill> allSkill = new List<Skill>();

            var enumerator = mSkills.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value != null)
                {
                    if (enumerator.Current.Value.SkillTempl.skillGroupCoolDownId == idGroup)
                    {
                        allSkill.Add(enumerator.Current.Value);
                    }
                }
            }
            enumerator.Dispose();

            return allSkill;
        }

        public void ClearForbidSkills()
        {
            mForbidSkills.Clear();
        }

        /// <summary>
        /// The forbid list accepts duplicates; IsInForbidSkills is a linear Contains and
        /// ClearForbidSkills empties it.
        /// </summary>
        public void AddForbidSkill(int skillId)
        {
            mForbidSkills.Add(skillId);
        }

        public bool IsInForbidSkills(int skillId)
        {
            return mForbidSkills.Contains(skillId);
        }

        /// <summary>
        /// Returns the internal dictionary itself, not a copy; edits made through it are not
        /// mirrored in mSkillIDs.
        /// </summary>
        public Dictionary<int, Skill> GetLearnedSkills()
        {
            return mSkills;
        }

        /// <summary>
        /// True as soon as any learned skill or the goddess skill reports a cooldown; the normal
        /// attack is not checked.
        /// </summary>
        public bool IsCDing()
        {
            var enumerator = mSkills.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value != null)
                {
                    if (enumerator.Current.Value.IsCDing())
                    {
                        return true;
                    }
                }
            }
            enumerator.Dispose();

            if (mGoddessSkill != null && mGoddessSkill.IsCDing())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Server values arrive in milliseconds and are stored and applied in seconds: totalTime
        /// 5000 and startCnt 2000 become 5 and 2. A zero totalTime uses the template's cool_time
        /// instead, and unknown skill ids are ignored.
        /// </summary>
        public void StartCooling(int skillId, int totalTime, int startCnt)
        {
            Skill curSkill = GetSkill(skillId);
            if (curSkill != null)
            {
                float cdTotalTime = totalTime != 0 ? totalTime * 0.001f : curSkill.SkillTempl.cool_time * 0.001f;
                float cdStartCnt = startCnt * 0.001f;
                if (!mCoolDatas.ContainsKey(skillId))
                {
                    SkillCoolData cdData = new SkillCoolData();
                    cdData.startCnt = cdStartCnt;
                    cdData.totalTime = cdTotalTime;
                    mCoolDatas.Add(skillId, cdData);
                }
                else
                {
                    SkillCoolData cdData = mCoolDatas[skillId];
                    cdData.startCnt = cdStartCnt;
                    cdData.totalTime = cdTotalTime;
                }
                curSkill.StartCooling(cdTotalTime, cdStartCnt);
            }
        }

        /// <summary>
        /// The group record keeps the raw milliseconds, and its id is appended to mGroupIDs only on
        /// first sight, so Update ticks each group once. Every learned skill in the group then gets
        /// the values converted to seconds.
        /// </summary>
        public void StartGroupCooling(int groupId, int totalTime, int startCnt)
        {
            if (!mGroupCoolDatas.ContainsKey(groupId))
            {
                SkillCoolData cdData = new SkillCoolData();
                cdData.startCnt = startCnt;
                cdData.totalTime = totalTime;
                mGroupCoolDatas.Add(groupId, cdData);
                mGroupIDs.Add(groupId);
            }
            else
            {
                SkillCoolData cdData = mGroupCoolDatas[groupId];
                cdData.startCnt = startCnt;
                cdData.totalTime = totalTime;
            }


            List<Skill> GroupSkills = GetAllSkillByGroupId(groupId);

            if (GroupSkills != null)
            {
                for (int i = 0; i < GroupSkills.Count; i++)
                {
                    if (GroupSkills[i] != null)
                    {
                        float cdTotalTime = totalTime != 0 ? totalTime * 0.001f : GroupSkills[i].SkillTempl.cool_time * 0.001f;
                        float cdStartCnt = startCnt * 0.001f;

                        // 需要更新技能数据
                        if (!mCoolDatas.ContainsKey(GroupSkills[i].ID))
                        {
                            SkillCoolData cdData = new SkillCoolData();
                            cdData.startCnt = cdStartCnt;
                            cdData.totalTime = cdTotalTime;
                            mCoolDatas.Add(GroupSkills[i].ID, cdData);
                        }
                        else
                        {
                            SkillCoolData cdData = mCoolDatas[GroupSkills[i].ID];
                            // An existing per-skill record is overwritten only when the group's
                            // remaining time is longer, e.g. a record at 3 s survives a group
                            // start of 1 s, although the Skill itself is still restarted with the
                            // group values below.
                            if (cdData.startCnt < cdStartCnt)
                            {
                                cdData.startCnt = cdStartCnt;
                                cdData.totalTime = cdTotalTime;
                            }
                        }
                        GroupSkills[i].StartCooling(cdTotalTime, cdStartCnt);
                    }

                }
            }
        }

        /// <summary>
        /// The out parameters are zeroed when no record exists, so callers can read them even on a
        /// false return.
        /// </summary>
        public bool GetSkillCoolData(int skillId,
                                    out float totalTime, out float startCnt)
        {
            if (mCoolDatas.ContainsKey(skillId))
            {
                SkillCoolData cdData = mCoolDatas[skillId];
                totalTime = cdData.totalTime;
                startCnt = cdData.startCnt;
                return true;
            }
            else
            {
                totalTime = 0f;
                startCnt = 0f;
            }
            return false;
        }

        /// <summary>
        /// Subtracts delta from the stored remaining time (seconds in mCoolDatas) and returns true
        /// once it reaches zero, or at once when the skill has no record: 0.5 less 0.7 clamps to 0
        /// and returns true.
        /// </summary>
        public bool UpdateSkillCoolData(int skillId, float delta)
        {
            bool bCDOver = false;
            if (mCoolDatas.ContainsKey(skillId))
            {
                SkillCoolData cdData = mCoolDatas[skillId];
                float currentTime = cdData.startCnt;
                currentTime -= delta;
                if (currentTime <= 0f)
                {
                    bCDOver = true;
                    currentTime = 0f;
                }
                cdData.startCnt = currentTime;
            }
            else
            {
                bCDOver = true;
            }
            return bCDOver;
        }

        //------------------------------
        public void OnMsg_Skill_Data(GNET.S2C._skill[] skills)
        {
            // The skill lists are rebuilt from the message only while the host is neither flying
            // nor transformed; otherwise the incoming skills are merged over the current ones, and
            // AddSkill updates level and IsExtra on entries that already exist. The goddess skill
            // is dropped either way.
            EvteVex.HostPlayer hostplayer = EvteVex.Singleton<EvteVex.Game>.Instance.GetHostPlayer();
            if (!hostplayer.IsFlying && !hostplayer.IsTransform)
            {
                if (mSkills != null)
                {
                    mSkills.Clear();
                }
                if (mSkillIDs != null)
                {
                    mSkillIDs.Clear();
                }
            }

            if (mGoddessSkill != null)
            {
                mGoddessSkill = null;
            }

            for (int index = 0; index < skills.Length; ++index)
            {
                GNET.S2C._skill pSkillData = skills[index];
                AddSkill(
                    (int)pSkillData.skillid,
                                (byte)pSkillData.skillLevel,
                    false
                );
            }
        }

        /// <summary>
        /// Counts learned non-extra skills whose level reaches minLev: levels 5, 3 and 1 with
        /// minLev 3 count 2, so minCount 2 gives true.
        /// </summary>
        public bool AwardCheckSkill(int minLev, int minCount)
        {
            int nTmpCount = 0;
            for (int i = 0; i < mSkillIDs.Count; i++)
            {
                Skill skill = mSkills[mSkillIDs[i]];
                if (skill != null &&
                    !skill.IsExtra &&
                    skill.Level >= minLev)
                {
                    nTmpCount++;
                }
            }

            if (nTmpCount >= minCount)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gives the same count as AwardCheckSkill, returned as a number instead of compared.
        /// </summary>
        public int GetAwardCheckSkillCout(int minLev, int minCount)
        {
            int nTmpCount = 0;
            for (int i = 0; i < mSkillIDs.Count; i++)
            {
                Skill skill = mSkills[mSkillIDs[i]];
                if (skill != null &&
                    !skill.IsExtra &&
                    skill.Level >= minLev)
                {
                    nTmpCount++;
                }
            }

            return nTmpCount;
        }

        /// <summary>
        /// The one-element argument array is created on first use and reused, with its slot
        /// refilled on each call; Lua maps the shortcut's integer value to a skill id, which is
        /// cast to int on return.
        /// </summary>
        public int GetSkillIdFromShortCut(EvteVex.SHORT_CUT_TYPE shortCut)
        {
            if (mSkillShortCutArgs == null)
            {
                mSkillShortCutArgs = new EvteVex.LuaNumArg[1];
            }
            mSkillShortCutArgs[0] = new EvteVex.LuaNumArg((int)shortCut);
            return (int)EvteVex.Bean<EvteVex.LuaScriptMgr>.Instance.CallLuaFunction_numRetnumArgs("SkillManager.GetSkillIdByMapping", true, mSkillShortCutArgs);
        }

        /// <summary>
        /// Lua is told first; then, if the skill is learned, it is flagged temporary and leaveTimes
        /// is stored as a byte, while leaveTime goes only to Lua.
        /// </summary>
        public void UpdateTempSkillInfo2Lua(int skillId, int level, int leaveTime, int leaveTimes)
        {
            object[] arrParam = new object[4];
            arrParam[0] = skillId;
            arrParam[1] = level;
            arrParam[2] = leaveTime;
            arrParam[3] = leaveTimes;
            EvteVex.Bean<EvteVex.LuaScriptMgr>.Instance.CallLuaFunction("SkillManager.UpdateTemppSkill", arrParam);
            Skill skill1 = null;
            mSkills.TryGetValue(skillId, out skill1);
            if (skill1 != null)
            {
                skill1.IsTempSkill = true;
                skill1.Times = (byte)leaveTimes;
            }
        }

        //----------------------------
        public class SkillCoolData
        {
            /// <summary>
            /// SkillCoolData is a class, so records fetched from the dictionaries are edited in
            /// place; values are seconds in mCoolDatas but milliseconds in mGroupCoolDatas.
            /// </summary>
            public float totalTime;
            public float startCnt;
        }

        public Skill GoddessSkill { get { return mGoddessSkill; } }
        public Skill NormalAttackSkill { get { return mNormalAttack; } }

        /// <summary>
        /// Learned skills by id; mSkillIDs holds the same ids in learning order, kept in step by
        /// AddSkill, RemoveSkill and OnMsg_Skill_Data.
        /// </summary>
        private Dictionary<int, Skill> mSkills;
        private EvteVex.HostPlayer mHostPlayer = null; //宿主

        /// <summary>
        /// Per-skill cooldown records are kept apart from mSkills, so they outlive removal and
        /// CreateSkill replays them.
        /// </summary>
        private Dictionary<int, SkillCoolData> mCoolDatas = new Dictionary<int, SkillCoolData>();
        private Dictionary<int, SkillCoolData> mGroupCoolDatas = new Dictionary<int, SkillCoolData>();
        private List<int> mSkillIDs = new List<int>();
        /// <summary>
        /// Mirrors the keys of mGroupCoolDatas so Update can tick groups by index.
        /// </summary>
        private List<int> mGroupIDs = new List<int>();
        private Skill mNormalAttack = null;
        /// <summary>
        /// RemoveSkill and OnMsg_Skill_Data set it to null; GoddessSkill exposes it.
        /// </summary>
        private Skill mGoddessSkill = null;
        private List<int> mForbidSkills = new List<int>();
        private EvteVex.LuaNumArg[] mSkillShortCutArgs = null;
    }
}
