/*
 * Assignment node that resolves the "HPlayer" parent agent, sets its mClientCastSkillSign to
 * false, then returns success. Nodes 667, 683 and 699 perform the same write.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node653 : Assignment
	{
		public			Assignment_bt_HBPlayer_Controller_1_2_node653()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool	flag = false; // mClientCastSkillSign


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mClientCastSkillSign*/mClientCastSkillSign = flag;


			return EBTStatus.BT_SUCCESS;
		}
	}
}
