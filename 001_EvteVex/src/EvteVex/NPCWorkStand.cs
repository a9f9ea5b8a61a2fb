/*
 * Keeps an NPC standing in place and plays an idle action at random intervals. The next idle time
 * is scheduled 10 to 20 seconds ahead on construction, again on the first tick, and again after
 * each idle.
 */
using System;
using UnityEngine;

namespace EvteVex
{
    // 原地站立的 work
    class NPCWorkStand : NPCWork
    {
        /// <summary>
        /// Tick at which the next idle plays; the ×1000 factors treat ticks as milliseconds.
        /// </summary>
        private long mNextIdleTick;

        public NPCWorkStand(NPCWorkManager workMan) : base(NPC_WORK.STAND, workMan)
        {
            mTransMask = 0xffffffff;
            Reset();
            mNextIdleTick = TimeMan.CurrentTick + UnityEngine.Random.Range(10 * 1000, 20 * 1000);
        }

        protected override void OnFirstTick()
        {
            base.OnFirstTick();
            mNextIdleTick = TimeMan.CurrentTick + UnityEngine.Random.Range(10 * 1000, 20 * 1000);
        }

        public override bool Update(float deltaTime)
        {
            base.Update(deltaTime);

            if (TimeMan.CurrentTick >= mNextIdleTick)
            {
                // Adding the idle clip's length starts the next wait after the clip ends. Without
                // a character, a flat 5000 ticks is used instead.
                if( mNPC.ActiveCharacter != null )
                    mNextIdleTick = TimeMan.CurrentTick + UnityEngine.Random.Range(10 * 1000, 20 * 1000) + (int)(mNPC.ActiveCharacter.GetActionTime("idle01") * 1000);
                else
                    mNextIdleTick = TimeMan.CurrentTick + 5000;

                mNPC.PlaySimpleAction(SIMPLE_ACTION.ACT_IDLE);
            }

            return true;
        }
    }

}
