/*
 * Sets the HPlayer agent's mIsNewMoveMsgSign to false and returns BT_SUCCESS.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node557 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node557()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // The assignment is unconditional; no other field on the agent is changed.
        Boolean _pw6370 = false;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = _pw6370;
    return (EBTStatus)(result_);
    }
    }
}
