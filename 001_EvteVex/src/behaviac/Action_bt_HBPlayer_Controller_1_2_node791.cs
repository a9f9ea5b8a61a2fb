/*
 * Pushes the HPlayer agent's mTempCreateAction onto its sequence list, and returns BT_SUCCESS with
 * no result check.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node791 : Action
    {
    public Action_bt_HBPlayer_Controller_1_2_node791() : base()
    {
        this.m_resultOption = EBTStatus.BT_SUCCESS;
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {

        // If no assignment has stored an action yet, the field's current value is passed to
        // PushSequenceAction unchanged.
        Agent _pw = Utils.GetParentAgent(pAgent, "HPlayer");

        ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((EvteVex.HPlayerBehaviorAgentNew)_pw).mTempCreateAction);

        return EBTStatus.BT_SUCCESS;
    }
    }
}
