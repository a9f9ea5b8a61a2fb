/*
 * Snaps the HPlayer agent's mDescendPos onto the ground. It passes the current position to
 * GetNearestPointOnGround and writes the result back into the same field.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node197 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node197()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        Agent _par983 = Utils.GetParentAgent(pAgent, "HPlayer");

        // The argument is read before the assignment on the next line, so the call sees the old
        // mDescendPos. Running this node twice feeds it its own previous output.
        UnityEngine.Vector3 _pw5946 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).GetNearestPointOnGround(((EvteVex.HPlayerBehaviorAgentNew)_par983).mDescendPos);
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mDescendPos = _pw5946;
    return (EBTStatus)(result_);
    }
    }
}
