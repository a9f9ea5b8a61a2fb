/*
 * Assignment node that writes false to mImmobilize on the "HPlayer" parent agent and returns
 * BT_SUCCESS. After it runs, node299's check of that field fails. node812 does the same write.
 */
using System;
using Ionic.Zip;
using System.IO.Compression;
using UnityEngine;
using EvteVex;

namespace behaviac
{
[GeneratedTypeMetaInfoAttribute]
internal class Assignment_bt_HBPlayer_Controller_1_2_node343 : Assignment
{
    public Assignment_bt_HBPlayer_Controller_1_2_node343()
    {
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        EBTStatus result = EBTStatus.BT_SUCCESS;
        System.Boolean method_p0 = false;
        ((HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilize = method_p0;
        return result;
    }
}
}
