/*
 * Handles game-server messages about other players and the host player: arrivals, brief status,
 * death, revival, PK values and protection, equipment display and spouse changes.
 * RegisterCmdHandler binds each handler to a command number, either as a Lua-side handler taking
 * BaseGNetData or as a plain handler taking an Object message. Each handler casts its message,
 * looks up the affected player in Game.Instance.PlayerMan or takes the host player, and changes
 * that player's state. Death, revival and PK value also forward the message fields to a cached Lua
 * function. Handlers return 1 when handled, and the Object-based ones return 0 when the message is
 * of the wrong type.
 */
using EvteVex;
using proto;
using GNET;
using System;

namespace GNET
{
    class GSCmdPlayerInfo
    {
        /**
        * 其他玩家进入
        */
        public static int OnCmdPlayerEnter(BaseGNetData data)
        {
            PlayerEnterCell obj = data as PlayerEnterCell;

            HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
            // The host player's own entry is not added as an else-player; when there is no host
            // player yet, every entering player is added.
            if (hostPlayer == null || hostPlayer.CID != obj.info.base_info.playerid)
            {
                Game.Instance.PlayerMan.ElsePlayerEnter(obj.info);
            }
            return 1;
        }
        /**
		* 其他玩家简要信息
		*/
        public static int OnCmdPlayerBrief(BaseGNetData data)
        {
            PlayerBriefMsg obj = data as PlayerBriefMsg;
            if (obj == null) return 1;

            PlayerBriefInfo info = obj.info;

            // Only players already known to PlayerMan are updated; a brief for an unknown id is
            // dropped.
            ElsePlayer player = Game.Instance.PlayerMan.GetElsePlayer((ulong)info.playerid);
            if (player != null)
            {
                player.Level = info.level;
                player.HP = (ulong)info.hp;
                player.MaxHP = (ulong)info.maxhp;
                player.IsFighting = info.fightState != 0;

				// The country damage set is updated only when a host player exists.
				HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
				if (hostPlayer != null)
					hostPlayer.AddCountryDamageSet( (ulong)info.playerid );
            }
            return 1;
        }
		/**
		* 角色死亡
		*/
		public static int OnCmdPlayerDeath(Object gsMsg)
		{
			proto.S2CPROTO.PlayerDeath S2CMsg = gsMsg as proto.S2CPROTO.PlayerDeath;
			if ( S2CMsg == null )
			{
				return 0;
			}
			
			// The Lua call below runs even when the dead player is not known locally, so scripts
			// see every death message.
			ElsePlayer player = Game.Instance.PlayerMan.GetElsePlayer((ulong)S2CMsg.playerid);
			if(player != null)
			{
				player.Killed((ulong)S2CMsg.killer);
			}

			object[] oa = { S2CMsg.playerid, S2CMsg.killer};
			Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.OnCmdPlayerDeath", oa);
			
			return 1;
		}
		/**
		* 死亡角色复活
		*/
		public static int OnCmdPlayerRevive(Object gsMsg)
		{
			proto.S2CPROTO.PlayerRevive S2CMsg = gsMsg as proto.S2CPROTO.PlayerRevive;
			if ( S2CMsg == null )
			{
				return 0;
			}
			
			// The host player is revived with the revive type from the message, while other
			// players are revived without it.
			if (Game.Instance.GetHostPlayer() != null && S2CMsg.playerid == (long)Game.Instance.GetHostPlayer().CID)
			{
				Game.Instance.GetHostPlayer().Revive(S2CMsg.type);
			}
			else
			{
				ElsePlayer player = Game.Instance.PlayerMan.GetElsePlayer((ulong)S2CMsg.playerid);
				if(player != null)
				{
					player.Revive();
				}
			}

			object[] oa = { S2CMsg.playerid, S2CMsg.type };
			Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.OnCmdPlayerRevive", oa);
			
			return 1;
		}
		/**
		* 玩家的PK值特别值
		*/
		public static int OnCmdPlayerPKValue(Object gsMsg)
		{
            proto.S2CPROTO.NotifyPkLevel S2CMsg = gsMsg as proto.S2CPROTO.NotifyPkLevel;
			if ( S2CMsg == null )
			{
				return 0;
			}
			
			// Unlike the death and revive handlers, this looks the player up with GetPlayer, not
			// GetElsePlayer.
			Player player = Game.Instance.PlayerMan.GetPlayer((ulong)S2CMsg.id);
			if(player != null)
			{
                player.PKValue = S2CMsg.pkLevel;
			}

            object[] oa = { S2CMsg.id, S2CMsg.pkLevel };
			Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.OnCmdPlayerPKValue", oa);
			
			return 1;
		}
		/**
		* 玩家的PK状态保护
		*/
		public static int OnCmdPlayerPKProtect(Object gsMsg)
		{
			proto.S2CPROTO.PlayerPkProtect S2CMsg = gsMsg as proto.S2CPROTO.PlayerPkProtect;
			if ( S2CMsg == null )
			{
				return 0;
			}
			
			Player player = Game.Instance.PlayerMan.GetPlayer((ulong)S2CMsg.id);
			if(player != null)
			{
				// Unlike the PK value handler, this change is not passed on to any Lua function.
				player.IsPKProtecting = S2CMsg.value;
			}
			
			return 1;
		}
		
