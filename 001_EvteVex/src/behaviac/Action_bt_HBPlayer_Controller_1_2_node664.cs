/*
 * Action node that reads mTempCreateAction from the "HPlayer" parent agent and passes it to that
 * agent's RemoveActionFromSequenceList. It discards any return value and reports success. Nodes
 * 680 and 696 do the same.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Action_bt_HBPlayer_Controller_1_2_node664 : Action
	{
		public			Action_bt_HBPlayer_Controller_1_2_node664()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).RemoveActionFromSequenceList(((/*3:Agent*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer"))./*3.1:Agent*/ /*mTempCreateAction*/mTempCreateAction);


			return EBTStatus.BT_SUCCESS;
		}
	}
}
