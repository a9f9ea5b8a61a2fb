/*
 * Behavior-tree action that pushes the player agent's mTempCreateAction onto the sequence list and
 * always returns success.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Action_bt_HBPlayer_Controller_1_2_node24 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node24() : 
				base()
		{
			{
				m_resultOption = EBTStatus.BT_SUCCESS;
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
// If no Prepare assignment has filled mTempCreateAction yet, its current value, possibly null, is
// pushed as is.
Agent agent____param1__ = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew) agent____param1__).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}
}
