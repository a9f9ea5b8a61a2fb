#if UNITY_EDITOR
#define _DEBUG_MOVE_
#endif

using System;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 冲刺移动
    /// </summary>
    internal class EPWorkScrollAhead : EPWork
    {
        private int mIDSkill;//技能id
        private int mSectId;
        private Vector3 mDestPos;//目的位置
        private Vector3 mDirection;
        private float mSpeed;//速度


        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="pWorkMan"></param>
        public EPWorkScrollAhead(EPWorkManager pWorkMan)
            : base(EP_WORK.SCROLLAHEAD, pWorkMan)
        {
            this.mTransMask = UInt32.MaxValue;
            this.Reset();
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="idSkill"></param>
        /// <param name="sectionIdx"></param>
        /// <param name="dest"></param>
        /// <param name="execTime"></param>
        public void SetMoveParam(int idSkill, int sectionIdx, Vector3 dest, float execTime)
        {
            this.mIDSkill = idSkill;
            this.mSectId = sectionIdx;

            this.mDestPos = dest;

            this.mDirection = dest - this.mPlayer.GetPos();
            this.mSpeed = this.mDirection.magnitude / execTime;
            this.mDirection.y = 0;
        }

        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="deltaTime"></param>
        /// <returns></returns>
        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            Vector3 curpos = this.mPlayer.GetPos();
            //是否到达冲刺点
            Vector3 delta = this.mDestPos - curpos;
            float deltaPow = delta.sqrMagnitude;
            float fRun = this.mSpeed * deltaTime;

            if (deltaPow <= fRun * fRun)
            {
                this.Finish();
            }
            else
            {
                delta = delta.normalized;
                this.mPlayer.Motor.DoSimpleMove(deltaTime, delta, this.mSpeed, true, !mPlayer.IsModelHide, false);
            }

            return true;
        }

        /// <summary>
        /// 立刻完成
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            this.mIsFinished = true;
            
            this.mPlayer.SetPos(this.mDestPos);
            this.mPlayer.SetDirection(this.mDirection);
        }

        /// <summary>
        /// 立刻取消
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();
            this.mPlayer.SetPos(this.mDestPos);
            this.mPlayer.SetDirection(this.mDirection);

        }

    }//end of class EPWorkScrollAhead
}//end of namespace
