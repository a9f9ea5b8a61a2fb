/*
 * Behavior-tree action that pushes the player agent's mTempCreateAction onto the parallel list and
 * returns success on every update.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Action_bt_HBPlayer_Controller_1_2_node443 : Action
	{
		public Action_bt_HBPlayer_Controller_1_2_node443() : 
				base()
		{
			{
				m_resultOption = EBTStatus.BT_SUCCESS;
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
// The parallel counterpart of the sequence pushes; the matching removal uses
// RemoveActionFromParallelList with the same field.
Agent agent____param1__ = Utils.GetParentAgent(pAgent, "HPlayer");
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).PushParallelAction(((EvteVex.HPlayerBehaviorAgentNew) agent____param1__).mTempCreateAction);
			return EBTStatus.BT_SUCCESS;
		}
	}
}
