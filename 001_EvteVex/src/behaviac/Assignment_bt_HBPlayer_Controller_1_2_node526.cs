/*
 * Writes false into the HPlayer agent's mClientCastSpecialSkillSign, then reports success.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node526 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node526()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // The result is BT_SUCCESS regardless of the flag's prior state; only an exception from
        // the lookup stops it.
        Boolean _pw6578 = false;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSpecialSkillSign = _pw6578;
    return (EBTStatus)(result_);
    }
    }
}
