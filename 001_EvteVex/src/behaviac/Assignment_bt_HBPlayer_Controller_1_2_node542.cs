/*
 * Sets the HPlayer agent's mIsDescendSign to true and reports success.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node542 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node542()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // The assignment happens whatever the flag held before; nothing else on the agent is
        // touched.
        Boolean _pw6623 = true;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsDescendSign = _pw6623;
    return (EBTStatus)(result_);
    }
    }
}
