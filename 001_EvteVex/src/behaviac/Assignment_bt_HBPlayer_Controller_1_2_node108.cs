/*
 * Behavior-tree assignment that builds a fly action with PrepareFlyAction and stores it in
 * mTempCreateAction, the field the push and remove action nodes read.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node108 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node108() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result_ = EBTStatus.BT_SUCCESS;
// Success is returned whatever PrepareFlyAction yields, including null.
EvteVex.HPActionBase __left_result__ = ((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).PrepareFlyAction();
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = __left_result__;
			return result_;
		}
	}
}
