/*
 * Behavior-tree assignment that builds a death action with PrepareDeadAction and stores it in
 * mTempCreateAction for the push nodes.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node34 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node34() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result_ = EBTStatus.BT_SUCCESS;
// Returns success whatever PrepareDeadAction yields; the mIsDead condition node is separate and is
// not consulted here.
EvteVex.HPActionBase __left_result__ = ((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDeadAction();
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = __left_result__;
			return result_;
		}
	}
}