		public static int OnCmdEquipShowInfo(BaseGNetData data)
        {
            bool SHOW_LOG = false;
			
            PlayerEquipShowInfo S2CMsg = data as PlayerEquipShowInfo;

            if (S2CMsg == null) return 1;
			
			// The else-player and host-player checks are independent, so one message may update
			// either. The else-player path passes false as its extra first argument.
			ElsePlayer player = Game.Instance.PlayerMan.GetElsePlayer((ulong)S2CMsg.id);
			
			if(player != null)
			{
				player.ChangeEquipments(false, (ulong)S2CMsg.info);
				
				if(SHOW_LOG)
					LogMan.Logout(LogMan.Tag.Protocol, "OnCmdEquipShow {0} {1}", S2CMsg.id, player.Name);
			}
			
			// 自己的变更
			HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
			if(hostPlayer != null && (long)hostPlayer.CID == S2CMsg.id)
			{
				hostPlayer.ChangeEquipments((ulong)S2CMsg.info);
				
				if(SHOW_LOG)
					LogMan.Logout(LogMan.Tag.Protocol, "OnCmdEquipShow {0} {1}", S2CMsg.id, hostPlayer.Name);
			}

            return 1;
        }

        /**
        * 玩家配偶变化
        */
        public static int OnNotifyPlayerSpouse(BaseGNetData data)
        {
            NotifyPlayerSpouse S2CMsg = data as NotifyPlayerSpouse;
            if (S2CMsg == null) return 1;

            // PlayerMan is null-checked before the lookup. A missing manager or player leaves the
            // message ignored, but the handler still returns 1.
            if (Game.Instance.PlayerMan != null)
            {
                Player player = Game.Instance.PlayerMan.GetPlayer((ulong)S2CMsg.playerid);
                
                if (player != null)
                {
                    player.MarragePartenerId = (ulong)S2CMsg.spouseid;
                }
            }

            return 1;
        }

        /**
		* 注册命令处理函数
		*/
        public static void RegisterCmdHandler()
        {
            // Handlers registered with RegisterGSLuaHandler take BaseGNetData; those registered
            // with RegisterGSHandler take a plain Object message. Each number here is bound to one
            // handler.
            ProtocolHandle.RegisterGSLuaHandler(20, new GSCmdHandleFromLua(OnCmdPlayerEnter));
            ProtocolHandle.RegisterGSLuaHandler(13, new GSCmdHandleFromLua(OnCmdPlayerBrief));
			ProtocolHandle.RegisterGSHandler(106, new GSCmdHandle(OnCmdPlayerDeath));
			ProtocolHandle.RegisterGSHandler(107, new GSCmdHandle(OnCmdPlayerRevive));
			ProtocolHandle.RegisterGSHandler(111, new GSCmdHandle(OnCmdPlayerPKValue));
			ProtocolHandle.RegisterGSHandler(113, new GSCmdHandle(OnCmdPlayerPKProtect));
            ProtocolHandle.RegisterGSLuaHandler(257, new GSCmdHandleFromLua(OnCmdEquipShowInfo));
            ProtocolHandle.RegisterGSLuaHandler(930, new GSCmdHandleFromLua(OnNotifyPlayerSpouse));
        }
    }
}
