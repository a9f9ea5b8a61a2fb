/*
 * Clears the HPlayer agent's mIsStraightMoveSign by assigning false, and returns success.
 */
using UnityEngine;
using behaviac;
using EvteVex;
using System;

namespace behaviac
{
    [GeneratedTypeMetaInfo()]
    internal class Assignment_bt_HBPlayer_Controller_1_2_node527 : Assignment
    {
    public Assignment_bt_HBPlayer_Controller_1_2_node527()
    {
    }

    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
                int result_ = (int)EBTStatus.BT_SUCCESS;

        // Clearing an already false flag changes nothing, and the node still succeeds.
        Boolean _pw6580 = false;
    ((EvteVex.HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsStraightMoveSign = _pw6580;
    return (EBTStatus)(result_);
    }
    }
}
