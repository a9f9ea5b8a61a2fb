/*
 * Waits ten seconds of frame time from the first update and then succeeds, reporting an interrupt
 * once the agent's revive flag is cleared.
 */
namespace EvteVex
{
	public class HPActionRevive : HPActionBase
	{
		private float mTime;

		public HPActionRevive(behaviac.Agent pAgent): base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			return !((HPlayerBehaviorAgentNew)mAgent).mIsReviveSign;
		}

		protected override void OnFirstUpdate()
		{
			base.OnFirstUpdate();
			mTime = 10.0f;
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();

			mTime -= UnityEngine.Time.deltaTime;
			if (mTime <= 0.0f)
			{
				return behaviac.EBTStatus.BT_SUCCESS;
			}

			return behaviac.EBTStatus.BT_RUNNING;
		}
	}

}
