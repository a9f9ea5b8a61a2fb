/*
 * Knockdown slide that carries the player to a landing point at the speed that covers the distance
 * in the given time, then snaps there and finishes. Cancelling snaps to the same point.
 */
using UnityEngine;

namespace EvteVex
{
    internal class EPWorkKnockDown : EPWork
    {
        public EPWorkKnockDown(EPWorkManager pWorkMan)
            : base(EP_WORK.KNOCKDOWN, pWorkMan)
        {
        }

        private Vector3 mDesPos = Vector3.zero;
        private float mDuring = 0.0f;
        private float mSpeed;
        private bool mEnd = false;

        public override void Reset()
        {
            base.Reset();
            mEnd = false;
        }

        public void SetKnockParam(Vector3 dest, float time)
        {
            this.mDesPos = dest;
            this.mDuring = time;
            // Example: a point 3 units away with time 0.5 gives speed 6.
            this.mSpeed = Vector3.Distance(dest, mPlayer.GetPos()) / time;
        }

        public override bool Update(float deltaTime)
        {
            // After arrival, Update returns at once and skips even base.Update.
            if(mEnd)
            {
                return true;
            }

            base.Update(deltaTime);

            Vector3 curpos = mPlayer.GetPos();
            
            //是否到达冲刺点
            Vector3 delta = mDesPos - curpos;
            float deltaPow = delta.sqrMagnitude;
            delta = delta.normalized;
            float fRun = mSpeed * deltaTime;
            
            // Within one step, or at non-positive speed, the move ends. At speed 6 and deltaTime
            // 0.02, that means within 0.12 units.
            if(mSpeed <= 0 || deltaPow <= fRun * fRun)
            {
                mEnd = true;
                Finish();
            }
            else
            {
                if (mPlayer.Motor)
                {
                    mPlayer.Motor.DoSimpleMove(deltaTime, delta, mSpeed, false, false, false);
                }
            }

            return true;
        }
        
        
        //强制完成
        public override void Cancel()
        {
            // An interrupted knockdown still leaves the player at the landing point.
            base.Cancel();
			
            mPlayer.SetPos(mDesPos);
        }

        /// <summary>
        /// 立刻完成
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            
            mPlayer.SetPos(mDesPos);
            mIsFinished = true;
        }
    }
}//end of namespace
