/*
 * Behavior-tree assignment that clears the player agent's mIsTraceTalkSign.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node27 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node27() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result_ = EBTStatus.BT_SUCCESS;
			// Constant false; the node returns success unconditionally, whatever the flag held
			// before.
			bool __left_result__ = false;
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceTalkSign = __left_result__;
			return result_;
		}
	}
}
