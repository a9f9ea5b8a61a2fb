
/*
 * Sends a hello to the NPC set by SetNpc in one Update and then succeeds. When the NPC's monster
 * config sets if_not_npc_use_for_ally to 1 and the NPC is of the host's ally country, a Lua
 * message is shown instead. Unlike the other send actions, this one clears no agent flag.
 */
namespace EvteVex
{
	public class HPActionSendInteractNpc : HPActionBase
	{
		private ulong mNpcId;

		public HPActionSendInteractNpc(behaviac.Agent pAgent): base(pAgent) { }

		public override bool IsInterrupt()
		{
			return !((HPlayerBehaviorAgentNew)mAgent).mClientInteractNpcSign;
		}

		public void SetNpc(ulong id)
		{
			mNpcId = id;
		}

		public override behaviac.EBTStatus Update()
		{
			base.Update();

            bool stop_send_hello = false;
            // If the NPC or its monster config cannot be found, the ally check is skipped and the
            // hello is still sent.
            NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC(mNpcId);

            // 联盟国不能调戏自己的运送员
            if (null != npc) 
            {
                sys_monster monster = DataContainer.Instance.getsys_monsterById(npc.TID);
                if (null != monster)
                {
                    IHostPlayer host_player = Singleton<Game>.Instance.GetHostPlayer();
                    if (1 == monster.if_not_npc_use_for_ally && npc.Country == host_player.AllyCountry)
                    {
                        string error_msg = "ALLY_CANNOT_USE_SERVE";
                        Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowCommonMsg", null, error_msg);
                        stop_send_hello = true;
                    }
                }
            }

            if (!stop_send_hello)
            {
                Bean<GameSession>.Instance.CmdCache.CmdNPCHello(mNpcId);
            }
            
			return behaviac.EBTStatus.BT_SUCCESS;
		}
	}
}
