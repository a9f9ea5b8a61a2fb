/*
 * Condition node that returns success only when the "HPlayer" parent agent's mScrollAhead is true.
 * It reads mScrollAhead, not the mScrollAheadSign field that node 698 sets.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Condition_bt_HBPlayer_Controller_1_2_node693 : Condition
	{
		public			Condition_bt_HBPlayer_Controller_1_2_node693()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{

			if (((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mScrollAhead*/mScrollAhead == (/*2:true*/ true))
			{
				return EBTStatus.BT_SUCCESS;
			}


			return EBTStatus.BT_FAILURE;
		}
	}
}
