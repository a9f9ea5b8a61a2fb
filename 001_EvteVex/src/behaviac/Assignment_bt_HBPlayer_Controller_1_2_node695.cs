/*
 * Assignment node that reads mScrollAheadPos and mScrollAheadTime from the "HPlayer" parent agent
 * and passes them to that agent's PrepareScrollAheadAction. It stores the returned HPActionBase in
 * mTempCreateAction for the push and remove action nodes.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Assignment_bt_HBPlayer_Controller_1_2_node695 : Assignment
	{
		public			Assignment_bt_HBPlayer_Controller_1_2_node695()
		{
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// The receiver is resolved first, then both arguments left to right, each by a
			// separate lookup.
			EvteVex.HPActionBase	CHECK = ((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent.PrepareScrollAheadAction(Agent.mScrollAheadPos, Agent.mScrollAheadTime)*/ /*PrepareScrollAheadAction(mScrollAheadPos, mScrollAheadTime)*/PrepareScrollAheadAction(((/*agent1*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*agent1.mScrollAheadPos*/mScrollAheadPos, ((/*agent2*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*agent2.mScrollAheadTime*/mScrollAheadTime);


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*5.1:Agent*/ /*mTempCreateAction*/mTempCreateAction = CHECK;


			return EBTStatus.BT_SUCCESS;
		}
	}
}
