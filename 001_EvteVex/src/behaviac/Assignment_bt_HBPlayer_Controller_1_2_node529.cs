/*
 * Sets the HPlayer agent's mIsTraceCastSkillSign to true, and reports BT_SUCCESS.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node529 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node529()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // The flag is set without any check of its current value or of other agent state.
        Boolean _pw6583 = true;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsTraceCastSkillSign = _pw6583;
    return (EBTStatus)(result_);
    }
    }
}
