/*
 * Writes false into the HPlayer agent's mClientGatherSign, and returns success.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node555 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node555()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // Nothing is read before the write; only the lookup or the cast can make this node throw.
        Boolean _pw6366 = false;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientGatherSign = _pw6366;
    return (EBTStatus)(result_);
    }
    }
}
