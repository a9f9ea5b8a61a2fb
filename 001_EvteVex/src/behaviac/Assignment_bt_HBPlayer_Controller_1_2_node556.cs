/*
 * Clears the HPlayer agent's mClientInteractNpcSign by assigning false, and reports success.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node556 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node556()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // The prior value is not checked, so repeating the node leaves the flag false and still
        // succeeds.
        Boolean _pw6368 = false;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientInteractNpcSign = _pw6368;
    return (EBTStatus)(result_);
    }
    }
}
