/*
 * Behavior-tree assignment that builds a descend action from the stored mDescendPos via
 * PrepareDescendAction and keeps it in mTempCreateAction for later push nodes.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node152 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node152() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result_ = EBTStatus.BT_SUCCESS;
Agent agent___left__ = Utils.GetParentAgent(pAgent, "HPlayer");
// The position is read before the result is written, so it is whatever the GetPos or
// GetNearestPointOnGround assignments last stored in mDescendPos.
EvteVex.HPActionBase __left_result__ = ((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDescendAction(((EvteVex.HPlayerBehaviorAgentNew) agent___left__).mDescendPos);
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = __left_result__;
			return result_;
		}
	}
}
