/*
 * Assignment node that sets the "HPlayer" parent agent's mIsFlashMove to false and returns
 * success. Condition node 661 tests this flag.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node675 : Assignment
	{
		public			Assignment_bt_HBPlayer_Controller_1_2_node675()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool	flag = false; // mIsFlashMove


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mIsFlashMove*/mIsFlashMove = flag;


			return EBTStatus.BT_SUCCESS;
		}
	}
}
