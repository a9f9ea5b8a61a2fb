/*
 * Behavior-tree action that fetches the "HPlayer" parent agent and returns whatever status its
 * ParallelRun call reports. Success, failure or running all come from that method.
 */
using System;
using Ionic.Zip;
using System.IO.Compression;
using UnityEngine;
using EvteVex;

namespace behaviac
{
[GeneratedTypeMetaInfoAttribute]
internal class Action_bt_HBPlayer_Controller_1_2_node350 : Action
{
    public Action_bt_HBPlayer_Controller_1_2_node350()
    {
        m_resultOption = EBTStatus.BT_INVALID;
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        return ((HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).ParallelRun();
    }
}
}
