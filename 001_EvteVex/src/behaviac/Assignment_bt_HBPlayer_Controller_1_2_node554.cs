/*
 * Sets the HPlayer agent's mIsTraceTalkSign to false, then reports BT_SUCCESS.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node554 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node554()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // The node succeeds whether or not the flag was already false.
        Boolean _pw6364 = false;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceTalkSign = _pw6364;
    return (EBTStatus)(result_);
    }
    }
}
