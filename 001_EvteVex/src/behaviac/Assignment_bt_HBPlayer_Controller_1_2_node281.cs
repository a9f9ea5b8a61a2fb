/*
 * Sets the HPlayer agent's mIsLockTime flag to false, and returns success.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node281 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node281()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // This is the field that the lock-time condition node tests against true, so after this
        // runs that check fails.
        Boolean _pw5807 = false;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsLockTime = _pw5807;
    return (EBTStatus)(result_);
    }
    }
}
