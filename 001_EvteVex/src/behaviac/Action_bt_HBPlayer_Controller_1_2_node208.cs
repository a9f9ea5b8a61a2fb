/*
 * Action node that resolves the parent agent named "HPlayer", casts it to HPlayerBehaviorAgentNew,
 * calls its ClearSequenceActions and returns success. Nodes 209 and 210 do the same.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
	internal class Action_bt_HBPlayer_Controller_1_2_node208 : Action
	{
		public			Action_bt_HBPlayer_Controller_1_2_node208()
		{
			m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus	update_impl(Agent pAgent, EBTStatus childStatus)
		{


			((/*1:CastPlayer*/EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, @"HPlayer")).ClearSequenceActions();


			return EBTStatus.BT_SUCCESS;
		}
	}
}
