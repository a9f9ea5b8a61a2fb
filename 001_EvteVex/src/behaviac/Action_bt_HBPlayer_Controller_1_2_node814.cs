/*
 * Action that reads mTempCreateAction from the "HPlayer" parent agent and passes it to that
 * agent's RemoveActionFromSequenceList, then returns success. It undoes what node815 pushes from
 * the same field.
 */
using System;
using Ionic.Zip;
using System.IO.Compression;
using UnityEngine;
using EvteVex;

namespace behaviac
{
[GeneratedTypeMetaInfoAttribute]
internal class Action_bt_HBPlayer_Controller_1_2_node814 : Action
{
    public Action_bt_HBPlayer_Controller_1_2_node814()
    {
        m_resultOption = EBTStatus.BT_SUCCESS;
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        // Both lookups pass the same agent and name, so the field is read from, and the removal
        // done on, the agent returned for that name.
        System.Object parentAgent = Utils.GetParentAgent(pAgent, "HPlayer");
        ((HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).RemoveActionFromSequenceList(((HPlayerBehaviorAgentNew)parentAgent).mTempCreateAction);
        return EBTStatus.BT_SUCCESS;
    }
}
}
