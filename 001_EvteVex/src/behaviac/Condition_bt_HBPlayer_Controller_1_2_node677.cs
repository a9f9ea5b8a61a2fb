/*
 * Condition node that returns success when the "HPlayer" parent agent's mIsFlashPathMove is true
 * and failure otherwise. Node 691 sets that same flag back to false.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Condition_bt_HBPlayer_Controller_1_2_node677 : Condition
	{
		public			Condition_bt_HBPlayer_Controller_1_2_node677()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{

			if (((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mIsFlashPathMove*/mIsFlashPathMove == (/*2:true*/ true))
			{
				return EBTStatus.BT_SUCCESS;
			}


			return EBTStatus.BT_FAILURE;
		}
	}
}
