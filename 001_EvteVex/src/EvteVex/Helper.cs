/*
 * Runs an automatic combat routine for the host player, driven by LateUpdate once per frame after
 * Start has captured the player, the helper settings and an anchor position. Each frame it either
 * waits out a pause, follows a walk back to the anchor, or works through timed duties. These are a
 * potion when health falls below the configured percentage, tab-targeting when no target within
 * SELECT_DIST is attackable, rotating through six skill shortcuts, and a periodic smelt check.
 * RequestAttackAndSkill and DoSkillNow reset the same skill start time and wait length, so
 * externally issued attacks and the automatic rotation share one timer.
 */
using UnityEngine;
using System.Collections.Generic;
using proto;
using DFSkill;

namespace EvteVex
{
    public class Helper
    {
        /// <summary>
        /// Radius in world units, used both for how far the player may drift from the anchor before
        /// walking back and for how far a selected target may be before it stops counting as a
        /// battle.
        /// </summary>
        public static float SELECT_DIST = 30.0f;
        public const float PICKUPOBJ_DIST = 14f;

        //======== public interface ========
        public bool IsWorking { get { return mIsWorking; } }
        public bool IsPause { get { return mIsPause; } }
        /// <summary>
        /// Returns true if already running or once started, and false, leaving the helper off, when
        /// there is no host player or no helper setting. The anchor position is taken here, so
        /// LateUpdate depends on a successful Start.
        /// </summary>
        public bool Start()
        {
            if (mIsWorking) return true;

            mHostPlayer = Singleton<Game>.Instance.GetHostPlayer();
            if (mHostPlayer == null) return false;

            mHelpSetting = Bean<Config>.Instance.HelperSetting;
            if (mHelpSetting == null) return false;

            mIsWorking = true;

            mStartPos = mHostPlayer.GetPos();

            return true;
        }

        /// <summary>
        /// Clears the rotation index so the next run begins at shortcut 0, and moves the anchor to
        /// where the player now stands.
        /// </summary>
        public bool Stop()
        {
            if (!mIsWorking) return true;

            mLastUsedSkill = -1;
            mIsWorking = false;
            mIsPause = false;
            mGoingtoStartPos = false;

            mStartPos = mHostPlayer.GetPos();
            return true;
        }

        /// <summary>
        /// Keeps mIsWorking set, and LateUpdate resumes once the player has been idle for
        /// pausetime. The anchor moves to the current position so resuming does not trigger a walk
        /// back.
        /// </summary>
        public bool Pause()
        {
            if (!mIsWorking) return true;

            mLastUsedSkill = -1;
            mIsPause = true;
            pauseinverval = 0f;
            mGoingtoStartPos = false;

            mStartPos = mHostPlayer.GetPos();
            return true;
        }

        private const float pausetime = 0.25f;
        float pauseinverval;

