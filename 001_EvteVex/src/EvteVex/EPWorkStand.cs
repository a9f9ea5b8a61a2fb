/*
 * Idle state that plays the idle action at random intervals while the player stands.
 */
using System;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 站立工作
    /// </summary>
    public class EPWorkStand : EPWork
    {
        private long mNextIdleTick;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="epWorkMan"></param>
        public EPWorkStand(EPWorkManager epWorkMan)
            : base(EP_WORK.STAND, epWorkMan)
        {
            this.mTransMask = UInt32.MaxValue;
            this.Reset();
        }

        /// <summary>
        /// 第一次tick回调
        /// </summary>
        protected override void OnFirstTick()
        {
            base.OnFirstTick();

            // Random.Range with ints excludes the upper bound, so the first idle comes 10000 to
            // 19999 ticks after the first tick.
            mNextIdleTick = TimeMan.CurrentTick + UnityEngine.Random.Range(10000,20000);
        }

        /// <summary>
        /// 回调
        /// </summary>
        /// <param name="deltaTime"></param>
        /// <returns></returns>
        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            if( mNextIdleTick <= TimeMan.CurrentTick)
            {
                if (mPlayer.ActiveCharacter != null)
                {
                    // The idle01 clip length times 1000 is added to the gap, so a 2.5 clip adds
                    // 2500 ticks. Without a character, the gap is a fixed 5000.
                    mNextIdleTick = TimeMan.CurrentTick + UnityEngine.Random.Range(10000, 20000) + (int)(mPlayer.ActiveCharacter.GetActionTime("idle01") * 1000);
                }
                else
                {
                    mNextIdleTick = TimeMan.CurrentTick + 5000;
                }
                
                mPlayer.PlaySimpleAction(SIMPLE_ACTION.ACT_IDLE);
            }

            return true;

        }//end of function Update

    }//end of class EPWorkStand
}//end of namespace
