/*
 * Succeeds only when the HPlayer agent's mIsLockTime is true, and fails otherwise.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node267 : Condition
    {
    public Condition_bt_HBPlayer_Controller_1_2_node267()
    {
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        bool opl_p0 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsLockTime;
        const bool opl_p1 = true;
        // With mIsLockTime false, opl_expected is false and the node returns BT_FAILURE. With it
        // true, it returns BT_SUCCESS.
        bool opl_expected = (opl_p0 == opl_p1);
        if (!opl_expected) {
            return EBTStatus.BT_FAILURE;
        }
        return EBTStatus.BT_SUCCESS;
    }
    }
}
