/*
 * Runs the state machine for one player. It pools one work object per work id, indexed by the id's
 * integer value, and keeps a two-slot stack where slot 1 outranks slot 0. The current work is the
 * one in the highest occupied slot. TryTransferTo asks the slot's occupant whether the switch is
 * allowed, reuses the pooled work after a Reset and installs it through StartWork and
 * InternallyStartWork. FinishCurWork empties the current slot and falls back to the next lower
 * one, and DEAD always takes slot 1.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    ///<summary>
    ///玩家工作管理器
    ///</summary>
    public class EPWorkManager
    {
        private ElsePlayer mPlayer;
        protected EPWork mCurWork;
        protected int mCurWorkPri;
        protected List<EPWork> mWorks;
        /// <summary>
        /// The index is the priority; only 0 and 1 exist.
        /// </summary>
        protected EPWork[] mWorkStack = new EPWork[2];

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="player"></param>
        public EPWorkManager(ElsePlayer player)
        {
            this.mPlayer = player;
            this.mCurWork = null;
            this.mCurWorkPri = -1;

            this.mWorks = new List<EPWork>();
            // While the list fills, mWorks.Count equals i, so CreateWork finds no pooled entry and
            // takes its switch to build a new work.
            for (int i = 0; i < 9; i++)
                this.mWorks.Add(this.CreateWork((EP_WORK)i));
        }

        /// <summary>
        /// 重置宿主
        /// </summary>
        /// <param name="player"></param>
        public void ResetHost(ElsePlayer player)
        {
            // Works already in the pool are kept. Only the stack and the current work are cleared,
            // and they are not cancelled.
            this.mPlayer = player;
            this.mCurWork = null;
            this.mCurWorkPri = -1;

            for (int i = 0; i < 2; i++)
                this.mWorkStack[i] = null;
        }

        /// <summary>
        /// 获取宿主
        /// </summary>
        /// <returns></returns>
        public ElsePlayer GetPlayer()
        {
            return this.mPlayer;
        }

        /// <summary>
        /// 启动工作
        /// </summary>
        /// <param name="iPriority">优先级,越大优先级越高</param>
        /// <param name="work"></param>
        /// <returns></returns>
        public bool StartWork(int iPriority, EPWork work)
        {
            if (work == null)
            {
                return false;
            }

            EP_WORK id = work.GetWorkID();
            // The given instance replaces the pooled one for its id, so a work built elsewhere is
            // what CreateWork returns from then on.
            this.mWorks[(int)id] = work;

            // InternallyStartWork always returns true, so false here means only that the work was
            // null.
            return this.InternallyStartWork(iPriority, id);
        }

        /// <summary>
        /// 启动0号工作
        /// </summary>
        /// <param name="work"></param>
        /// <returns></returns>
        public bool StartWork_p0(EPWork work)
        {
            return this.StartWork(0, work);
        }

        /// <summary>
        /// 启动1号工作
        /// </summary>
        /// <param name="work"></param>
        /// <returns></returns>
        public bool StartWork_p1(EPWork work)
        {
            return this.StartWork(1, work);
        }

        /// <summary>
        /// 完成当前工作
        /// </summary>
        public void FinishCurWork(EP_WORK idWork)
        {
            if (this.mCurWork == null) return;
            // A negative id skips the match and finishes whatever is current. Otherwise, a
            // different current work is left alone.
            if (idWork >= 0)
            {
                if (this.mCurWork == null || this.mCurWork.GetWorkID() != idWork)
                    return;
            }

            // Only unfinished works are cancelled, so a work that already finished does not also
            // run its cancel logic.
            if (!this.mCurWork.IsFinished()) this.mCurWork.Cancel();

            this.mWorkStack[this.mCurWorkPri] = null;
            this.DecCurWorkPriority();
        }

        /// <summary>
        /// 完成所有工作
        /// </summary>
        public void FinishAllWork()
        {
            for (int i = 0; i < 2; i++)
                this.mWorkStack[i] = null;

            this.mCurWorkPri = -1;
            this.mCurWork = null;

            // Both slots are dropped without Cancel, then STAND starts at priority 0 after a fresh
            // Reset.
            this.TryTransferTo(EP_WORK.STAND, EP_WORK_PRI.PRIORITY_0);
        }

        /// <summary>
        /// 尝试切换工作
        /// </summary>
        /// <param name="work"></param>
        /// <param name="pri"></param>
        /// <returns></returns>
        public EPWork TryTransferTo(EP_WORK work, EP_WORK_PRI pri = EP_WORK_PRI.PRIORITY_1)
        {
            EPWork preWork = null;
            if (pri == EP_WORK_PRI.PRIORITY_0) preWork = this.GetWork_p0();
            else preWork = this.GetWork_p1();

            if (preWork == null)
            {
                EPWork newWork = this.CreateWork(work);

                if (pri == EP_WORK_PRI.PRIORITY_0) this.StartWork_p0(newWork);
                else this.StartWork_p1(newWork);

                return newWork;
            }

            // The same id returns the running work untouched. Going through CreateWork would Reset
            // the very instance in use.
            if (preWork.GetWorkID() == work)
            {
                return preWork;
            }

            // The occupant's mask decides. DEAD is always allowed, and occupants with a zero mask,
            // such as the dead and PARAD works, refuse every other id. Null means the transfer was
            // refused and nothing changed.
            if (preWork.CanTransferTo(work))
            {
                EPWork newWork = this.CreateWork(work);

                if (pri == EP_WORK_PRI.PRIORITY_0) this.StartWork_p0(newWork);
                else this.StartWork_p1(newWork);
                return newWork;
            }

            return null;
        }

        /// <summary>
        /// 获取当前工作
        /// </summary>
        /// <returns></returns>
        public EPWork GetCurWork()
        {
            return this.mCurWork;
        }

        /// <summary>
        /// 获取当前工作ID
        /// </summary>
        /// <returns></returns>
        public EP_WORK GetCurWorkID()
        {
            if (this.mCurWork == null) return EP_WORK.WORK_INVALID;
            return this.mCurWork.GetWorkID();
        }

        /// <summary>
        /// 获取指定优先级工作
        /// </summary>
        /// <param name="iPriority"></param>
        /// <returns></returns>
        public EPWork GetWork(int iPriority)
        {
            // Indices other than 0 and 1 throw IndexOutOfRangeException.
            return this.mWorkStack[iPriority];
        }

        /// <summary>
        /// 获取0号工作
        /// </summary>
        /// <returns></returns>
        public EPWork GetWork_p0()
        {
            return this.mWorkStack[0];
        }

        /// <summary>
        /// 获取1号工作
        /// </summary>
        /// <returns></returns>
        public EPWork GetWork_p1()
        {
            return this.mWorkStack[1];
        }

        /// <summary>
        /// 内部启动工作
        /// </summary>
        /// <param name="iPriority"></param>
        /// <param name="iWork"></param>
        /// <returns></returns>
        public bool InternallyStartWork(int iPriority, EP_WORK iWork)
        {
            // DEAD ignores iPriority. Any slot-1 work is cancelled and DEAD becomes current at
            // priority 1. Slot 0 is kept, so finishing DEAD falls back to it.
            if (iWork == EP_WORK.DEAD)//死亡特殊处理
            {
                for (int i = 1; i < 2; i++)
                {
                    if (this.mWorkStack[i] != null)
                    {
                        this.mWorkStack[i].Cancel();
                        this.mWorkStack[i] = null;
                    }
                }

                this.mWorkStack[1] = this.mWorks[(int)iWork];
                this.mCurWork = this.mWorkStack[1];
                this.mCurWorkPri = 1;
            }
            else
            {
                EPWork preWork = this.mWorkStack[iPriority];
                if (preWork != null)
                {
                    // The slot's previous occupant is cancelled even when it is the same pooled
                    // instance being restarted.
                    preWork.Cancel();
                }

                this.mWorkStack[iPriority] = this.mWorks[(int)iWork];
                // A lower priority only fills its slot. Starting STAND at 0 while MOVETOPOS runs
                // at 1 leaves MOVETOPOS current until it finishes.
                if (iPriority >= this.mCurWorkPri)
                {//下一个工作启动
                    // The old current work is cancelled unless it was the slot's occupant, already
                    // cancelled above, or has already finished.
                    if (this.mCurWork != null && this.mCurWork != preWork && !this.mCurWork.IsFinished())
                    {
                        this.mCurWork.Cancel();
                    }

                    this.mCurWork = this.mWorkStack[iPriority];
                    this.mCurWorkPri = iPriority;
                }
            }
            return true;
        }

        /// <summary>
        /// 创建工作
        /// </summary>
        /// <param name="idWork"></param>
        /// <returns></returns>
        public EPWork CreateWork(EP_WORK idWork)
        {
            EPWork res = null;
            if (this.mWorks != null)
            {
                if (this.mWorks.Count > (int)idWork)
                {
                    // The pooled instance is returned after Reset, so two requests for one id give
                    // the same object and the second request resets the first.
                    res = this.mWorks[(int)idWork];
                    res.Reset();
                }
            }

            if (res == null)
            {
                switch (idWork)
                {
                    case EP_WORK.STAND:
                        res = new EPWorkStand(this);
                        break;
                    case EP_WORK.MOVETOPOS:
                        res = new EPWorkMove(this);
                        break;
                    case EP_WORK.DEAD:
                        res = new EPWorkDead(this);
                        break;
                    case EP_WORK.FLASHPATHMOVE:
                        res = new EPWorkFlashPathMove(this);
                        break;
                    case EP_WORK.CASTSKILL:
                        res = new EPWorkCastSkill(this);
                        break;
                    case EP_WORK.PARAD:
                        res = new EPWorkParad(this);
                        break;
                    case EP_WORK.HIT_EFFECT:
                        res = new EPWorkHitEffect(this);
                        break;
                    case EP_WORK.SCROLLAHEAD:
                        res = new EPWorkScrollAhead(this);
                        break;
                    case EP_WORK.KNOCKDOWN:
                        res = new EPWorkKnockDown(this);
                        break;
                }
            }
            return res;
        }

        /// <summary>
        /// 减少当前工作优先级
        /// </summary>
        protected void DecCurWorkPriority()
        {
            int iOldPri = this.mCurWorkPri - 1;

            this.mCurWorkPri = -1;
            this.mCurWork = null;

            // Scans down from just below the old priority. Leaving slot 1 with STAND in slot 0
            // makes STAND current at 0. Leaving slot 0 leaves no current work and priority -1.
            for (int i = iOldPri; i >= 0; i--)
            {
                if (this.mWorkStack[i] != null)
                {
                    this.mCurWorkPri = i;
                    this.mCurWork = this.mWorkStack[i];
                    return;
                }
            }
        }

    }//end of class EPWorkManager
}//end of namespace
