/*
 * Assignment node that sets the "HPlayer" parent agent's mIsFlashPathMoveSign to true and returns
 * success, the counterpart of node 666 for path moves.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node682 : Assignment
	{
		public			Assignment_bt_HBPlayer_Controller_1_2_node682()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool	flag = true; // mIsFlashPathMoveSign


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mIsFlashPathMoveSign*/mIsFlashPathMoveSign = flag;


			return EBTStatus.BT_SUCCESS;
		}
	}
}
