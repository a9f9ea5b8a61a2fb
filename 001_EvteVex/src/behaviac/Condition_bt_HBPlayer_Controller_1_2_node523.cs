/*
 * Succeeds when the HPlayer agent's mImmobilizeSign is false, and fails when it is set.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node523 : Condition
    {
    public Condition_bt_HBPlayer_Controller_1_2_node523() : base()
    {
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        bool opl_p0 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign;
        const bool opl_p1 = false;
        // The expected value is false, so mImmobilizeSign true gives true == false, which is
        // false, and returns BT_FAILURE.
        bool opl_expected = (opl_p0 == opl_p1);
        if (!opl_expected) {
            return EBTStatus.BT_FAILURE;
        }
        return EBTStatus.BT_SUCCESS;
    }
    }
}
