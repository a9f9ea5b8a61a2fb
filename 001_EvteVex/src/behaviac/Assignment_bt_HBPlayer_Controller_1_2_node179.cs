/*
 * Behavior-tree assignment that records the player agent's current GetPos result as mDescendPos.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node179 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node179() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result_ = EBTStatus.BT_SUCCESS;
// This snapshot can later be snapped by GetNearestPointOnGround and then used by
// PrepareDescendAction.
UnityEngine.Vector3 __left_result__ = ((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).GetPos();
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = __left_result__;
			return result_;
		}
	}
}
