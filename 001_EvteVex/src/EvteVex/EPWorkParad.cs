/*
 * Follows a stream of path points. UpdatePathDst sets the next point and a horizontal speed from
 * distance over duration. Each update moves the player toward that point, snapping onto it when
 * close, when the lag grows too large or when the speed is zero. FinishParad ends the work, after
 * which updates only stop the move action. An empty transfer mask lets only DEAD replace it.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 跳转工作
    /// </summary>
    internal class EPWorkParad : EPWork
    {
        private bool mIsStopMove;

        private float mMoveSpeed;
        private Vector3 mLastPathPos;
        private Vector3 mCurPathDest;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="workMan"></param>
        public EPWorkParad(EPWorkManager workMan)
            : base(EP_WORK.PARAD, workMan)
        {
            this.mTransMask = 0;
            this.Reset();
        }

        /// <summary>
        /// 第一次tick回调
        /// </summary>
        protected override void OnFirstTick()
        {
            base.OnFirstTick();

        }

        public void FinishParad()
        {
            if (this.mIsFinished)
                return;

            this.mIsFinished = true;
        }

        public void UpdatePathDst(Vector3 pathPos, bool isStart, float dur)
        {
            mLastPathPos = isStart ? mPlayer.GetPos() : mCurPathDest;
            mCurPathDest = pathPos;

            Vector3 delta = mCurPathDest - mPlayer.GetPos();
            delta.y = 0;

            // A duration near zero teleports straight to the point and sets speed 0, which the
            // next update treats as arrived.
            if (dur > 0.00001f)
            {
                mMoveSpeed = delta.magnitude / dur;
            }
            else
            {
                mPlayer.SetPos(pathPos);
                mMoveSpeed = 0;
            }
        }

        public void SetStopMove(bool isStop)
        {
            this.mIsStopMove = isStop;
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            if (mIsFinished)
            {
                mPlayer.StopMoveAction();
                return true;
            }

            Vector3 delta = mCurPathDest - mPlayer.GetPos();
            delta.y = 0;

            float deltaPow = delta.sqrMagnitude;

            delta = delta.normalized;

            //超出误差直接移动到目标位置
            if (deltaPow > DataContainer.Instance.getConstCfg().MaxLagDist)
            {
                // MaxLagDist is compared with the squared horizontal distance, so a value of 4
                // snaps once the player lags more than 2 units.
                mPlayer.SetPos(mCurPathDest);
                return true;
            }
            else
            {
                float fRun = this.mMoveSpeed * deltaTime;

                // Example: speed 5 at deltaTime 0.02 steps 0.1, so within 0.1 units the player is
                // placed on the point.
                if (mMoveSpeed > 0 && deltaPow > fRun * fRun)
                {
                    mPlayer.Motor.DoSimpleMove(deltaTime, 
                        delta,
                        this.mMoveSpeed, 
                        true, 
                        !mPlayer.IsLockingTarget && !mPlayer.IsModelHide, 
                        false);
                }
                else
                {
                    mPlayer.SetPos(mCurPathDest);
                }
            }
            
            // Skipped on the lag snap above, which returns early.
            mPlayer.SetMoveActionSpeed(this.mMoveSpeed, 0, 0, 0);
            return true;
        }
    }//end of class EPWorkParad
}//end of namespace
