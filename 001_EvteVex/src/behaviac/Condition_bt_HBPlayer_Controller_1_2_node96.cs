/*
 * Behavior-tree condition that succeeds only when the player agent's mIsRise flag is true.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Condition_bt_HBPlayer_Controller_1_2_node96 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node96() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			// The running status is always replaced, so the node never returns running.
			EBTStatus result_ = EBTStatus.BT_RUNNING;
bool left___param1__ = ((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mIsRise;
bool right___param2__ = true;
			// For example, after the assignment that clears mIsRise, false != true yields failure.
			result_ = ((left___param1__ != right___param2__) ? EBTStatus.BT_FAILURE : (EBTStatus.BT_SUCCESS));
			return result_;
		}
	}
}
