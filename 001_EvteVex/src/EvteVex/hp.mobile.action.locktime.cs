/*
 * Waits for a set time: Update counts mLockTime down with Unity frame time and succeeds when it
 * reaches zero. The action is interrupted early if the agent's lock-time flag is cleared.
 */
using behaviac;
using UnityEngine;

namespace EvteVex
{
    public class HPActionLockTime : HPActionBase
    {
        protected float mLockTime;

        public HPActionLockTime(behaviac.Agent pAgent)
            : base(pAgent)
        {

        }

        public override bool IsInterrupt()
        {
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            return (!pAgent.mIsLockTimeSign);
        }

        public void SetLockTime(float fTime)
        {
            mLockTime = fTime;
        }

        /// <summary>
        /// Zeroing means that without a new SetLockTime the next update succeeds at once.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            mLockTime = 0;
        }

        public override behaviac.EBTStatus Update()
        {
            base.Update();
            // Example: 1.5 seconds at 0.02 seconds per frame succeeds on the 75th update.
            mLockTime -= Time.deltaTime;
            if (mLockTime <= 0)
            {
                return behaviac.EBTStatus.BT_SUCCESS;
            }

            return behaviac.EBTStatus.BT_RUNNING;
        }
    }
}
