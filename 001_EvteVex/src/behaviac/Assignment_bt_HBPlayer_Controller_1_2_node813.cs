/*
 * Assignment node that builds an HPActionBase from the agent's mCruiseMoveDes and mCruiseDuring
 * through PrepareCruiseMoveAction, then stores it in mTempCreateAction. From there node815 pushes
 * it onto the sequence list and node814 removes it. It returns BT_SUCCESS.
 */
using System;
using Ionic.Zip;
using System.IO.Compression;
using UnityEngine;
using EvteVex;

namespace behaviac
{
[GeneratedTypeMetaInfoAttribute]
internal class Assignment_bt_HBPlayer_Controller_1_2_node813 : Assignment
{
    public Assignment_bt_HBPlayer_Controller_1_2_node813()
    {
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        EBTStatus result = EBTStatus.BT_SUCCESS;
        // Three separate lookups with the same agent and name supply the two arguments and the
        // call target. Each cast throws if the lookup returns a different type.
        System.Object parentAgent = Utils.GetParentAgent(pAgent, "HPlayer");
        System.Object parentAgent_params = Utils.GetParentAgent(pAgent, "HPlayer");
        HPActionBase actionBase = ((HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).PrepareCruiseMoveAction(((HPlayerBehaviorAgentNew)parentAgent).mCruiseMoveDes, ((HPlayerBehaviorAgentNew)parentAgent_params).mCruiseDuring);
        ((HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mTempCreateAction = actionBase;
        return result;
    }
}
}
