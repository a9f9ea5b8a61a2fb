/*
 * Builds a descend action from the HPlayer agent's mDescendPos through PrepareDescendAction and
 * stores it in mTempCreateAction, for later push or remove nodes to use.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node219 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node219()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        Agent _par985 = Utils.GetParentAgent(pAgent, "HPlayer");

        // Storing here overwrites any action already in mTempCreateAction. mDescendPos should
        // already hold its final value, because it is read at this moment.
        EvteVex.HPActionBase _pw5950 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDescendAction(((EvteVex.HPlayerBehaviorAgentNew)_par985).mDescendPos);
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = _pw5950;
    return (EBTStatus)(result_);
    }
    }
}
