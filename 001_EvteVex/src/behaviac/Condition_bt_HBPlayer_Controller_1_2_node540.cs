/*
 * Succeeds when the HPlayer agent reports that its current special skill cannot be cast in flight.
 * It passes mClientCastSpecialSkillId to CanSkillBeCastInFly.
 */
using UnityEngine;
using behaviac;
using EvteVex;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Condition_bt_HBPlayer_Controller_1_2_node540 : Condition
    {
    public Condition_bt_HBPlayer_Controller_1_2_node540() : base()
    {
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        // _par supplies the skill id and the second lookup supplies the method. Both resolve
        // "HPlayer", so one agent is queried about its own skill.
        Agent _par = Utils.GetParentAgent(pAgent, "HPlayer");
        bool opl_return = ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).CanSkillBeCastInFly(((EvteVex.HPlayerBehaviorAgentNew)_par).mClientCastSpecialSkillId);
        const bool opl_p3 = false;
        // The comparison is against false, which inverts the call: a skill that can be cast in
        // flight makes this node return BT_FAILURE.
        bool opl_expected = (opl_return == opl_p3);
        if (!opl_expected) {
            return EBTStatus.BT_FAILURE;
        }
        return EBTStatus.BT_SUCCESS;
    }
    }
}
