/*
 * Passes only when the HPlayer agent's mTrusteeShip flag is true, returning BT_FAILURE in every
 * other case.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node303 : Condition
    {
    public Condition_bt_HBPlayer_Controller_1_2_node303() : base()
    {
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        bool opl_p0 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTrusteeShip;
        const bool opl_p1 = true;
        // For example, mTrusteeShip false gives false == true, which is false, so the node fails.
        bool opl_expected = (opl_p0 == opl_p1);
        if (!opl_expected) {
            return EBTStatus.BT_FAILURE;
        }
        return EBTStatus.BT_SUCCESS;
    }
    }
}
