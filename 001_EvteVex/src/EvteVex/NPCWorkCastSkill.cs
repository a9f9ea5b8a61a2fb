/*
 * Holds an NPC in a skill cast for a set time, turning it toward the target each tick when it can
 * rotate, then marks the work finished.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 释放技能的工作模式
    /// </summary>
    public class NPCWorkCastSkill : NPCWork
    {
        // 技能释放时间
        protected float mTime;
        //攻击目标
        protected ulong mIDTarget;
        // 攻击技能
        protected int mSkillId;
        // 攻击的section
        protected int mSectId;

        protected bool mAlwaysTurnTarget;

        public NPCWorkCastSkill(NPCWorkManager pWorkMan)
            : base(NPC_WORK.CASTSKILL, pWorkMan)
        {
            // A full mask lets any other work replace a cast.
            mTransMask = uint.MaxValue;
            this.Reset();
        }

        public override void Reset()
        {
            base.Reset();
            mIDTarget = 0;
            mTime = 0f;
            mAlwaysTurnTarget = false;
        }

        public void SetSkill(int skillId, int secId, ulong iTarget, float execTime)
        {
            mAlwaysTurnTarget = false;
            mSkillId = skillId;
            mSectId = secId;

            mIDTarget = iTarget;
            mTime = execTime;

            // Whether the NPC keeps facing its target during the cast.
            mAlwaysTurnTarget = mNPC.CanRotation();
        }
       

        /// <summary>
        /// Finishes on the first tick that starts with mTime at or below zero. Example: an execTime
        /// of 0.5 with 0.2 ticks goes to 0.3, 0.1 and -0.1, then finishes on the fourth tick
        /// without turning. A target id of 0 turns off facing.
        /// </summary>
        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            if (mTime <= 0)
            {
                this.mIsFinished = true;
                return true;
            }
            else
            {
                mTime -= deltaTime;
            }

            // mAlwaysTurnTarget is set by SetSkill when the NPC can rotate and cleared by Reset.
            if (mIDTarget != 0 && mAlwaysTurnTarget)
            {
                mNPC.TurnFaceTo(mIDTarget);
            }
            return true;
        }
    }
}
