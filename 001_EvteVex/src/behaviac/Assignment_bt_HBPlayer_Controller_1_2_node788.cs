/*
 * Moves the HPlayer agent's mDescendPos to the nearest point on the ground by passing it through
 * GetNearestPointOnGround and writing the result back.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node788 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node788()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        Agent _par1381 = Utils.GetParentAgent(pAgent, "HPlayer");

        // The old mDescendPos is read as the argument before it is replaced. The field holds the
        // snapped position only after this line, so any descend action should be prepared later.
        UnityEngine.Vector3 _pw6661 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetNearestPointOnGround(((EvteVex.HPlayerBehaviorAgentNew)_par1381).mDescendPos);
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = _pw6661;
    return (EBTStatus)(result_);
    }
    }
}
