/*
 * Assignment node that sets the "HPlayer" parent agent's mScrollAheadSign to true and returns
 * success, the scroll-ahead counterpart of nodes 666 and 682.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node698 : Assignment
	{
		public			Assignment_bt_HBPlayer_Controller_1_2_node698()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool	flag = true; // mScrollAheadSign


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mScrollAheadSign*/mScrollAheadSign = flag;


			return EBTStatus.BT_SUCCESS;
		}
	}
}
