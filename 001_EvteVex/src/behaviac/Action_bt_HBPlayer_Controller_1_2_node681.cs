/*
 * Action node that passes the "HPlayer" parent agent's current mTempCreateAction to that agent's
 * PushSequenceAction. It uses whatever value the field holds when the node runs, then returns
 * success.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Action_bt_HBPlayer_Controller_1_2_node681 : Action
	{
		public			Action_bt_HBPlayer_Controller_1_2_node681()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).PushSequenceAction(((/*3:Agent*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*3.1:Agent*/ /*mTempCreateAction*/mTempCreateAction);


			return EBTStatus.BT_SUCCESS;
		}
	}
}
