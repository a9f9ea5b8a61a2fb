/*
 * Succeeds when IsHostPlayerFlying on the HPlayer agent returns true, and fails otherwise.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node538 : Condition
    {
    public Condition_bt_HBPlayer_Controller_1_2_node538() : base()
    {
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        // The method is called each time the node updates, so the result reflects the agent's
        // state at that tick, not a cached value.
        bool opl_return = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).IsHostPlayerFlying();
        const bool opl_p0 = true;
        bool opl_expected = (opl_return == opl_p0);
        if (!opl_expected) {
            return EBTStatus.BT_FAILURE;
        }
        return EBTStatus.BT_SUCCESS;
    }
    }
}
