/*
 * Prepares a descend action from the HPlayer agent's mDescendPos via PrepareDescendAction and
 * stores it in mTempCreateAction, where push and remove nodes pick it up.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node789 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node789()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        Agent _par1383 = Utils.GetParentAgent(pAgent, "HPlayer");

        // mDescendPos is read at this moment. Any change made to it afterwards does not affect the
        // action already built, and the store replaces any earlier mTempCreateAction.
        EvteVex.HPActionBase _pw6665 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareDescendAction(((EvteVex.HPlayerBehaviorAgentNew)_par1383).mDescendPos);
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = _pw6665;
    return (EBTStatus)(result_);
    }
    }
}
