/*
 * Timed skill-cast state. SetSkill supplies the cast time and the target. Each update counts the
 * time down, turns the player to the target when that is enabled and keeps easing the position
 * toward the server's. The work marks itself finished once the time has run out. Its all-ones mask
 * lets it give way to any work.
 */
using System;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 技能工作
    /// </summary>
    public class EPWorkCastSkill : EPWork
    {
        protected ulong mIDTarget;
        protected float mTime;
        protected int mSkillId;
        protected int mSectId;
        protected bool mAlwaysTurnTarget;


        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="pWorkMan"></param>
        public EPWorkCastSkill(EPWorkManager pWorkMan)
            : base(EP_WORK.CASTSKILL, pWorkMan)
        {
            this.mTransMask = UInt32.MaxValue;
            this.Reset();
        }

        /// <summary>
        /// 重置
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            mIDTarget = 0;
            mTime = 0;
            mAlwaysTurnTarget = false;
        }

        public void SetSkill(int skillId, int sectId, ulong iTarget, float execTime)
        {
            this.mSkillId = skillId;
            this.mSectId = sectId;
            this.mIDTarget = iTarget;
            this.mTime = execTime;
        }

        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="deltaTime"></param>
        /// <returns></returns>
        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            // Tested before subtracting, so execTime 0.5 at 0.2 per frame runs 0.3, 0.1 and -0.1,
            // and the work finishes on the fourth update. An execTime of 0 finishes on the first
            // update.
            if (this.mTime <= 0)
            {
                this.mIsFinished = true;
                return true;
            }

            this.mTime -= deltaTime;

            if (mIDTarget != 0 && mAlwaysTurnTarget)
            {
                this.mPlayer.TurnFaceTo(this.mIDTarget);
            }

            this.SyncPosWithServer(deltaTime);
            return true;
        }

    }//end of class EPWorkCastSkill
}//end of namespace
