/*
 * Behavior-tree assignment that builds a lift action from the agent's mLiftDirection via
 * PrepareLiftAction and stores it in mTempCreateAction.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node371 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node371() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result_ = EBTStatus.BT_SUCCESS;
Agent agent___left__ = Utils.GetParentAgent(pAgent, "HPlayer");
// mLiftDirection is read at update time, so the action uses the direction held in the field when
// this node runs, and the node returns success whatever is built.
EvteVex.HPActionBase __left_result__ = ((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).PrepareLiftAction(((EvteVex.HPlayerBehaviorAgentNew) agent___left__).mLiftDirection);
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = __left_result__;
			return result_;
		}
	}
}
