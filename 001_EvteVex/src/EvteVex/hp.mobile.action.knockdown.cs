/*
 * Knock-back: SetKnockParam fixes a destination and derives a constant speed from distance over
 * duration. Update moves toward the destination until the next step would reach it, snaps there
 * and succeeds. It then returns RUNNING with no further movement until interrupted or Reset.
 */
using UnityEngine;

namespace EvteVex
{
    public class HPActionKnockDown : HPActionBase
    {
        private float mDuring;
        private Vector3 mDesPos = Vector3.zero;
        private float mSpeed;
        private bool mEnd = false;   // 击退到最终点时会停留一段时间，这个标记只是用这个过程不再向server发起走路请求，

        public HPActionKnockDown(behaviac.Agent pAgent)
            : base(pAgent)
        {

        }
        /// <summary>
        /// Speed is distance / time measured from the current position; for example 3 units over
        /// 0.5 seconds gives 6 units per second.
        /// </summary>
        public void SetKnockParam(Vector3 pos, float time)
        {
            mDesPos = pos;
            mDuring = time;
            mSpeed = Vector3.Distance(mDesPos, mHostPlayer.GetPos()) / time;
        }

        public override void Reset()
        {
            base.Reset();
            mEnd = false;
        }

        public override bool IsInterrupt()
        {
            HPlayerBehaviorAgentNew pAgent = (HPlayerBehaviorAgentNew)mAgent;
            return !pAgent.mKnockDownSign;
        }

        /// <summary>
        /// Once ended it returns RUNNING before base.Update, so nothing moves while the knock-down
        /// flag remains set.
        /// </summary>
        public override behaviac.EBTStatus Update()
        {
            if (mEnd)
                return behaviac.EBTStatus.BT_RUNNING;

            base.Update();

            // 往目标移动直到距离目标点小于最小距离
            Vector3 pos = mHostPlayer.GetPos();
            Vector3 direction = mDesPos - pos;
            float dis = direction.sqrMagnitude;
            direction = direction.normalized;
            float delta = mSpeed * Time.deltaTime;
            {
                // Compares squared distance with the squared step to avoid a square root. Example:
                // speed 6 at 0.02 seconds gives a step of 0.12, threshold 0.0144. A non-positive
                // speed snaps immediately.
                if (mSpeed <= 0 || dis <= delta * delta)
                {
                    mHostPlayer.SetPos(mDesPos);
                    mEnd = true;
                    return behaviac.EBTStatus.BT_SUCCESS; ;
                }
            }

            // 朝目标点方向移动

            if (mHostPlayer.Motor)
            {
                mHostPlayer.Motor.DoSimpleMove(TimeMan.DeltaTime, direction, mSpeed);
            }
            return behaviac.EBTStatus.BT_RUNNING;

        }

        /// <summary>
        /// Places the player at the knock-back destination without changing mEnd or the returned
        /// status.
        /// </summary>
        public void ForceStop()
        {
            mHostPlayer.SetPos(mDesPos);
        }

    }
}
