/*
 * Copies the HPlayer agent's current position from GetPos into mDescendPos, and reports success.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node740 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node740()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // This overwrites any earlier descend target. A ground-snapping node can then adjust the
        // copied position before PrepareDescendAction reads it.
        UnityEngine.Vector3 _pw6644 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetPos();
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = _pw6644;
    return (EBTStatus)(result_);
    }
    }
}
