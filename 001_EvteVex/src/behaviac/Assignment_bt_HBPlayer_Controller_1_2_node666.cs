/*
 * Assignment node that sets the "HPlayer" parent agent's mIsFlashMoveSign to true and returns
 * success. Unlike nodes 667 to 675, which write false, it raises its flag.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node666 : Assignment
	{
		public			Assignment_bt_HBPlayer_Controller_1_2_node666()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool	flag = true; // mIsFlashMoveSign


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mIsFlashMoveSign*/mIsFlashMoveSign = flag;


			return EBTStatus.BT_SUCCESS;
		}
	}
}