        public void LateUpdate()
        {
            // Does nothing unless started, and also while the player's IDServNPC is nonzero.
            if (!mIsWorking || mHostPlayer == null || mHelpSetting == null || mHostPlayer.IDServNPC!=0)
                return;

            if (IsPause)
            {
                if (mHostPlayer.HPWorkMan.GetCurWorkID() == HP_WORK.WORK_INVALID)
                {
                    // The counter only grows on idle frames and busy frames do not clear it, so
                    // 0.25 s of idle time in total resumes the helper. Start returns at once here
                    // because mIsWorking stays set.
                    pauseinverval += Time.deltaTime;
                    if (pauseinverval >= pausetime)
                    {
                        Start();
                        pauseinverval = 0f;
                        mIsPause = false;
                    }
                }
                return;
            }

            if (mGoingtoStartPos)
            {
                // Every other duty is held off until the move-seek work ends, whether by arrival
                // or interruption.
                if (mHostPlayer.HPWorkMan.GetCurWorkID() != HP_WORK.MOVESEEK)
                {
                    mGoingtoStartPos = false;
                }
                return;
            }
            
            // Walks back only in the big world, when more than SELECT_DIST from the anchor and
            // with no current work. The flag is set only if TryMoveTo actually put the player into
            // move-seek work.
            if (Bean<DFSceneManager>.Instance.IsInBigWorld && (Vector3.Distance(mHostPlayer.GetPos(), mStartPos)>SELECT_DIST) && mHostPlayer.HPWorkMan.GetCurWorkID() == HP_WORK.WORK_INVALID)
            {
                System.Action callback = () => { mGoingtoStartPos = false; };
                mHostPlayer.TryMoveTo(Bean<DFSceneManager>.Instance.CurrentSceneId, mStartPos, true, 1f, callback);
                if (mHostPlayer.HPWorkMan.GetCurWorkID() == HP_WORK.MOVESEEK)
                {
                    mGoingtoStartPos = true;
                }
                return;
            }

            bool isBattleNow = mHostPlayer.AttackableJudge(mHostPlayer.SelTargetID, false);

            if (isBattleNow)
            {
                //check target dist
                ulong targettid = mHostPlayer.SelTargetID;
                float distToHost = 0f;
                // If the target cannot be found, distToHost stays 0 and the battle state is kept.
                if (Global.ISPLAYERID(targettid))
                {
                    ElsePlayer target = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(targettid);
                    if (target != null)
                    {
                        distToHost = target.DistToHost;
                    }
                }
                else if (Global.ISNPCID(targettid))
                {
                    NPC target = Singleton<Game>.Instance.NPCMan.GetNPC(targettid);
                    if (target != null)
                    {
                        distToHost = target.DistToHost;
                    }
                }

                if (distToHost > SELECT_DIST)
                {
                    isBattleNow = false;
                }
            }


            float LastShotTime = Time.realtimeSinceStartup;

            // Checked at most once per mPotionCoolDownTime seconds. Example: HP 300 of MaxHP 1000
            // gives 30.0, so with AutoHPPercent 50 the potion shortcut is used.
            if (LastShotTime - mHPCounter > mPotionCoolDownTime)
            {
                mHPCounter = LastShotTime;
                if ((100d* mHostPlayer.HP / mHostPlayer.MaxHP) < mHelpSetting.AutoHPPercent)
                {
                    mHostPlayer.ApplyShortCut(SHORT_CUT_TYPE.SKILL_POTION);
                }
            }

            if (!isBattleNow && (LastShotTime - mSelectTargetCounter) > 0.5f)
            {
                // The half-second counter is reset only when a target was found, so while nothing
                // is found a new tab-select is tried every frame.
                mSelectingTarget = mHostPlayer.TabSelectTarget() != 0;
                if (mSelectingTarget)
                {
                    mSelectTargetCounter = LastShotTime;
                }
            }

            // A new action waits until the last one's fore-sight time has passed since it began.
            if (isBattleNow && (LastShotTime - mLastUsedSkillStartTime) > mLastUsedSkillContinuedTime)
            {
                bool foundskill = false;
                // Rotation starts after the last used shortcut. With mLastUsedSkill 2 the order is
                // 3, 4, 5, 0, 1, 2, and with -1 it is 0 to 5. A zero return from ApplyShortCut is
                // taken as the shortcut having fired.
                for (int i = 0, len = 6, start = (mLastUsedSkill + 1); i < len; i++)
                {
                    int index = (i + start) % len;
                    if (mHostPlayer.ApplyShortCut((SHORT_CUT_TYPE)index) == 0)
                    {
                        int skillId = mHostPlayer.SkillMan.GetSkillIdFromShortCut((SHORT_CUT_TYPE)index);
                        if (skillId != 0)
                        {
                            Skill SkillInfo = mHostPlayer.GetSkill(skillId);
                            if (SkillInfo != null)
                            {
                                mLastUsedSkill = index;
                                foundskill = true;
                                mLastUsedSkillStartTime = LastShotTime;
                                mLastUsedSkillContinuedTime = SkillInfo.ForeSightTime;
                                mRequestID = skillId;
                                break;
                            }
                        }
                    }
                }
                if (!foundskill)
                {
                    // Falls back to a normal attack when no shortcut fired, and mRequestID -1
                    // marks that normal attack.
                    if (mHostPlayer.NormalAttackObject(0))
                    {
                        mLastUsedSkillStartTime = LastShotTime;
                        mLastUsedSkillContinuedTime = mHostPlayer.SkillMan.NormalAttackSkill.ForeSightTime;
                        mRequestID = -1;
                    }
                }
            }


            //for auto pickup
            if (mHelpSetting.AutoPickup && LastShotTime - mPickUpCounter > 2f)
            {
                mPickUpCounter = LastShotTime;
            }

            //for auto smelt
            if (LastShotTime - mAutoSmeltCounter > 30f)
            {
                // Runs the smelt check at most every 30 seconds.
                mAutoSmeltCounter = LastShotTime;
                AutoSmelt();
            }
        }

