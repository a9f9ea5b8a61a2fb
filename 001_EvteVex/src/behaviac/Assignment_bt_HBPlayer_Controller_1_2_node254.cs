/*
 * Assignment node that writes false to mIsNewMoveMsgSign on the "HPlayer" parent agent and returns
 * BT_SUCCESS. Because it cannot fail, a parent sequence always moves past it. node337 and node806
 * do the same write.
 */
using System;
using Ionic.Zip;
using System.IO.Compression;
using UnityEngine;
using EvteVex;

namespace behaviac
{
[GeneratedTypeMetaInfoAttribute]
internal class Assignment_bt_HBPlayer_Controller_1_2_node254 : Assignment
{
    public Assignment_bt_HBPlayer_Controller_1_2_node254()
    {
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        EBTStatus result = EBTStatus.BT_SUCCESS;
        System.Boolean method_p0 = false;
        ((HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mIsNewMoveMsgSign = method_p0;
        return result;
    }
}
}
