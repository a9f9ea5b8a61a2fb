/*
 * Keeps the host player idle. While airborne it lets the motor finish the fall with a zero move;
 * otherwise it plays an idle action at random intervals.
 */
using System;
using UnityEngine;
namespace EvteVex
{
	class HPWorkStand : HPWork
	{
		private long mNextIdleTick;

		public HPWorkStand(HPWorkManager workMan) : base(HP_WORK.STAND, workMan)
		{
			mTransMask = 4294967295U;
			Reset();
			// Int Random.Range excludes the upper bound, so the delay is 10000 to 19999 ticks;
			// OnFirstTick draws it again.
			mNextIdleTick = TimeMan.CurrentTick + UnityEngine.Random.Range(10000, 20000);
		}

		public override void Reset()
		{
			base.Reset();
		}

		protected override void OnFirstTick()
		{
			base.OnFirstTick();
			mNextIdleTick = TimeMan.CurrentTick + UnityEngine.Random.Range(10000, 20000);
		}

		public override bool Update(float deltaTime)
		{
			base.Update(deltaTime);

            if (mPlayer.Motor && !mPlayer.Motor.grounded)
            {
                mPlayer.Motor.DoMove(deltaTime, Vector3.zero, 0f, false, null, false);
                mPlayer.HostMoveCtrl.UpdateMoveStamp(mPlayer.Motor.grounded);
                mPlayer.StopMoveAction();
            }
            else if (mNextIdleTick <= TimeMan.CurrentTick)
            {
                if (mPlayer.ActiveCharacter != null)
                {
                    // The idle01 length times 1000 is added too, e.g. 12000 plus 2.5 gives 14500.
                    // Without an active character, the deadline stays passed and this retries each
                    // tick.
                    mNextIdleTick = TimeMan.CurrentTick + UnityEngine.Random.Range(10000, 20000) + (int)(mPlayer.ActiveCharacter.GetActionTime("idle01") * 1000);
                    mPlayer.PlaySimpleAction(SIMPLE_ACTION.ACT_IDLE);
                }
            }

			return true;
		}
	}
}
