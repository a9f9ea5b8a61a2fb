/*
 * Condition node that reads mImmobilize from the "HPlayer" parent agent and returns BT_SUCCESS
 * only when it is true, otherwise BT_FAILURE. Once node343 or node812 has cleared the field, this
 * check fails.
 */
using System;
using Ionic.Zip;
using System.IO.Compression;
using UnityEngine;
using EvteVex;

namespace behaviac
{
[GeneratedTypeMetaInfoAttribute]
internal class Condition_bt_HBPlayer_Controller_1_2_node299 : Condition
{
    public Condition_bt_HBPlayer_Controller_1_2_node299()
    {
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        System.Boolean method_p0 = ((HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).mImmobilize;
        System.Boolean method_p1 = true;
        if(!(method_p0 == method_p1)) {
            return EBTStatus.BT_FAILURE;
        }
        return EBTStatus.BT_SUCCESS;
    }
}
}
