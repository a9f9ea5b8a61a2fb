/*
 * Sets the HPlayer agent's mIsLockTimeSign to true and reports success.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node280 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node280()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // The flag is set to true even if it is already true; the node does not read its prior
        // value.
        Boolean _pw5805 = true;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsLockTimeSign = _pw5805;
    return (EBTStatus)(result_);
    }
    }
}
