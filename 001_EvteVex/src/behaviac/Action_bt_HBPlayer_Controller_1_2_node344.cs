/*
 * Behavior-tree action that fetches the parent agent named "HPlayer", casts it to
 * HPlayerBehaviorAgentNew, and passes SequenceRun's status straight through as this node's own
 * result.
 */
using System;
using Ionic.Zip;
using System.IO.Compression;
using UnityEngine;
using EvteVex;

namespace behaviac
{
[GeneratedTypeMetaInfoAttribute]
internal class Action_bt_HBPlayer_Controller_1_2_node344 : Action
{
    public Action_bt_HBPlayer_Controller_1_2_node344()
    {
        // BT_INVALID here means no fixed result is forced, which matches update_impl returning the
        // agent's status unchanged.
        m_resultOption = EBTStatus.BT_INVALID;
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        return ((HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).SequenceRun();
    }
}
}
