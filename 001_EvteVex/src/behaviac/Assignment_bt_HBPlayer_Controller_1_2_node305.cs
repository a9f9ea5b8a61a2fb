/*
 * Prepares a trusteeship action from the HPlayer agent's mTrusteeShipId via
 * PrepareTrusteeShipAction, and stores it in mTempCreateAction.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node305 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node305()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        Agent _par105 = Utils.GetParentAgent(pAgent, "HPlayer");

        // The id is captured when the node runs. The action replaces whatever mTempCreateAction
        // held, and push or remove nodes act on it afterwards.
        EvteVex.HPActionBase _pw5824 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareTrusteeShipAction(((EvteVex.HPlayerBehaviorAgentNew)_par105).mTrusteeShipId);
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = _pw5824;
    return (EBTStatus)(result_);
    }
    }
}
