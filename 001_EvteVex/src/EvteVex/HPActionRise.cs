/*
 * Lifts the host player straight up by the configured RiseHeight while the agent's rise flag is
 * set. The goal is fixed from the current position on the first update, then each tick moves up at
 * the host's speed until within one step, where it stops and succeeds.
 */
using UnityEngine;

namespace EvteVex
{
	public class HPActionRise: HPActionBase
	{
		private Vector3 mDesPos = new Vector3();

		public HPActionRise(behaviac.Agent pAgent): base(pAgent) { }

		public override bool IsInterrupt()
		{
			return !((HPlayerBehaviorAgentNew)mAgent).mIsRiseSign;
		}

		protected override void OnFirstUpdate()
		{
			base.OnFirstUpdate();
			mDesPos = mHostPlayer.GetPos() + new Vector3(0, DataContainer.Instance.getConstCfg().RiseHeight, 0);
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();
			float dt = Mathf.Min(TimeMan.DeltaTime, 1.0f);
			float speed = mHostPlayer.Speed;
			float fStep = speed * dt;

			// Example: speed 4 and dt 0.05 give a 0.2 step; the action finishes once 0.2 or less
			// remains, without snapping to mDesPos.
			if ((mDesPos - mHostPlayer.GetPos()).sqrMagnitude <= fStep * fStep)
			{
				mHostPlayer.StopMoveAction();
				mHostPlayer.HostMoveCtrl.UpdateMoveStamp(true);

				return behaviac.EBTStatus.BT_SUCCESS;
			}
			else
			{
				mHostPlayer.Motor.DoMove(dt, Vector3.up, speed, !mHostPlayer.IsLockingTarget, mHostPlayer.LockTargetObject, mHostPlayer.IsFlying);
			}

			mHostPlayer.HostMoveCtrl.UpdateMoveStamp(false);

			return behaviac.EBTStatus.BT_RUNNING;
		}
	}
}
