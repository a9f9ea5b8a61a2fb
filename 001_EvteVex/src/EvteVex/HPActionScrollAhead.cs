/*
 * Moves the host in a straight line to a destination within a given time. SetDes must run before
 * the action, turning the current distance and the time into a constant speed. Update steps toward
 * the point until one step would reach it, then snaps there and clears the agent's scroll-ahead
 * flag.
 */
using UnityEngine;

namespace EvteVex
{
	public class HPActionScrollAhead : HPActionBase
	{
		private Vector3 mDes = new Vector3();
		private float mTime;
		private float mSpeed;
		
		public HPActionScrollAhead(behaviac.Agent pAgent): base(pAgent){}

		public void SetDes(Vector3 pos, float time)
		{
			mDes = pos;
			mTime = time;
			// Example: 12 units to cover in 3 seconds gives speed 4.
			mSpeed = Vector3.Distance(mHostPlayer.GetPos(), mDes) / mTime;
		}

		public override void Reset()
		{
			base.Reset ();
			// 不重置目的地与时间，由上层重置
		}

		public override bool IsInterrupt()
		{
			return !((HPlayerBehaviorAgentNew)mAgent).mScrollAheadSign;
		}

		public override void Cancel()
		{
			base.Cancel();

			((HPlayerBehaviorAgentNew)mAgent).mScrollAheadSign = false;
		}

		/// <summary>
		/// Snaps to the destination and stops, but leaves the scroll-ahead flag as it is.
		/// </summary>
		public void ForceStop()
		{
			mHostPlayer.SetPos(mDes);
			mHostPlayer.StopMoveAction();
		}
		
		public override behaviac.EBTStatus Update()
		{
			base.Update();
			Vector3 pos = mHostPlayer.GetPos();
			Vector3 vecMove = mDes - pos;
			float fStep = mSpeed * Time.deltaTime;
			if(vecMove.sqrMagnitude <= fStep * fStep)
			{
				mHostPlayer.SetPos(mDes);

				((HPlayerBehaviorAgentNew)mAgent).mScrollAheadSign = false;
				return behaviac.EBTStatus.BT_SUCCESS;
			}

			mHostPlayer.Motor.DoSimpleMove(TimeMan.DeltaTime, vecMove.normalized, mSpeed, true, true, false);

			return behaviac.EBTStatus.BT_RUNNING;
		}
	}
}
