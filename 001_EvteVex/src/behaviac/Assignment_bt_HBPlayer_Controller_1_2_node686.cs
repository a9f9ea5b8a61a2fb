/*
 * Assignment node that sets the "HPlayer" parent agent's mIsTraceTalkSign to false and returns
 * success. It is the same write as nodes 656, 670 and 702.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node686 : Assignment
	{
		public			Assignment_bt_HBPlayer_Controller_1_2_node686()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool	flag = false; // mIsTraceTalkSign


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mIsTraceTalkSign*/mIsTraceTalkSign = flag;


			return EBTStatus.BT_SUCCESS;
		}
	}
}
