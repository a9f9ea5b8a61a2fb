/*
 * Specializes the trace action for walking up to something to pick it up. Each check resolves the
 * target id as an NPC, another player or a dynamic object, refreshes the position being traced
 * toward, and stops the host once the agent reports it is within pick-up touch range. A vanished
 * target or a reached one clears the agent's trace-pick-up flag, which IsInterrupt then reports as
 * an interrupt; Cancel and OnFinish clear the same flag.
 */
using UnityEngine;

namespace EvteVex
{
	public class HPActionPickTrace : HPActionTrace
	{
        public HPActionPickTrace(behaviac.Agent pAgent) : base(pAgent) { }

		public override bool IsInterrupt()
		{
			return !((HPlayerBehaviorAgentNew)mAgent).mIsTracePickUpSign;
		}

		public override void Cancel()
		{
			base.Cancel();

			((HPlayerBehaviorAgentNew)mAgent).mIsTracePickUpSign = false;
		}

		protected override void OnFinish()
		{
			base.OnFinish();

			((HPlayerBehaviorAgentNew)mAgent).mIsTracePickUpSign = false;
		}

        /// <summary>
        /// Returns ETR_FAILED when the object for the id is gone, zeroing the id. Returns
        /// ETR_SUCCESS when in range, and ETR_UNDEFINED while out of range or when the id is none
        /// of the three kinds.
        /// </summary>
        protected override ETouchResult CanTouch()
		{
			HPlayerBehaviorAgentNew agent = (HPlayerBehaviorAgentNew)mAgent;

			if (Global.ISNPCID(mIDTarget))
			{
                NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(mIDTarget);
				if (null == npc)
				{
					mHostPlayer.StopMoveAction();
					mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					mIDTarget = 0;
					((HPlayerBehaviorAgentNew)mAgent).mIsTracePickUpSign = false;

					return ETouchResult.ETR_FAILED;
				}

				mTargetPos = npc.ServerPos;
				// For NPC and dynamic object targets only the host's own flying state decides
				// this.
				mCurrentTwoOnGround = !mHostPlayer.IsFlying;

				if (agent.CanTouchArea(npc.DistToHost, npc.TouchRadius, TRACE_REASON.PICKUP))
				{
					mHostPlayer.StopMoveAction();
					mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);

					((HPlayerBehaviorAgentNew)mAgent).mIsTracePickUpSign = false;
					return ETouchResult.ETR_SUCCESS;
				}
			}
			else if (Global.ISPLAYERID(mIDTarget))
			{
				ElsePlayer player = Singleton<Game>.Instance.PlayerMan.GetElsePlayer(mIDTarget);
				if (null == player)
				{
					mHostPlayer.StopMoveAction();
					mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					mIDTarget = 0;
					((HPlayerBehaviorAgentNew)mAgent).mIsTracePickUpSign = false;

					return ETouchResult.ETR_FAILED;
				}

				mTargetPos = player.ServerPos;
				// For players, both sides must be off the air, and the target's flying state is
				// recorded as well.
				mCurrentTwoOnGround = !player.IsFlying && !mHostPlayer.IsFlying;
				mTargetIsFlying = player.IsFlying;

				if (agent.CanTouchArea(player.DistToHost, player.TouchRadius, TRACE_REASON.PICKUP))
				{
					mHostPlayer.StopMoveAction();
					mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);

					((HPlayerBehaviorAgentNew)mAgent).mIsTracePickUpSign = false;
					return ETouchResult.ETR_SUCCESS;
				}
			}
			else if (Global.ISMATTERID(mIDTarget))
			{
				DynamicObject matter = Singleton<Game>.Instance.DyObjectMan.GetDynamicObject(mIDTarget);
				if (null == matter)
				{
					mHostPlayer.StopMoveAction();
					mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);
					mIDTarget = 0;
					((HPlayerBehaviorAgentNew)mAgent).mIsTracePickUpSign = false;

					return ETouchResult.ETR_FAILED;
				}

				mTargetPos = matter.ServerPos;
				mCurrentTwoOnGround = !mHostPlayer.IsFlying;

				if (agent.CanTouchArea(matter.DistToHost, matter.TouchRadius, TRACE_REASON.PICKUP))
				{
					mHostPlayer.StopMoveAction();
					mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);

					((HPlayerBehaviorAgentNew)mAgent).mIsTracePickUpSign = false;
					return ETouchResult.ETR_SUCCESS;
				}
			}

			return ETouchResult.ETR_UNDEFINED;
		}
	}
}
