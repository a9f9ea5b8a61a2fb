/*
 * Assignment node that sets the "HPlayer" parent agent's mClientCastSkillSign to false and returns
 * success. It is the same write as nodes 653, 667 and 683.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node699 : Assignment
	{
		public			Assignment_bt_HBPlayer_Controller_1_2_node699()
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
