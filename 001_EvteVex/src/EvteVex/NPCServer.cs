/*
 * Marks an NPC as server-driven and hides its player header while IsSneakHide is set, in addition
 * to the base visibility check.
 */
using GNET;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 服务器NPC 
    /// </summary>
    public class NPCServer : NPC
    {      	
        public NPCServer()
        {
            mNPCType = NPC_TYPE.SERVER;
        }

        public override bool IsPlayerHeaderVisiable()
        {
            return base.IsPlayerHeaderVisiable() && !IsSneakHide;
        }
    }
}
