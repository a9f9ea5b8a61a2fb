/*
 * Behavior-tree action that calls ExecStand on the "HPlayer" parent agent and then returns
 * BT_SUCCESS. It does not return failure or running, whatever ExecStand does.
 */
using System;
using Ionic.Zip;
using System.IO.Compression;
using UnityEngine;
using EvteVex;

namespace behaviac
{
[GeneratedTypeMetaInfoAttribute]
internal class Action_bt_HBPlayer_Controller_1_2_node346 : Action
{
    public Action_bt_HBPlayer_Controller_1_2_node346()
    {
        m_resultOption = EBTStatus.BT_SUCCESS;
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        ((HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).ExecStand();
        return EBTStatus.BT_SUCCESS;
    }
}
}
