/*
 * Sets the HPlayer agent's mTrusteeShipSign to true and returns success.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node308 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node308()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // The write is unconditional; the previous value of the flag is never read here.
        Boolean _pw5833 = true;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTrusteeShipSign = _pw5833;
    return (EBTStatus)(result_);
    }
    }
}
