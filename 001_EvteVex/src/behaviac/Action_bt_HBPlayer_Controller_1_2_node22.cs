/*
 * Behavior-tree action that removes the player agent's current mTempCreateAction from the sequence
 * list; both the constructor's result option and the update return success.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Action_bt_HBPlayer_Controller_1_2_node22 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node22() : 
				base()
		{
			{
				m_resultOption = EBTStatus.BT_SUCCESS;
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
// Two separate lookups of the "HPlayer" parent supply the target agent and the action argument;
// both refer to the same agent.
Agent agent____param1__ = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew) agent____param1__).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}
}
