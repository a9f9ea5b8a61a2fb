/*
 * Behavior-tree assignment that replaces mDescendPos with the GetNearestPointOnGround result for
 * that same position.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node370 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node370() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result_ = EBTStatus.BT_SUCCESS;
Agent agent___left__ = Utils.GetParentAgent(pAgent, "HPlayer");
// The argument is read before the assignment, so the old mDescendPos, for example a GetPos
// snapshot, goes in and the returned point overwrites it for PrepareDescendAction.
UnityEngine.Vector3 __left_result__ = ((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).GetNearestPointOnGround(((EvteVex.HPlayerBehaviorAgentNew) agent___left__).mDescendPos);
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = __left_result__;
			return result_;
		}
	}
}
