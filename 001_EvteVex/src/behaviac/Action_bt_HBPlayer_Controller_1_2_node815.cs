/*
 * Action that passes the "HPlayer" agent's mTempCreateAction to PushSequenceAction and returns
 * success. Among the shown nodes only node813 fills that field, so it must run first for a fresh
 * cruise action to be pushed.
 */
using System;
using Ionic.Zip;
using System.IO.Compression;
using UnityEngine;
using EvteVex;

namespace behaviac
{
[GeneratedTypeMetaInfoAttribute]
internal class Action_bt_HBPlayer_Controller_1_2_node815 : Action
{
    public Action_bt_HBPlayer_Controller_1_2_node815()
    {
        m_resultOption = EBTStatus.BT_SUCCESS;
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        System.Object parentAgent = Utils.GetParentAgent(pAgent, "HPlayer");
        ((HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PushSequenceAction(((HPlayerBehaviorAgentNew)parentAgent).mTempCreateAction);
        return EBTStatus.BT_SUCCESS;
    }
}
}
