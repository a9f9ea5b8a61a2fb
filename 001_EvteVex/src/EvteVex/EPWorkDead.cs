using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 死亡工作
    /// </summary>
    internal class EPWorkDead : EPWork
    {
        public EPWorkDead(EPWorkManager workMan)
            : base(EP_WORK.DEAD, workMan)
        {
            // Mask 0 blocks every switch except DEAD, which CanTransferTo always allows.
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

        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="deltaTime"></param>
        /// <returns></returns>
        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);
            // The body keeps easing to the server position; this work never marks itself finished.
            SyncPosWithServer(deltaTime);


            return true;
        }

    }//end of class EPWorkDead

}//end of namespace
