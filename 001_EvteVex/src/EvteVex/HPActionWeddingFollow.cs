/*
 * Keeps the host player on another player's position: each update copies that player's position
 * onto the host and returns BT_RUNNING. With no id set, or no such player found, the action fails.
 * Cancel clears the agent's mIsWeddingFollowSign flag, and IsInterrupt reports an interruption
 * once that flag is false.
 */
using behaviac;

namespace EvteVex
{
	public class HPActionWeddingFollow : HPActionBase
	{
		private ulong mFollowPlayerId;

		public HPActionWeddingFollow(Agent pAgent) : base(pAgent)
		{
		}

		public override bool IsInterrupt()
		{
			return !((HPlayerBehaviorAgentNew)this.mAgent).mIsWeddingFollowSign;
		}

		public override void Cancel()
		{
			base.Cancel();
			((HPlayerBehaviorAgentNew)this.mAgent).mIsWeddingFollowSign = false;
		}

		public override void Reset()
		{
			base.Reset();
			mFollowPlayerId = 0;
		}

		public void SetFollowPlayerId(ulong playerId)
		{
			mFollowPlayerId = playerId;
		}

		protected override void OnFirstUpdate()
		{
            base.OnFirstUpdate();
		}

		public override EBTStatus Update()
		{
            base.Update();
			if (mFollowPlayerId != 0)
			{
				Player friend = Game.Instance.PlayerMan.GetPlayer(mFollowPlayerId);
				if (null != friend)
				{
					// The position is set directly, with no motor movement and no move stamp
					// update.
					mHostPlayer.SetPos(friend.GetPos());
					return EBTStatus.BT_RUNNING;
				}
			}
			return EBTStatus.BT_FAILURE;
		}
	}
}
