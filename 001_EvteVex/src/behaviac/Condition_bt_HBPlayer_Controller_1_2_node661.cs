/*
 * Condition node that returns success when the "HPlayer" parent agent's mIsFlashMove is true and
 * failure when it is false. Node 675 sets that flag back to false.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Condition_bt_HBPlayer_Controller_1_2_node661 : Condition
	{
		public			Condition_bt_HBPlayer_Controller_1_2_node661()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{

			if (((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mIsFlashMove*/mIsFlashMove == (/*2:true*/ true))
			{
				return EBTStatus.BT_SUCCESS;
			}


			return EBTStatus.BT_FAILURE;
		}
	}
}
