/*
 * Behavior-tree assignment that sets the player agent's mIsLiftSign to true.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node563 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node563() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result_ = EBTStatus.BT_SUCCESS;
			// Constant true; the node returns success unconditionally.
			bool __left_result__ = true;
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mIsLiftSign = __left_result__;
			return result_;
		}
	}
}
