/*
 * Behavior-tree assignment that clears the player agent's mIsRise flag.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node133 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node133() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result_ = EBTStatus.BT_SUCCESS;
			// Once this is false, the condition node testing mIsRise == true returns failure.
			bool __left_result__ = false;
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mIsRise = __left_result__;
			return result_;
		}
	}
}
