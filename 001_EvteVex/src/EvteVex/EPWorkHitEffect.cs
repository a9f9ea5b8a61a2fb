/*
 * Hit reaction that first slides the player toward a landing point, then waits out the fall-down
 * and get-up clips before finishing. SetMoveParam splits the given time into travel time and clip
 * time and derives a constant speed from the travel part. Update runs UpdateMove until mReachDest
 * flips, then UpdateFallDownGetUp counts the clip time down to Finish. An all-ones mask lets any
 * work replace it.
 */
using System;
using UnityEngine;




namespace EvteVex
{
    /// <summary>
    /// 受击效果－自己类型
    /// </summary>
    internal class EPWorkHitEffect : EPWork
    {
        private UnityEngine.Vector3 mDest;
        private float mSpeed;
        /// <summary>
        /// Time left in the current hit. SetMoveParam compares it with the time of a new hit.
        /// </summary>
        private float mTime;
        private float mFallDownGetUpTime;
        private bool mReachDest;
        private bool mIsHitFly;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="workMan"></param>
        public EPWorkHitEffect(EPWorkManager workMan)
            : base(EP_WORK.HIT_EFFECT, workMan)
        {
            this.mTransMask = UInt32.MaxValue;
            mReachDest = false;
        }

        public override void Reset()
        {
            base.Reset();
            mTime = 0;
        }

        /// <summary>
        /// 设置移动参数
        /// </summary>
        /// <param name="dest"></param>
        /// <param name="time"></param>
        /// <param name="isHitFly"></param>
        public void SetMoveParam(UnityEngine.Vector3 dest, float time, bool isHitFly)
        {
            this.mDest = dest;

            // Keeps the larger of the time still left and the new time, then removes the fall and
            // get-up time. For example, time 1.5 with clips of 0.4 and 0.6 leaves 0.5 for travel.
            mTime = Mathf.Max(mTime, time);

            // With no active character, both clips count as zero, so all of the time goes to
            // travel.
            float hit_down01_cTime = mPlayer.ActiveCharacter != null ? mPlayer.ActiveCharacter.GetActionTime("hit_down01_c") : 0;
            float hit_getup01Time = mPlayer.ActiveCharacter != null ? mPlayer.ActiveCharacter.GetActionTime("hit_getup01") : 0;
            mFallDownGetUpTime = hit_down01_cTime + hit_getup01Time;
            mTime -= mFallDownGetUpTime;

            Vector3 delta = this.mDest - this.mPlayer.GetPos();
            float dist = delta.magnitude;
            // The speed covers the travel time only: 3 units over 0.5 s gives 6 per second. If the
            // clips outlast the given time, mTime goes negative, the speed is negative, and
            // UpdateMove snaps to the destination on its next call.
            this.mSpeed = dist / mTime;
            mIsHitFly = isHitFly;

            mReachDest = false;
        }



        /// <summary>
        /// 第一次tick回调
        /// </summary>
        protected override void OnFirstTick()
        {
            base.OnFirstTick();
        }


        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="deltaTime"></param>
        /// <returns></returns>
        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);
            // Floored at zero between hits. Only SetMoveParam reads it.
            mTime = Mathf.Max(mTime - deltaTime, 0f);

            if (!mReachDest)
            {
                UpdateMove(deltaTime);
            }
            else
            {
                UpdateFallDownGetUp(deltaTime);
            }

            return true;
        }

        private void UpdateFallDownGetUp(float deltaTime)
        {
            if (!mReachDest)
            {
                return;
            }

            // Clip time counts down only after arrival. With clips of 0.4 and 0.6, the work
            // finishes after 1.0 s of updates following the snap.
            mFallDownGetUpTime -= deltaTime;
            if (mFallDownGetUpTime <= 0)
            {
                this.Finish();
            }
        }

        private void UpdateMove(float deltaTime)
        {
            if (this.mReachDest)
            {
                return;
            }

            Vector3 curpos = this.mPlayer.GetPos();

            //是否到达冲刺点
            Vector3 delta = this.mDest - curpos;
            float deltaPow = delta.sqrMagnitude;
            delta = delta.normalized;
            float fRun = this.mSpeed * deltaTime;


            // Arrival happens when the speed is not positive or the point is within this frame's
            // step, compared as squares. At speed 6 and deltaTime 0.02 the step is 0.12, so
            // arrival triggers within 0.12 units.
            if (mSpeed <= 0 || deltaPow <= fRun * fRun)
            {
                //到达目的地后不能立刻结束，将等待倒地动作和起身动作播完
                //从hiteffect工作转移到下一个工作交给服务器处理
                this.mPlayer.SetPos(this.mDest);
                mReachDest = true;
            }
            else
            {


                // Without a motor, the player is not moved this frame.
                if (this.mPlayer.Motor)
                {
                    this.mPlayer.Motor.DoSimpleMove(
                        deltaTime, 
                        delta,
                        this.mSpeed, 
                        false,
                        false,
                        false);
                }

                return;
            }
        }

        /// <summary>
        /// 立刻完成
        /// </summary>
        public override void Finish()
        {
            this.mIsFinished = true;
            base.Finish();
        }

        /// <summary>
        /// 取消
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();
        }

    }//end of class EPWorkHitEffect

}//end of namespace
