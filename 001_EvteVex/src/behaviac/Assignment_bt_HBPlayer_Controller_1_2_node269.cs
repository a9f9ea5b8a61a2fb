/*
 * Creates a lock-time action from the HPlayer agent's mLockTime through PrepareLockTimeAction, and
 * leaves it in mTempCreateAction for push and remove nodes.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node269 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node269()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        Agent _par95 = Utils.GetParentAgent(pAgent, "HPlayer");

        // mLockTime is read once, when the node runs. A later change to it does not reach the
        // action already prepared and stored here.
        EvteVex.HPActionBase _pw5798 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareLockTimeAction(((EvteVex.HPlayerBehaviorAgentNew)_par95).mLockTime);
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = _pw5798;
    return (EBTStatus)(result_);
    }
    }
}
