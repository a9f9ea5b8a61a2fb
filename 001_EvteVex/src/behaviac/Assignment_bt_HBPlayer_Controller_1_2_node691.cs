/*
 * Assignment node that sets the "HPlayer" parent agent's mIsFlashPathMove to false and returns
 * success. Condition node 677 tests this flag.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node691 : Assignment
	{
		public			Assignment_bt_HBPlayer_Controller_1_2_node691()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool	flag = false; // mIsFlashPathMove


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mIsFlashPathMove*/mIsFlashPathMove = flag;


			return EBTStatus.BT_SUCCESS;
		}
	}
}
