/*
 * Runs an NPC's activity as work objects held in two priority slots. NPCWorkManager builds one
 * cached work per id, and TryTransferTo checks with the work in the chosen slot, resets the cached
 * work for the new id and installs it through StartWork. InternallyStartWork makes the new work
 * current if its priority is equal to or higher than the current one; a lower-priority work waits
 * in its slot, and DEAD always takes slot 1. FinishCurWork clears the current slot and falls back
 * to the next lower occupied slot.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 工作基类
    /// </summary>
    public class NPCWork : ObjectWork
    {
        protected NPC_WORK mWorkID;
        protected NPCWorkManager mWorkMan;
        protected NPC mNPC;

        /// <summary>
        /// The NPC is read from the manager here, so a work keeps this NPC even after the manager's
        /// ResetHost.
        /// </summary>
        public NPCWork(NPC_WORK idWork, NPCWorkManager pWorkMan)
        {
            mWorkID = idWork;
            mWorkMan = pWorkMan;
            mNPC = pWorkMan.GetNPC();
        }

        public NPC_WORK GetWorkID()
        {
            return mWorkID;
        }

        /// <summary>
        /// DEAD is accepted from any work; any other target needs its bit in mTransMask. Example: a
        /// work id of 3 tests mTransMask &amp; (1 &lt;&lt; 3), the bit of value 8.
        /// </summary>
        public virtual bool CanTransferTo(NPC_WORK work)
        {
            if (work == NPC_WORK.DEAD)
            {
                return true;
            }

            return ((mTransMask & (((uint)1) << (int)work)) != 0);
        }

        /// <summary>
        /// Sets the same bit CanTransferTo tests; ids must stay below 32 to fit the uint mask.
        /// </summary>
        protected void AddTranWork(NPC_WORK work)
        {
            mTransMask |= ((uint)1) << (int)work;
        }

        public override bool Update(float deltaTime)
        {
            return base.Update(deltaTime);
        }
    }


    /// <summary>
    /// 工作管理器
    /// </summary>
    public class NPCWorkManager
    {
        protected NPC mNPC;
        protected NPCWork mCurWork;
        /// <summary>
        /// Index into mWorkStack of the current work, or -1 when none is current.
        /// </summary>
        protected int mCurWorkPri;
        protected System.Collections.Generic.List<NPCWork> mWorks;
        /// <summary>
        /// Index 0 is PRIORITY_0 and 1 is PRIORITY_1; a slot may hold a work that is not current.
        /// </summary>
        protected NPCWork[] mWorkStack = new NPCWork[2];

        public NPCWorkManager(NPC npc)
        {
            mNPC = npc;
            mCurWork = null;
            mCurWorkPri = -1;

            mWorks = new System.Collections.Generic.List<NPCWork>();
            // mWorks is assigned but empty here, so CreateWork's count check fails for each i
            // (Count equals i) and a fresh work is built. Later calls get the cached one.
            for (int i = 0; i < 8; ++i)
            {
                mWorks.Add(CreateWork((NPC_WORK)i));
            }
        }

        /// <summary>
        /// Empties both slots without cancelling their works; the cached works in mWorks are kept.
        /// </summary>
        public void ResetHost(NPC npc)
        {
            mNPC = npc;
            mCurWork = null;
            mCurWorkPri = -1;
            for (int i = 0; i < 2; i++)
            {

                mWorkStack[i] = null;
            }
        }

        /// <summary>
        /// The work replaces the cached entry for its id, so CreateWork hands out this instance
        /// from then on.
        /// </summary>
        public bool StartWork(int iPriority, NPCWork work)
        {
            if (work == null)
            {
                return false;
            }

            NPC_WORK iWork = work.GetWorkID();
            mWorks[((int)(iWork))] = work;  
            return InternallyStartWork(iPriority, iWork);
        }

        public bool StartWork_p0(NPCWork work)
        {
            return StartWork(0, work);
        }

        public bool StartWork_p1(NPCWork work)
        {
            return StartWork(1, work);
        }

        public void FinishCurWork(NPC_WORK idWork)
        {
            if (mCurWork == null)
            {
                return;
            }
            
            // 特殊处理，交给逻辑层结束
            if (idWork >= 0)
            {
                // A non-negative id must match the current work or the call is ignored; a negative
                // id finishes whatever is current.
                if (mCurWork == null || mCurWork.GetWorkID() != idWork)
                {
                    return;
                }
            }

            if (!mCurWork.IsFinished())
            {
                mCurWork.Cancel();
            }

            // Example: if the current work is at priority 1 and STAND waits in slot 0, STAND
            // becomes current at priority 0.
            mWorkStack[mCurWorkPri] = null;
            this.DecCurWorkPriority();
        }

        public void FinishAllWork()
        {
            for (int i = 0; i < 2; i++)
            {
                mWorkStack[i] = null;
            }

            mCurWorkPri = -1;
            mCurWork = null;
            // Slot 0 is now empty and the priority is -1, so STAND is created and becomes current
            // at once.
            TryTransferTo(NPC_WORK.STAND, NPC_WORK_PRI.PRIORITY_0);
        }

        public NPCWork GetCurWork()
        {
            return mCurWork;
        }

        public NPC_WORK GetCurWorkID()
        {
            if (mCurWork == null)
            {
                return NPC_WORK.WORK_INVALID;
            }
            return mCurWork.GetWorkID();
        }

        public NPCWork GetWork(int iPriority)
        {
            return mWorkStack[iPriority];
        }

        public NPCWork GetWork_p0()
        {
            return mWorkStack[0];
        }

        public NPCWork GetWork_p1()
        {
            return mWorkStack[1];
        }

        /// <summary>
        /// Resets and returns the cached work for the id, or builds one of the eight known kinds;
        /// any other id yields null. There is a single instance per id, so this resets that
        /// instance even while a slot holds it.
        /// </summary>
        public NPCWork CreateWork(NPC_WORK idWork)
        {
            NPCWork work = null;
            if (mWorks != null && mWorks.Count > (int)idWork)
            {
                work = mWorks[((int)(idWork))];
                work.Reset();
            }
            
            if (work == null)
            {
                switch (idWork)
                {
                    case NPC_WORK.STAND:
                        work = new NPCWorkStand(this);
                        break;
                    case NPC_WORK.MOVETOPOS:
                        work = new NPCWorkMove(this);
                        break;
                    case NPC_WORK.DEAD:
                        work = new NPCWorkDead(this);
                        break;
                    case NPC_WORK.CASTSKILL:
                        work = new NPCWorkCastSkill(this);
                        break;
                    case NPC_WORK.FLASHPATHMOVE:
                        work = new NPCWorkFlashPathMove(this);
                        break;
                    case NPC_WORK.SCROLLAHEAD:
                        work = new NPCWorkScrollAhead(this);
                        break;
                    case NPC_WORK.HIT_EFFECT:
                        work = new NPCWorkHitEffect(this);
                        break;
                    case NPC_WORK.KNOCKDOWN:
                        work = new NPCWorkKnockDown(this);
                        break;
                    default:
                        return null;
                }
            }

            return work;
        }

        /// <summary>
        /// 尝试转入另一个工作
        /// </summary>
        /// <returns></returns>
        public NPCWork TryTransferTo(NPC_WORK work, NPC_WORK_PRI pri = NPC_WORK_PRI.PRIORITY_1)      
        {
            // An empty slot accepts any work. If the same id is already there, it is returned
            // without a reset or restart. Otherwise the work in that slot must allow the change,
            // and null means refused; the other slot's work is not asked.
            NPCWork p = null;
            
            if (pri == NPC_WORK_PRI.PRIORITY_0) 
            {
                p = GetWork_p0();
            }
            else
            {
                p = GetWork_p1();
            }

            if (p == null)
            {
                NPCWork newWork = CreateWork(work);

                if (pri == NPC_WORK_PRI.PRIORITY_0)
                {
                    this.StartWork_p0(newWork);
                }else
                {
                    this.StartWork_p1(newWork);
                }

                return newWork;
            }

            if (p.GetWorkID() == work)
            {
                return p;
            }

            if (p.CanTransferTo(work))
            {
                NPCWork newWork = CreateWork(work);

                if (pri == NPC_WORK_PRI.PRIORITY_0)
                {
                    this.StartWork_p0(newWork);
                }
                else
                {
                    this.StartWork_p1(newWork);
                }

                return newWork; 
            }

            return null;
        }

        public NPC GetNPC()
        {
            return mNPC;
        }

        /// <summary>
        /// 启动工作
        /// </summary>
        /// <returns></returns>
        protected bool InternallyStartWork(int iPriority, NPC_WORK iWork)
        {
            // DEAD cancels and clears slot 1 and becomes current at priority 1, whatever priority
            // was asked; slot 0 is kept for DecCurWorkPriority to fall back to.
            if (iWork == NPC_WORK.DEAD)
            {
                //死亡就该停下了，还在乎后面是啥
                for (int i = 1; i < 2; ++i)
                {
                    if (mWorkStack[i] != null)
                    {
                        mWorkStack[i].Cancel();
                        mWorkStack[i] = null;
                    }
                }

                mWorkStack[1] = mWorks[((int)(iWork))];

                mCurWork = mWorkStack[1];
                mCurWorkPri = 1;
                return true;
            }



            // lastWork is cancelled here, so below it is skipped even if it was the current work.
            NPCWork lastWork = mWorkStack[iPriority];
            if (mWorkStack[iPriority] != null) {
                mWorkStack[iPriority].Cancel();
            }
            mWorkStack[iPriority] = mWorks[((int)(iWork))];

            //以下代码主要考虑是否中断当前工作
            // 	优先级高的中断优先级低的
            //	相同优先级的只中断已完成的工作
            //	相比当前优先级高才中断当前工作，相等时无效
            if (iPriority >= mCurWorkPri)
            {
                // Example: with MOVETOPOS current at priority 1, starting STAND at 0 only fills
                // slot 0 and MOVETOPOS stays current.
                if (mCurWork != null && mCurWork != lastWork && !mCurWork.IsFinished())
                {
                    mCurWork.Cancel();
                }

                mCurWork = mWorkStack[iPriority];
                mCurWorkPri = iPriority;
            }

            return true;
        }

        /// <summary>
        /// Searches down from the slot below the old priority; if every slot is empty, there is no
        /// current work and the priority is -1.
        /// </summary>
        protected void DecCurWorkPriority()
        {
            int priority = mCurWorkPri - 1;
            mCurWorkPri = -1;
            mCurWork = null;
            for (int i = priority; i >= 0; --i)
            {
                if (mWorkStack[i] != null)
                {
                    mCurWorkPri = i;
                    mCurWork = mWorkStack[i];
                    break;
                }
            }
        }
    }

}
