/*
 * Builds a trace-cast-skill action from the HPlayer agent's special skill id, segment and target
 * id through PrepareTraceCastSkillAction. It stores the action in mTempCreateAction for later push
 * or remove nodes.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node530 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node530()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // Three separate lookups of "HPlayer" supply the three arguments. Each uses the same name,
        // so all three fields are read from one agent.
        Agent _par1319 = Utils.GetParentAgent(pAgent, "HPlayer");

        Agent _par1321 = Utils.GetParentAgent(pAgent, "HPlayer");

        Agent _par1323 = Utils.GetParentAgent(pAgent, "HPlayer");

        // The arguments are passed in the order id, segment, target id. They are read at this
        // moment, so they must already be set before the node runs.
        EvteVex.HPActionBase _pw6586 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareTraceCastSkillAction(((EvteVex.HPlayerBehaviorAgentNew)_par1319).mClientCastSpecialSkillId, ((EvteVex.HPlayerBehaviorAgentNew)_par1321).mClientCastSpecialSkillSegment, ((EvteVex.HPlayerBehaviorAgentNew)_par1323).mClientCastSpecialSkillTargetId);
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = _pw6586;
    return (EBTStatus)(result_);
    }
    }
}
