/*
 * Clears the HPlayer agent's mIsTraceGatherSign by writing false, and returns success.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node553 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node553()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // The write is unconditional and ignores the flag's previous value.
        Boolean _pw6362 = false;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceGatherSign = _pw6362;
    return (EBTStatus)(result_);
    }
    }
}
