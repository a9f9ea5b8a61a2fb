/*
 * Walks an NPC in a straight line toward a destination at a given speed, tracking the distance
 * left instead of rereading the position. SetDestination fixes the direction, distance and speed
 * and passes the speed to the move action. Update_Walk steps the motor. Finish and Cancel place
 * the NPC at the destination, apply the facing and stop the move action.
 */
using UnityEngine;

namespace EvteVex
{
    class NPCWorkMove : NPCWork
    {
        private Vector3 m_vMoveDest;	// 目标位置	
        private Vector3 mDirDest;
        // 速度
        private float m_fSpeed;
        private Vector3 mCurDir;
        private float mDist;

        private bool mStopMove;

        /// <summary>
        /// Mode 2 counts as a flash move: it finishes as soon as the distance fits in one step, and
        /// the motor's fifth argument is false.
        /// </summary>
        private ushort mMode;

        public NPCWorkMove(NPCWorkManager npcWorkMan)
            : base(NPC_WORK.MOVETOPOS, npcWorkMan)
        {
            mTransMask = uint.MaxValue;
            this.Reset();
        }

        public override void Reset()
        {
            base.Reset();

            m_vMoveDest = Vector3.zero;
            this.mDirDest = Vector3.forward;
            m_fSpeed = 0;
            this.mCurDir = Vector3.zero;
            this.mDist = 0;
            this.mStopMove = false;
            this.mMode = 0;
        }

        protected override void OnFirstTick()
        {
            base.OnFirstTick();
        }

        public void SetDestination(Vector3 vDes, Vector3 dir, float fSpeed, bool bEnd = false, ushort mode = 0)
        {
            this.m_vMoveDest = vDes;
            this.mDirDest = dir;
            this.mStopMove = bEnd;
            this.mMode = mode;

            mCurDir = vDes - mNPC.GetPos();
            mDist = mCurDir.magnitude;
            mCurDir = mCurDir.normalized;
            m_fSpeed = fSpeed;

            mNPC.SetMoveActionSpeed(fSpeed);
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);
            
            Update_Walk(deltaTime);

            return true;
        }

        /// <summary>
        /// 走路位置更新
        /// </summary>
        /// <returns>true:update procedure should be continue. false: the others.</returns>
        private bool Update_Walk(float deltaTime)
        {
            bool isFlashMove = mMode == 2;
            // Example: 1 unit left at speed 5 with 0.1 ticks steps 0.5, then 0.5 fits and the walk
            // ends. Outside mode 2 the walk ends only if bEnd was set; otherwise the work stays
            // current and stops stepping.
            if (m_fSpeed <= 0 || mDist <= m_fSpeed * deltaTime)
            {
                if (isFlashMove)
                {
                    this.Finish();
                }
                else
                {
                    //最后一帧直接移过去
                    if (mStopMove)
                    {
                        Finish();
                    }
                }
            }
            else
            {
                if (mNPC.Motor)
                {
                    mNPC.Motor.DoSimpleMove(deltaTime, mCurDir, m_fSpeed, false, 
                        !isFlashMove && !mNPC.IsModelHide, false);
                }
                // The distance left shrinks even when there is no motor to move the NPC.
                mDist -= m_fSpeed * deltaTime;
            }

            return true;
        }

        /// <summary>
        /// Cancelling ends the walk at the destination, as Finish does, but does not mark the work
        /// finished.
        /// </summary>
        public override void Cancel()
        {
            // 移动中断，立即到达最终点
            mNPC.SetPos(m_vMoveDest);
            mNPC.SetDirection(mDirDest);
            mNPC.StopMoveAction();
        }

        public override void Finish()
        {
            mIsFinished = true;

            mNPC.SetPos(m_vMoveDest);
            mNPC.SetDirection(mDirDest);
            mNPC.StopMoveAction();
            
            base.Finish();
        }
    }
}
