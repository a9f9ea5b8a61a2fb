/*
 * Creates a send-cast-special-skill action from the HPlayer agent's skill id, segment and target
 * id, and stores it in mTempCreateAction for the push and remove nodes.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node549 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node549()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // The three lookups all resolve "HPlayer", so the id, segment and target id come from the
        // same agent the result is written to.
        Agent _par987 = Utils.GetParentAgent(pAgent, "HPlayer");

        Agent _par989 = Utils.GetParentAgent(pAgent, "HPlayer");

        Agent _par991 = Utils.GetParentAgent(pAgent, "HPlayer");

        // The argument order is id, segment, target id. The values are captured now, so later
        // changes to those fields leave this action as built.
        EvteVex.HPActionBase _pw6358 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareSendCastSpecialSkillAction(((EvteVex.HPlayerBehaviorAgentNew)_par987).mClientCastSpecialSkillId, ((EvteVex.HPlayerBehaviorAgentNew)_par989).mClientCastSpecialSkillSegment, ((EvteVex.HPlayerBehaviorAgentNew)_par991).mClientCastSpecialSkillTargetId);
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = _pw6358;
    return (EBTStatus)(result_);
    }
    }
}
