/*
 * Condition node that calls IsHangMode on the "HPlayer" parent agent and returns BT_SUCCESS only
 * when it reports true, otherwise BT_FAILURE. It never returns running. node351 performs the
 * identical check.
 */
using System;
using Ionic.Zip;
using System.IO.Compression;
using UnityEngine;
using EvteVex;

namespace behaviac
{
[GeneratedTypeMetaInfoAttribute]
internal class Condition_bt_HBPlayer_Controller_1_2_node381 : Condition
{
    public Condition_bt_HBPlayer_Controller_1_2_node381()
    {
    }
    protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
    {
        System.Boolean method_p0 = ((HPlayerBehaviorAgentNew)Utils.GetParentAgent(pAgent, "HPlayer")).IsHangMode();
        System.Boolean method_p1 = true;
        if(!(method_p0 == method_p1)) {
            return EBTStatus.BT_FAILURE;
        }
        return EBTStatus.BT_SUCCESS;
    }
}
}
