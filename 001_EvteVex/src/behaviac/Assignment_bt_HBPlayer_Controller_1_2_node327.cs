/*
 * Assignment node that writes true to mImmobilizeSign on the "HPlayer" parent agent and returns
 * BT_SUCCESS. It is one of only two shown assignments that set a flag to true rather than false.
 */
using System;
using Ionic.Zip;
using System.IO.Compression;
using UnityEngine;
using EvteVex;

namespace behaviac
{
[GeneratedTypeMetaInfoAttribute]
internal class Assignment_bt_HBPlayer_Controller_1_2_node327 : Assignment
{
    public Assignment_bt_HBPlayer_Controller_1_2_node327()
    {
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        EBTStatus result = EBTStatus.BT_SUCCESS;
        System.Boolean method_p0 = true;
        ((HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilizeSign = method_p0;
        return result;
    }
}
}
