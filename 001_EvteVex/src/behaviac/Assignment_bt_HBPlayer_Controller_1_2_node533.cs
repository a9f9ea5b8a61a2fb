/*
 * Prepares a send-cast-special-skill action from the HPlayer agent's skill id, segment and target
 * id via PrepareSendCastSpecialSkillAction. It stores the action in mTempCreateAction.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node533 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node533()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // Each argument comes from its own lookup of "HPlayer". A null lookup throws on member
        // access, and a wrong agent type throws on the cast.
        Agent _par1325 = Utils.GetParentAgent(pAgent, "HPlayer");

        Agent _par1327 = Utils.GetParentAgent(pAgent, "HPlayer");

        Agent _par1329 = Utils.GetParentAgent(pAgent, "HPlayer");

        // The new action overwrites mTempCreateAction. Any action stored earlier and not yet
        // pushed is no longer reachable through that field.
        EvteVex.HPActionBase _pw6602 = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareSendCastSpecialSkillAction(((EvteVex.HPlayerBehaviorAgentNew)_par1325).mClientCastSpecialSkillId, ((EvteVex.HPlayerBehaviorAgentNew)_par1327).mClientCastSpecialSkillSegment, ((EvteVex.HPlayerBehaviorAgentNew)_par1329).mClientCastSpecialSkillTargetId);
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = _pw6602;
    return (EBTStatus)(result_);
    }
    }
}
