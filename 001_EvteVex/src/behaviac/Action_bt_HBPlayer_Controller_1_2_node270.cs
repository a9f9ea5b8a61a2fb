/*
 * Removes the HPlayer agent's mTempCreateAction from its sequence list, and returns BT_SUCCESS
 * once the call completes.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Action_bt_HBPlayer_Controller_1_2_node270 : Action
    {
    public Action_bt_HBPlayer_Controller_1_2_node270() : base()
    {
        this.m_resultOption = EBTStatus.BT_SUCCESS;
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {

        // The removed action is the one that a Prepare*Action assignment stored last. Running this
        // node before any such assignment passes an unset field through.
        Agent _pw = Utils.GetParentAgent(pAgent, "HPlayer");

        ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((EvteVex.HPlayerBehaviorAgentNew)_pw).mTempCreateAction);

        return EBTStatus.BT_SUCCESS;
    }
    }
}
