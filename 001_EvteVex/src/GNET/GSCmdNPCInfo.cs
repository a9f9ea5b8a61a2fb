/*
 * Applies game-server messages about NPCs. Enter and show packets pass NPC records one at a time
 * to NPCMan.NPCEnter, brief packets refresh an NPC's HP values, and death packets either play the
 * kill or hand the NPC to NPCLeave. Each handler checks that NPCMan exists and logs an error when
 * it does not. RegisterCmdHandler binds the four handlers to their command ids.
 */
using GNET;
using EvteVex;
using UnityEngine;
using SERVER_PACKET;
using proto;


/// <summary>
/// class for processing messages associated with NPC management.
/// </summary>
namespace GNET
{
	internal class GSCmdNPCInfo
	{
		private const int SUCCEED = 1;
		private const int FAIL = 0;

		public static int  OnCmdNPCEnter(BaseGNetData data) 
		{
			// npc进入场景
			NpcEnterCell notify = data as NpcEnterCell;
			if (notify == null)
			{
				return SUCCEED;
			}

			if (Singleton<Game>.Instance.NPCMan != null)
			{
				Singleton<Game>.Instance.NPCMan.NPCEnter(ref notify.info);
			}
			else
			{
				LogMan.Logout(LogMan.Tag.Error, "[OnCmdNPCEnter] Npc Enter Before NpcManager is Created");
			}

			return SUCCEED;
		}

		public static int OnCmdNPCShow(BaseGNetData data)
		{
			// npc显示
			NpcShowInfoList pkg = data as NpcShowInfoList;
			if (pkg == null)
			{
				return SUCCEED;
			}

			NpcShowInfo[] npcList = pkg.info;
			if (Singleton<Game>.Instance.NPCMan != null)
			{
				// Records are entered one by one in list order, each passed by reference.
				for (int i = 0; i < npcList.Length; i++)
				{
					Singleton<Game>.Instance.NPCMan.NPCEnter(ref npcList[i]);
				}
			}
			else
			{
				LogMan.Logout(LogMan.Tag.Error, "[OnCmdNPCShow] Npc Enter Before NpcManager is Created");
			}

			return SUCCEED;
		}

		public static int OnCmdNPCBrief(BaseGNetData data)
		{
			NpcBriefMsg msg = data as NpcBriefMsg;
			if (msg == null)
			{
				return SUCCEED;
			}

			// Like enter and show, this checks NPCMan for null.
			if (Singleton<Game>.Instance.NPCMan == null)
			{
				LogMan.Logout(LogMan.Tag.Error, "[OnCmdNPCBrief] Npc Brief Before NpcManager is Created");
				return SUCCEED;
			}
			// An id that NPCMan does not know is ignored, and the handler still reports success.
			NPC npc = Singleton<Game>.Instance.NPCMan.GetNPC((ulong)msg.info.npcid);
			if (npc != null)
			{
				npc.HP = (ulong)msg.info.hp;
				npc.MaxHP = (ulong)msg.info.maxhp;
				// The country damage sets are updated only when a host player exists.
				HostPlayer hostPlayer = Singleton<Game>.Instance.GetHostPlayer();
				if (hostPlayer != null)
				{
					hostPlayer.AddCountryDamageSet((ulong)msg.info.npcid);
					hostPlayer.AddFBCountryWarAssetSet((ulong)msg.info.npcid);
				}
			}
			return SUCCEED;
		}

		public static int OnCmdNPCDeath(object gsMsg)
		{
			proto.S2CPROTO.NpcDeath pkg = gsMsg as proto.S2CPROTO.NpcDeath;
			if (pkg == null)
			{
				return FAIL;
			}

			if (Singleton<Game>.Instance.NPCMan == null)
			{
				LogMan.Logout(LogMan.Tag.Error, "[OnCmdNPCDeath] Npc Death Before NpcManager is Created");
				return SUCCEED;
			}
			NPC entry = Singleton<Game>.Instance.NPCMan.GetNPC((ulong)pkg.npcid);
			if (entry != null)
			{
				HostPlayer hostPlayer = Singleton<Game>.Instance.GetHostPlayer();
				// When the dying NPC is the captured one the host was gathering, a Lua call
				// restores the catch button and the host stops catching.
				if (entry.IsCaptured && hostPlayer != null && entry.NpcID == hostPlayer.BehaviorAgent.mServerGatherId)
				{
					Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.ShowCatchButton", entry.NpcID);
					hostPlayer.StopCatchNPC();
				}
				if (entry.IsBoss)
				{
					// Boss deaths additionally notify Lua, passing the NPC's TID.
					Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.NPCDeathTrigger_CS", entry.TID);
				}

				// If the corpse remains, the NPC plays its kill with killer, skill, attack stamp
				// and mask. Otherwise its id is passed to NPCLeave instead.
				if (pkg.corpseRemain)
				{
					entry.Killed((ulong)pkg.killer, pkg.skillid, 0, (byte)pkg.attackStamp, (uint)pkg.mask);
				}
				else
				{
					Singleton<Game>.Instance.NPCMan.NPCLeave((ulong)pkg.npcid);
				}
			}

			return SUCCEED;
		}

		///
		/// 封包处理函数注册
		/// 
		public static void RegisterCmdHandler()
		{
			ProtocolHandle.RegisterGSLuaHandler((int)(S2C_CMD.CMD_NPC_ENTER), OnCmdNPCEnter);
			ProtocolHandle.RegisterGSLuaHandler((int)(S2C_CMD.CMD_NPC_SHOW), OnCmdNPCShow);
			ProtocolHandle.RegisterGSLuaHandler((int)(S2C_CMD.CMD_NPC_BRIEF), OnCmdNPCBrief);
			ProtocolHandle.RegisterGSHandler((int)(S2C_CMD.CMD_NPCDEATH), OnCmdNPCDeath);
		}
	}
}
