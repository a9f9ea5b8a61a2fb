/*
 * Clears the HPlayer agent's mClientCastSpecialSkill flag by writing false, then reports success.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node169 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node169()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                // result_ is fixed at BT_SUCCESS and never changed, so the node fails only by
                // throwing from the lookup or the cast.
                int result_ = (int)EBTStatus.BT_SUCCESS;

        Boolean _pw5886 = false;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mClientCastSpecialSkill = _pw5886;
    return (EBTStatus)(result_);
    }
    }
}
