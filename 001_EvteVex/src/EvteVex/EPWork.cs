/*
 * Base for the states that a player driven by EPWorkManager runs. Each work keeps its id, its
 * manager and the player read from that manager, and inherits update, reset, finish and cancel
 * from ObjectWork. Whether the player may leave this work for another is answered from a bitmask
 * of allowed work ids that subclasses fill. SyncPosWithServer lets a subclass drift the player
 * toward ServerPos during its update.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 玩家工作基类
    /// </summary>
    public class EPWork : ObjectWork
    {
        protected EP_WORK mWorkID;
        protected EPWorkManager mWorkMan;
        protected ElsePlayer mPlayer;

        /// <summary>
        /// 构造函数
        /// </summary>
        public EPWork(EP_WORK idWork, EPWorkManager pWorkMan)
        {
            this.mWorkID = idWork;
            this.mWorkMan = pWorkMan;
            // Read once here, so later changes to the manager's host are not picked up by this
            // instance.
            this.mPlayer = pWorkMan.GetPlayer();
        }

        /// <summary>
        /// 获取工作ID
        /// </summary>
        /// <returns></returns>
        public EP_WORK GetWorkID()
        {
            return this.mWorkID;
        }

        /// <summary>
        /// 检查是否能切换工作
        /// </summary>
        /// <param name="work"></param>
        /// <returns></returns>
        public virtual bool CanTransferTo(EP_WORK work)
        {
            if (work == EP_WORK.DEAD)
            {
                return true;
            }

            // Bit n of mTransMask allows work id n, so id 3 tests 1 << 3 = 8. DEAD passes even
            // with an empty mask.
            return ((1 << (int)work) & this.mTransMask) > 0;
        }

        /// <summary>
        /// 增加切换工作
        /// </summary>
        /// <param name="work"></param>
        protected void AddTranWork(EP_WORK work)
        {
            this.mTransMask |= (uint)(1 << (int)work);
        }

        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="deltaTime"></param>
        /// <returns></returns>
        public override bool Update(float deltaTime)
        {
            return base.Update(deltaTime);
        }

        protected void SyncPosWithServer(float deltaTime)
        {
            Vector3 drag = this.mPlayer.ServerPos - this.mPlayer.GetPos();
            float dist = drag.magnitude;
            if (dist > 0.001f)//server movement delta
            {
                // The player moves at most 10 units per second and never past ServerPos: with dist
                // 0.05 and deltaTime 0.02, the step of 0.2 is capped to 0.05.
                float totalRun = 10.0f * deltaTime;
                if (totalRun > dist)
                {
                    totalRun = dist;
                }
                this.mPlayer.SetPos(this.mPlayer.GetPos() + drag.normalized * (totalRun));
            }
        }

    }//end of EPWork

}//end of namespace
