/*
 * Behavior-tree assignment that clears the player agent's mIsTraceCastSkillSign.
 */
using UnityEngine;
namespace behaviac
{
	[behaviac.GeneratedTypeMetaInfo()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node29 : Assignment
	{
		public Assignment_bt_HBPlayer_Controller_1_2_node29() : 
				base()
		{
			{
			}
		}
		protected override EBTStatus update_impl(behaviac.Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result_ = EBTStatus.BT_SUCCESS;
			// Constant false; success is returned unconditionally after the write.
			bool __left_result__ = false;
			((EvteVex.HPlayerBehaviorAgentNew) Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceCastSkillSign = __left_result__;
			return result_;
		}
	}
}
