/*
 * Behavior-tree condition that succeeds only while the player agent's mImmobilizeSign is false.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Condition_bt_HBPlayer_Controller_1_2_node492 : Condition
	{
		public Condition_bt_HBPlayer_Controller_1_2_node492() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			// The running status is always overwritten before the return.
			EBTStatus result_ = EBTStatus.BT_RUNNING;
bool left___param1__ = ((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign;
bool right___param2__ = false;
			// For example, mImmobilizeSign true gives true != false, which is true, so the result
			// is failure, and false gives success.
			result_ = ((left___param1__ != right___param2__) ? EBTStatus.BT_FAILURE : (EBTStatus.BT_SUCCESS));
			return result_;
		}
	}
}
