/*
 * Runs a sub-object's activity through a two-slot priority stack of works, where slot 1 overrides
 * slot 0. When the active work ends, the manager falls back to the next lower occupied slot. A
 * work's id picks its entry in mWorks and its priority picks its slot. Starting a work into a slot
 * cancels the work that held it. Death always takes slot 1. The move work steps toward a
 * destination on each Update and snaps to it on Finish.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EvteVex
{
    public class SubObjWorkManager
    {
        /// <summary>
        /// Builds a default work for each id 0, 1 and 2 so that mWorks can be indexed by id; an id
        /// that CreateWork does not know leaves a null entry.
        /// </summary>
        public SubObjWorkManager(SubObj subObj)
        {
            mSubObj = subObj;
            mCurWork = null;
            mCurWorkPri = -1;
            mWorks = new   List<SubObjWork>();
            for (int i = 0; i < 3; ++i)
            {
                mWorks.Add(CreateWork((SUBOBJ_WORK)i));
            }
        }

        /// <summary>
        /// Replaces the mWorks entry for the work's id with the given work, then stacks it; this
        /// returns false only for a null work. iPriority must be 0 or 1, except for death.
        /// </summary>
        public bool StartWork(int iPriority, SubObjWork work)
        {
            if (work == null)
            {
                return false;
            }
            SUBOBJ_WORK eWorkID = work.GetWorkID();
            mWorks[(int)eWorkID] = work;
            return InternallyStartWork(iPriority, eWorkID);
        }
        public bool StartWork_p0(SubObjWork work)
        {
            return StartWork(0, work);
        }
        public bool StartWork_p1(SubObjWork work)
        {
            return StartWork(1, work);
        }
        /// <summary>
        /// A negative idWork finishes whatever is current; any other value finishes only a matching
        /// current work, so a request for an already replaced work does nothing. Example: Stand in
        /// slot 0 and Move current in slot 1; FinishCurWork(MOVETOPOS) clears slot 1 and makes
        /// Stand current.
        /// </summary>
        public void FinishCurWork(SUBOBJ_WORK idWork)
        {
            if (mCurWork == null)
            {
                return;
            }
            
            if ((int)idWork >= 0)
            {
                if (mCurWork == null || mCurWork.GetWorkID() != idWork)
                {
                    return;
                }
            }
            if (!mCurWork.IsFinished())
            {
                mCurWork.Cancel();
            }
            mWorkStack[mCurWorkPri] = null;
            DecCurWorkPriority();
        }

        /// <summary>
        /// Empties both slots without calling Cancel on them, then starts a new Stand at priority
        /// 0, which also replaces the Stand entry in mWorks.
        /// </summary>
        public void FinishAllWork()
        {
            for (int i = 0; i < 2; ++i)
            {
                mWorkStack[i] = null;
            }
            mCurWorkPri = -1;
            mCurWork = null;
            StartWork_p0(CreateWork(SUBOBJ_WORK.STAND));
        }
        public SubObjWork GetCurWork()
        {
            return mCurWork;
        }
        public SUBOBJ_WORK GetCurWorkID()
        {
            if (mCurWork == null)
            {
                return SUBOBJ_WORK.WORK_INVALID;
            }
            return mCurWork.GetWorkID();
        }
        public SubObjWork GetWork(int iPriority)
        {
            return mWorkStack[iPriority];
        }
        public SubObjWork GetWork_p0()
        {
            return mWorkStack[0];
        }
        public SubObjWork GetWork_p1()
        {
            return mWorkStack[1];
        }

        public SubObjWork CreateWork(SUBOBJ_WORK idWork)
        {
            SubObjWork work = null;
            switch (idWork)
            {
                case SUBOBJ_WORK.STAND:
                    work = new SubObjWorkStand(this);
                    break;
                case SUBOBJ_WORK.MOVETOPOS:
                    work = new SubObjWorkMove(this);
                    break;
                case SUBOBJ_WORK.DEAD:
                    work = new SubObjWorkDead(this);
                    break;
                default:
                    return null;
            }
            return work;
        }

        /// <summary>
        /// Only slot 1 is consulted. A matching id returns the existing work without restarting it.
        /// A refused transfer, or an id CreateWork does not know, yields null.
        /// </summary>
        public SubObjWork TryTransferTo(SUBOBJ_WORK work)
        {
            SubObjWork pCurWork = GetWork_p1();
            if (pCurWork == null)
            {
                SubObjWork pTransferWork = CreateWork(work);
                StartWork_p1(pTransferWork);
                return pTransferWork;
            }
            else if (pCurWork.GetWorkID() == work)
            {
                return pCurWork;
            }
            else if (pCurWork.CanTransferTo(work))
            {
                SubObjWork pTransferWork = CreateWork(work);
                StartWork_p1(pTransferWork);
                return pTransferWork;
            }
            return null;
        }

        public SubObj GetSubObj()
        {
            return mSubObj;
        }

        /// <summary>
        /// Death ignores iPriority: it cancels and replaces slot 1 and leaves slot 0 alone. For
        /// other works, tempWork remembers the old occupant, which is already cancelled, so that it
        /// is not cancelled twice when it was also current. A work started below the current
        /// priority waits in its slot until the higher slots finish.
        /// </summary>
        protected bool InternallyStartWork(int iPriority, SUBOBJ_WORK iWork)
        {
            if (iWork == SUBOBJ_WORK.DEAD)
            {
                for (int i = 1; i < 2; ++i)
                {
                    if (mWorkStack[i] != null)
                    {
                        mWorkStack[i].Cancel();
                        mWorkStack[i] = null;
                    }
                }
                mWorkStack[1] = mWorks[(int)iWork];
                mCurWork = mWorkStack[1];
                mCurWorkPri = 1;
            }
            else
            {
                SubObjWork tempWork = mWorkStack[iPriority];
                if (mWorkStack[iPriority] != null)
                {
                    mWorkStack[iPriority].Cancel();
                }
                mWorkStack[iPriority] = mWorks[(int)iWork];
                if (iPriority >= mCurWorkPri)
                {
                    if (mCurWork != null && mCurWork != tempWork && !mCurWork.IsFinished())
                    {
                        mCurWork.Cancel();
                    }
                    mCurWork = mWorkStack[iPriority];
                    mCurWorkPri = iPriority;
                }
            }
            return true;
        }

        /// <summary>
        /// Adopts the first occupied slot below the one just finished; if there is none, the result
        /// is a null work at priority -1.
        /// </summary>
        protected void DecCurWorkPriority()
        {
            int iBeginPri = mCurWorkPri - 1;
            mCurWorkPri = -1;
            mCurWork = null;
            for (int i = iBeginPri; i >= 0; --i)
            {
                if (mWorkStack[i] != null)
                {
                    mCurWorkPri = i;
                    mCurWork = mWorkStack[i];
                    return;
                }
            }

        }
        protected SubObj mSubObj;
        protected SubObjWork mCurWork;
        /// <summary>
        /// -1 means nothing is running; otherwise this is the slot that mCurWork came from.
        /// </summary>
        protected int mCurWorkPri;
        protected List<SubObjWork> mWorks;
        protected SubObjWork[] mWorkStack = new SubObjWork[2];
    }

    class SubObjWorkDead : SubObjWork
    {
        public SubObjWorkDead(SubObjWorkManager workMan)
            : base(SUBOBJ_WORK.DEAD, workMan)
        {
            // Death clears mTransMask, while Move and Stand set all 32 bits of it.
            mTransMask = 0;
            Reset();
        }
        override public void Reset()
        {
            mIsMoving = false;
            base.Reset();
        }

        #region 功能 override                     
        protected override void OnFirstTick()
        {
            base.OnFirstTick();
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);
            return true;
        }
        #endregion
        private Vector3 mDestPos;
        private bool mIsMoving;
    }
    class SubObjWorkMove : SubObjWork
    {
        public SubObjWorkMove(SubObjWorkManager SubObjWorkMan)
            : base(SUBOBJ_WORK.MOVETOPOS, SubObjWorkMan)
        {
            mTransMask = 0xffffffff;
            Reset();
        }

        override public void Reset()
        {
            base.Reset();
            m_vMoveDest = Vector3.zero;
            mDirDest = Vector3.forward;
            m_fSpeed = 0.0f;
            mCurDir = Vector3.zero;
            mStopMove = false;
            mMode = 0;
        }

        #region 功能 override
        protected override void OnFirstTick()
        {
            base.OnFirstTick();
        }

        /// <summary>
        /// In mode 2, reaching the destination always finishes the work; in other modes bEnd
        /// decides. Speed starts at 0 after Reset and is set through Speed.
        /// </summary>
        public void SetDestination(Vector3 vDes, Vector3 dir, bool bEnd = false, ushort mode = 0)
        {
            m_vMoveDest = vDes;
            mDirDest = dir;
            mStopMove = bEnd;
            mMode = mode;
        }

        override public bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            Update_Walk(deltaTime);
            return true;
        }

        /// <summary>
        /// Compares squared distances: with speed 5 and deltaTime 0.02 the step is 0.1, so a
        /// remaining 0.08 (0.0064 &lt; 0.01) counts as arrived. A speed of 0 or less counts as
        /// arrived at any distance, so Finish snaps straight to the destination.
        /// </summary>
        private bool Update_Walk(float deltaTime)
        {
            bool dirMove = mMode == 2;
            float iMovingSpeed = m_fSpeed;
            Vector3 vCurPos = mSubObj.GetPos();
            mCurDir = m_vMoveDest - vCurPos;
            float fMoveSqrDist = mCurDir.sqrMagnitude;
            mCurDir = mCurDir.normalized;
            float moveDistDealt = iMovingSpeed * deltaTime;
            if (iMovingSpeed <= 0.0f || fMoveSqrDist <= (moveDistDealt * moveDistDealt))
            {
                if (dirMove)
                {
                    Finish();
                }
                else if (mStopMove)
                {
                    Finish();
                    return true;
                }
            }
            else
            {
                if (mSubObj.Motor)
                {
                    mSubObj.Motor.DoSimpleMove(deltaTime, mCurDir, iMovingSpeed, true, !dirMove);
                }
                mSubObj.SetMoveActionSpeed(m_fSpeed);
            }
            return true;
        }

        /// <summary>
        /// Unlike Finish, this keeps the current position and leaves mIsFinished unset.
        /// </summary>
        public override void Cancel()
        {
            mSubObj.SetDirection(mDirDest);
            mSubObj.StopMoveAction();
        }

        public override void Finish()
        {
            mIsFinished = true;
            mSubObj.SetPos(m_vMoveDest);
            mSubObj.SetDirection(mDirDest);
            mSubObj.StopMoveAction();
            base.Finish();
        }
        #endregion

        #region field
        private Vector3 m_vMoveDest;
        private Vector3 mDirDest;
        private float m_fSpeed;
        private Vector3 mCurDir;
        private bool mStopMove;
        private ushort mMode;
        public float Speed
        {
            //Get current move speed.
            get { return m_fSpeed; }
            //Set current move speed.
            set { m_fSpeed = value; }
        }
        #endregion	
    }
    class SubObjWorkStand : SubObjWork
    {
        public SubObjWorkStand(SubObjWorkManager workMan)
            : base(SUBOBJ_WORK.STAND, workMan)
        {
            mTransMask = 0xffffffff;
            Reset();
        }

        #region 功能 override                     
        protected override void OnFirstTick()
        {
            base.OnFirstTick();
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);
            return true;
        }
        #endregion
    }
}
