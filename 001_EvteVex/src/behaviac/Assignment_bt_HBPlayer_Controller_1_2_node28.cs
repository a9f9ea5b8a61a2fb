/*
 * Behavior-tree assignment that clears the player agent's mIsTraceGatherSign.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node28 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node28() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result_ = EBTStatus.BT_SUCCESS;
			// Constant false, written unconditionally; the node's result is always success.
			bool __left_result__ = false;
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceGatherSign = __left_result__;
			return result_;
		}
	}
}