        //======== internal data struct ========
        private HostPlayer mHostPlayer;
        private HELPER_SETTING mHelpSetting;
        private bool mIsWorking = false;
        private bool mIsPause = false;
        private float mSelectTargetCounter = 0f;
        private float mHPCounter = 0f;
        private float mPickUpCounter = 0f;
        private float mAutoSmeltCounter = 0f;
        private int mLastUsedSkill = -1;
        /// <summary>
        /// -1 is set for a normal attack and -2 for no pending request, by RequestAttackAndSkill
        /// and DoSkillNow.
        /// </summary>
        private int mRequestID = -2;
        private bool mSelectingTarget = false;
        private float mLastUsedSkillStartTime = 0f;
        private float mLastUsedSkillContinuedTime = 0f;
        private float mPotionCoolDownTime = 0f;
        Vector3 mStartPos;
        bool mGoingtoStartPos = false;

        /// <summary>
        /// Zeroes the wait so the next in-battle LateUpdate may pick a skill right away.
        /// </summary>
        public void DoSkillNow()
        {
            mLastUsedSkillContinuedTime = 0f;
            mRequestID = -2;
        }

        /// <summary>
        /// Restarts the wait from now. A repeat of the pending id only refreshes the start time, -1
        /// uses the normal attack's fore-sight time, and any other id uses that skill's time. State
        /// is left untouched if the skill is not found.
        /// </summary>
        public void RequestAttackAndSkill(int skillId)
        {
            float curtime = Time.realtimeSinceStartup;
            if (mRequestID == skillId)
            {
                mLastUsedSkillStartTime = curtime;
            }
            else if (skillId == -1)
            {
                mLastUsedSkillStartTime = curtime;
                mLastUsedSkillContinuedTime = mHostPlayer.SkillMan.NormalAttackSkill.ForeSightTime;
                mRequestID = -1;
            }
            else
            {
                DFSkill.Skill skill = mHostPlayer.GetSkill(skillId);
                if (skill != null)
                {
                    mLastUsedSkillStartTime = curtime;
                    mLastUsedSkillContinuedTime = skill.ForeSightTime;
                    mRequestID = skillId;
                }
            }
        }

        public void ResponseAttackAndSkill(int id)
        {
            if (id == mRequestID)
            {

            }
        }


        //======== internal tools ========
        void AutoPickUp()
        {
            DynamicObject dobj = null;
            foreach(KeyValuePair<ulong, DynamicObject> pair in Singleton<Game>.Instance.DyObjectMan.AllDyObjs)
            {
                dobj = pair.Value;
                if (dobj==null)
                {
                    continue;
                }
                float dist = dobj.DistToHost;
            }
        }

        void AutoSmelt()
        {
            // Skips when there is no host player or its smelt level has reached its character
            // level.
            if (Singleton<Game>.Instance.GetHostPlayer() == null
                || Singleton<Game>.Instance.GetHostPlayer().SmeltLvl >= Singleton<Game>.Instance.GetHostPlayer().Level)
            {
                return;
            }

            List<int> selectQulityList = new List<int>();

            List<int> autoSmeltList = GetAutoSmeltList(selectQulityList);

            for (int i = 0; i < autoSmeltList.Count; i++)
            {
            }
        }

        List<int> GetAutoSmeltList(List<int> selectQulityList)
        {
            List<int> autoSmeltList = new List<int>();

            return autoSmeltList;
        }
    }
}
