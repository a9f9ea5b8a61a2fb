/*
 * Behavior-tree assignment that builds a navmesh move action and stores it in mTempCreateAction,
 * where the push action nodes pick it up.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node489 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node489() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result_ = EBTStatus.BT_SUCCESS;
// Four lookups resolve the same "HPlayer" parent agent; agent___left__ supplies both mMapId and
// mMoveRequestId.
Agent agent___left__ = Utils.GetParentAgent(pAgent, "HPlayer");
Agent agent___right__ = Utils.GetParentAgent(pAgent, "HPlayer");
Agent agent___right__1 = Utils.GetParentAgent(pAgent, "HPlayer");
Agent agent___right__2 = Utils.GetParentAgent(pAgent, "HPlayer");
// Arguments in order: map id, destination mDes, post-move callback, post-move action, then request
// id, all read from fields at update time, so they must be set before this node runs.
EvteVex.HPActionBase __left_result__ = ((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).PrepareNavmeshMoveAction(((EvteVex.HPlayerBehaviorAgentNew) agent___left__).mMapId, ((EvteVex.HPlayerBehaviorAgentNew) agent___right__).mDes, ((EvteVex.HPlayerBehaviorAgentNew) agent___right__1).mMovePostCallback, ((EvteVex.HPlayerBehaviorAgentNew) agent___right__2).mMovePostAction, ((EvteVex.HPlayerBehaviorAgentNew) agent___left__).mMoveRequestId);
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = __left_result__;
			return result_;
		}
	}
}
