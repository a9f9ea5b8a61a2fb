/*
 * Walk state that moves the player in a straight line toward a destination at a given speed.
 * SetDestination takes the direction and distance from the current position and sets the move
 * animation speed, blending strafe axes when a target is locked. Each update then steps the motor
 * and subtracts the distance travelled from mDist. Arrival finishes the work only in loop mode or
 * when a stop was requested; otherwise the work stays current and waits for the next destination.
 */
using System;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 移动工作
    /// </summary>
    public class EPWorkMove : EPWork
    {
        private Vector3 m_vMoveDest;//目的点
        private Vector3 mDirDest;
        private float m_fSpeed;//速度
        private Vector3 mCurDir;
        private float mDist;
        private bool mStopMove;
        /// <summary>
        /// Only the value 2, loop mode, is tested. Reset sets 1, and SetDestination defaults to 0.
        /// </summary>
        private UInt16 mMode;


        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="epWorkMan"></param>
        public EPWorkMove(EPWorkManager epWorkMan)
            : base(EP_WORK.MOVETOPOS, epWorkMan)
        {
            this.mTransMask = UInt32.MaxValue;
            this.Reset();
        }

        public override void Reset()
        {
            base.Reset();
            m_vMoveDest = Vector3.zero;
            mDirDest = Vector3.forward;
            m_fSpeed = 0f;
            mCurDir = Vector3.zero;
            mStopMove = false;
            mMode = 1;
        }

        /// <summary>
        /// 第一次tick回调
        /// </summary>
        protected override void OnFirstTick()
        {
            base.OnFirstTick();
        }

        /// <summary>
        /// 设置移动参数
        /// </summary>
        /// <param name="vDes">目的位置</param>
        /// <param name="dir">目的朝向</param>
        /// <param name="fSpeed">移动速度</param>
        /// <param name="bEnd">是否强制结束移动</param>
        public void SetDestination(Vector3 vDes, Vector3 dir, float fSpeed, bool bEnd = false, UInt16 mode = 0)
        {
            m_vMoveDest = vDes;
            mDirDest = dir;
            mStopMove = bEnd;
            mMode = mode;

            mCurDir = vDes - this.mPlayer.GetPos();
            mDist = mCurDir.magnitude;
            mCurDir = mCurDir.normalized;

            m_fSpeed = fSpeed;

            if (this.mPlayer.IsLockingTarget)//斜着走的效果
            {
                // The world direction is turned into the player's local space. Its x and z are
                // passed to SetMoveActionSpeed together with a speed from GetInitSpeedByDirection.
                Vector3 local_walk_dir = mPlayer.RootTran.worldToLocalMatrix * mCurDir;
                local_walk_dir = local_walk_dir.normalized;

                float real_walk_speed = MathUtil.GetInitSpeedByDirection(local_walk_dir, fSpeed);

                mPlayer.SetMoveActionSpeed(real_walk_speed, local_walk_dir.x, local_walk_dir.z, 0);
            }
            else
            {
                mPlayer.SetMoveActionSpeed(fSpeed, 0, 0, 0);
            }
        }

        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="deltaTime"></param>
        /// <returns></returns>
        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            Update_Walk(deltaTime);

            return true;
        }

        private bool Update_Walk(float deltaTime)
        {
            bool bLoopMove = mMode == 2;

            // mDist is reduced by speed times deltaTime, not measured again. For 2 units at speed
            // 4 and deltaTime 0.1, mDist goes 1.6, 1.2, 0.8 and 0.4, and the fifth update, with
            // 0.4 left, counts as arrival.
            if (m_fSpeed <= 0 || mDist <= m_fSpeed * deltaTime)
            {
                if (bLoopMove)
                {
                    this.Finish();
                }
                else if (mStopMove)//停止
                {
                    this.Finish();
                }
            }
            else
            {
                if (this.mPlayer.Motor)
                {
                    bool keepZeroStrength = !mPlayer.IsLockingTarget && !mPlayer.IsModelHide;
                    this.mPlayer.Motor.DoSimpleMove(deltaTime, mCurDir, m_fSpeed, false, keepZeroStrength, mPlayer.IsFlying);
                }
                // Subtracted even when there is no motor.
                mDist -= m_fSpeed * deltaTime;
            }

            return true;
        }//end of Update_Walk

        /// <summary>
        /// 取消
        /// </summary>
        public override void Cancel()
        {
            // Unlike Finish, Cancel does not snap the position. It only sets the facing and stops
            // the move animation.
            this.mPlayer.SetDirection(this.mDirDest);

            this.mPlayer.StopMoveAction();
        }

        /// <summary>
        /// 立刻完成
        /// </summary>
        public override void Finish()
        {
            this.mIsFinished = true;
            this.mPlayer.SetPos(this.m_vMoveDest);
            this.mPlayer.SetDirection(this.mDirDest);

            this.mPlayer.StopMoveAction();

            base.Finish();
        }

    }//end of class EPWorkMove
}//end of namespace
