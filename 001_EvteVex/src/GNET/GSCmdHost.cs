/*
 * Applies game-server messages about the local player to the client. Each static handler casts the
 * incoming message to its expected packet type, fetches the host player from the Game singleton,
 * and then either copies the packet's values onto that player or passes them to its methods.
 * RegisterCmdHandler binds every handler to a command id, so it must run before these messages are
 * dispatched. Most handlers return FAIL when the message is not the expected type. A missing host
 * player is skipped and still counts as SUCCEED.
 */
using UnityEngine;

using EvteVex;
using SERVER_PACKET;

namespace GNET
{
	internal class GSCmdHost
	{
		// gs协议处理

		private const int SUCCEED = 1;
		private const int FAIL = 0;

		//
		// host brief info
		//

		public static int OnCmdSelfBrief(BaseGNetData data)
		{
			SelfBriefInfo pkg = data as SelfBriefInfo;
			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				host.Level = pkg.level;
				// HP and MaxHP are held as 64-bit unsigned values on the host, so the packet
				// values are widened with a cast.
				host.HP = (ulong)pkg.hp;
				host.MaxHP = (ulong)pkg.maxhp;
				// Any nonzero fight state counts as fighting; only 0 means out of combat.
				host.IsFighting = (pkg.fightState != 0);
				host.FightingValue = pkg.fightValue;
				host.TiredValue = pkg.tiredValue;
			}
			return SUCCEED;
		}

		public static int OnCmdSelfShow(BaseGNetData data)
		{
			// 玩家成功进入游戏
			GameSession.TerminalOverTimeCheck(GameSession.OVERTIMECHECK.ENTERGAME, true);
			LogMan.Logout(LogMan.Tag.Protocol, "[OnCmdSelfShow]");

			SelfShowInfo msg = data as SelfShowInfo;
			if (msg == null)
			{
				return FAIL;
			}

			Singleton<Game>.Instance.InitHostPlayer(ref msg);
			return SUCCEED;
		}

		//
		// 自身位置同步
		//
		public static int OnCmdSelfPosition(object gsMsg)
		{
			proto.S2CPROTO.NotifyPosition pkg = gsMsg as proto.S2CPROTO.NotifyPosition;
			if (pkg == null)
			{
				return FAIL;
			}

			// The server position is copied component by component into a Unity vector, which is
			// then used both to place the host and to notify its move controller.
			Vector3 moveFinal = new Vector3( pkg.pos.x, pkg.pos.y, pkg.pos.z );
			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				if (CharacterMotorController.DebugMove)
				{
					LogMan.Logout( LogMan.Tag.Log, "[OnCmdSelfPosition]: " + moveFinal.ToString("F3") );
				}

				// The position is set directly and then reported to HostMoveCtrl as a transport,
				// so movement state follows the jump instead of walking there.
				host.SetPos(moveFinal);
				host.HostMoveCtrl.OnHostTransport(moveFinal);

				// force refind the further way
				if (host.BehaviorAgent != null)
				{
					host.BehaviorAgent.ReCalculateNavMove();
				}
			}
			return SUCCEED;
		}

		///
		/// 自身受到攻击
		/// 
		public static int OnCmdBeHurt(object gsMsg)
		{
			proto.S2CPROTO.ObjBeHurt victim = gsMsg as proto.S2CPROTO.ObjBeHurt;
			if (victim == null)
			{
				return FAIL;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				// The damage is first subtracted from the host's HP, then reported through Damaged
				// with mask 0 so the hit reaction can play; the attacker id is widened to ulong.
				host.ReduceHP( (uint)victim.damage );

				host.Damaged(
					(ulong)victim.attackerid,
					victim.damage,
					0,					// stiff type, just controller init, no use now
					0,					// stiff time
					0 );
			}
			return SUCCEED;
		}

		///
		/// 自身受到治疗
		/// 
		public static int OnCmdBeHeal(object gsMsg)
		{
			proto.S2CPROTO.ObjBeHeal msg = gsMsg as proto.S2CPROTO.ObjBeHeal;
			if (msg == null)
			{
				return FAIL;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				// Healing goes through the same Damaged path as a hit, told apart only by mask 8.
				// Unlike the hurt handler, nothing here changes HP.
				host.Damaged(
					(ulong)msg.attackerid,
					msg.heal,
					0,					// stiff type, just controller init, no use now
					0,					// stiff time
					8 );				// heal mask
			}
			return SUCCEED;
		}

		///
		/// 自身普通攻击结果(服务器端转向客户端)
		/// 
		public static int OnCmdHurtRes(object gsMsg)
		{
			proto.S2CPROTO.ObjHurtResult msg = gsMsg as proto.S2CPROTO.ObjHurtResult;
			if (msg == null)
			{
				return FAIL;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host == null)
			{
				// With no host there is no attacker id to report, so the result is dropped but
				// still counted as a success.
				return SUCCEED;
			}

			// The target id decides which manager to search: player ids go to PlayerMan and NPC
			// ids to NPCMan. An id that is neither, or one not currently known, is ignored.
			if (Global.ISPLAYERID((ulong)msg.targetid))
			{
				ElsePlayer entry = Singleton<Game>.Instance.PlayerMan.GetElsePlayer((ulong)msg.targetid);
				if (entry != null)
				{
					// The host's CID is passed as the source, because this message reports a hit
					// the host itself made.
					entry.Damaged(
						host.CID,
						msg.damage,
						0,					// stiff type, just controller init, no use now
						0,					// stiff time
						0 );
				}
			}
			else if (Global.ISNPCID((ulong)msg.targetid))
			{
				NPC entry = Singleton<Game>.Instance.NPCMan.GetNPC((ulong)msg.targetid);
				if (entry != null)
				{
					entry.Damaged(
						host.CID,
						msg.damage,
						0,					// stiff type, just controller init, no use now
						0,					// stiff time
						0 );
				}
			}
			return SUCCEED;
		}

		///
		/// 自身一般治疗结果(服务器端转向客户端)
		/// 
		public static int OnCmdHealRes(object gsMsg)
		{
			proto.S2CPROTO.ObjHealResult msg = gsMsg as proto.S2CPROTO.ObjHealResult;
			if (msg == null)
			{
				return FAIL;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host == null)
			{
				return SUCCEED;
			}

			// Same target routing as OnCmdHurtRes, with mask 8 marking the amount as a heal.
			if (Global.ISPLAYERID((ulong)msg.targetid))
			{
				ElsePlayer entry = Singleton<Game>.Instance.PlayerMan.GetElsePlayer((ulong)msg.targetid);
				if (entry != null)
				{
					entry.Damaged(
						host.CID,
						msg.heal,
						0,					// stiff type, just controller init, no use now
						0,					// stiff time
						8 );				// heal mask
				}
			}
			else if (Global.ISNPCID((ulong)msg.targetid))
			{
				NPC entry = Singleton<Game>.Instance.NPCMan.GetNPC((ulong)msg.targetid);
				if (entry != null)
				{
					entry.Damaged(
						host.CID,
						msg.heal,
						0,					// stiff type, just controller init, no use now
						0,					// stiff time
						8 );				// heal mask
				}
			}
			return SUCCEED;
		}

		///
		/// 自身选中目标
		/// 
		public static int OnCmdChooseTarget(object gsMsg)
		{
			proto.S2CPROTO.SelfChooseTarget pkg = gsMsg as proto.S2CPROTO.SelfChooseTarget;
			if (pkg == null)
			{
				return FAIL;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				host.SelTargetID = (ulong)pkg.id;
			}
			return SUCCEED;
		}

		///
		/// 自身取消选中目标
		/// 
		public static int OnCmdCancelTarget(object gsMsg)
		{
			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				// Zero is the value this handler stores for "no selected target".
				host.SelTargetID = 0;
			}
			return SUCCEED;
		}

		///
		/// 自身死亡广播
		/// 
		public static int OnCmdSelfDeath(BaseGNetData data)
		{
			SelfDeath pkg = data as SelfDeath;
			if (pkg == null)
			{
				return SUCCEED;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				host.Killed((ulong)pkg.killer);
			}
			return SUCCEED;
		}

		///
		/// 自身瞬移到达坐标
		/// 
		public static int OnCmdTransmitPos(object gsMsg)
		{
			proto.S2CPROTO.SelfTransmitPos pkg = gsMsg as proto.S2CPROTO.SelfTransmitPos;
			if (pkg == null)
			{
				return FAIL;
			}

			Vector3 pos = new Vector3( pkg.pos.x, pkg.pos.y, pkg.pos.z );
			// The facing arrives packed into one byte and is expanded to a horizontal direction
			// vector before the scene jump.
			Vector3 dir = MathUtil.DecompressDirH((byte)pkg.dir);
			// The host is not moved here; the map id, position and direction are all handed to
			// JumpToScene.
			Singleton<Game>.Instance.JumpToScene(pkg.mapid, pos, dir);
			return SUCCEED;
		}

		///
		/// 自身移动序列
		/// 
		public static int OnCmdMoveSeq(object gsMsg)
		{
			if (!(gsMsg is proto.S2CPROTO.SelfMoveSeq))
			{
				return FAIL;
			}
			Singleton<Game>.Instance.GetHostPlayer();
			return SUCCEED;
		}

		///
		/// 自身CD数据
		/// 
		public static int OnCmdCoolDownData(object gsMsg)
		{
			proto.S2CPROTO.SelfCoolDownData msg = gsMsg as proto.S2CPROTO.SelfCoolDownData;
			if (msg == null)
			{
				return FAIL;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				host.OnMsgCoolDownData(msg);
			}
			return SUCCEED;
		}

		///
		/// 设置自身CD
		/// 
		public static int OnCmdSetCoolDown(BaseGNetData data)
		{
			SetCoolDown pkg = data as SetCoolDown;
			if (pkg == null)
			{
				return SUCCEED;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				// The packet's cooldown index is cast to int before being passed on with the
				// cooldown value.
				host.OnMsgSetCoolDown((int)pkg.index, pkg.cooldown);
			}
			return SUCCEED;
		}

		///
		/// 自身属性更新
		///
		public static int OnCmdSelfAttr(BaseGNetData data)
		{
			ClientAttr pkg = data as ClientAttr;
			if (pkg == null)
			{
				return SUCCEED;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				// Only maxhp and speed are copied into SelfAttr; any other fields of the packet
				// are not read here.
				host.SelfAttr.maxhp = pkg.maxhp;
				host.SelfAttr.speed = pkg.speed;
			}
			return SUCCEED;
		}

		///
		/// 自身追加属性改变
		///
		public static int OnCmdSelfIncAttr(BaseGNetData data)
		{
			SelfIncAttribute pkg = data as SelfIncAttribute;
			if (pkg == null)
			{
				return SUCCEED;
			}

			// 一个一个更新,以免造成大量的碎包
			SelfIncAttribute._data[] datas = pkg.datas;
			if (datas == null)
			{
				return SUCCEED;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				// Entries are applied in array order, so if an index repeats, the later entry
				// wins.
				for (int i = 0; i < datas.Length; i++)
				{
					int val = (int)datas[i].value.int_val;
					float fval = (float)datas[i].value.float_val;
					switch ((ATTR)datas[i].index)
					{
						case ATTR.MAX_HP_HIGH:
							// MaxHP is sent as two 32-bit halves, and each entry replaces only its
							// own half. Example: MaxHP 0x0000000500000010 with a high value of 2
							// becomes 0x0000000200000010. A later low value of 0x20 then gives
							// 0x0000000200000020.
							host.MaxHP = (host.MaxHP & 0x00000000FFFFFFFF) | (0xFFFFFFFF00000000 & ((ulong)val << 32));
							break;
						case ATTR.MAX_HP_LOW:
							// Casting a negative int to ulong sign-extends it, and the mask keeps
							// only the low 32 bits. So a value of -1 sets the low half to
							// 0xFFFFFFFF and leaves the high half unchanged.
							host.MaxHP = (host.MaxHP & 0xFFFFFFFF00000000) | (0x00000000FFFFFFFF & ((ulong)val));
							break;
						case ATTR.SPEED:
							host.Speed = fval;
							break;
						// Indices this client does not handle are skipped without error.
						default:
							break;
					}
				}
			}
			return SUCCEED;
		}

		// 地图特殊区域状态通知
		public static int OnCmdRegionStatus(object gsMsg)
		{
			proto.S2CPROTO.NotifyRegionStatus msg = gsMsg as proto.S2CPROTO.NotifyRegionStatus;
			if (msg == null)
			{
				return FAIL;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				// Only status 0 and status 1 act; any other status leaves the host unchanged. In
				// both cases the param is widened to ulong and passed through.
				if (msg.status == 0)	//进入安全区
				{
					host.EnterSafeRegion((ulong)msg.param);
				}
				else if (msg.status == 1)	//具体参数encounter_cid
				{//离开安全区
					host.LeaveSafeRegion((ulong)msg.param);
				}
			}
			return SUCCEED;
		}

		public static int OnCmdSelfNotifyForbid(object gsMsg)
		{
			proto.S2CPROTO.SelfNotifyForbid msg = gsMsg as proto.S2CPROTO.SelfNotifyForbid;
			if (msg == null)
			{
				return FAIL;
			}

			Vector3 pos = new Vector3(msg.pos.x, msg.pos.y, msg.pos.z);

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				// The forbid code is cast to int here, but to byte in the timed and dispel
				// handlers below.
				host.OnMsg_Notify_Forbid(pos, (int)msg.forbid);
			}
			return SUCCEED;
		}

		public static int OnCmdSelfNotifyTimeForbid(object gsMsg)
		{
			proto.S2CPROTO.SelfNotifyTimeForbid msg = gsMsg as proto.S2CPROTO.SelfNotifyTimeForbid;
			if (msg == null)
			{
				return FAIL;
			}

			Vector3 pos = new Vector3(msg.pos.x, msg.pos.y, msg.pos.z);

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				// The timed variant also passes a duration, along with the position at which the
				// restriction applies.
				host.OnMsg_Notify_TimeForbid(pos, (byte)msg.forbid, msg.duration);
			}
			return SUCCEED;
		}

		public static int OnCmdSelfDispelForbid(object gsMsg)
		{
			proto.S2CPROTO.SelfDispelForbid msg = gsMsg as proto.S2CPROTO.SelfDispelForbid;
			if (msg == null)
			{
				return FAIL;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host != null)
			{
				host.OnMsg_Dispel_Forbid((byte)msg.forbid);
			}
			return SUCCEED;
		}

		public static int OnCmdSelfGainMoneyWithPos(object gsMsg)
		{
			NotifySelfGainMoneyWithPos pkg = gsMsg as NotifySelfGainMoneyWithPos;
			if (pkg == null)
			{
				return FAIL;
			}

			HostPlayer host = Singleton<Game>.Instance.GetHostPlayer();
			if (host == null)
			{
				return SUCCEED;
			}
			// The pickup position is read now, while the host captured by the callback is used
			// later to aim the effect.
			Vector3 originPos = pkg.pos;

			// The callback receives the loaded effect object and turns it into a homing effect
			// that flies from the pickup position to the host.
			host.LoadGfxRoutine("fx_jinbixiqu", originPos, delegate(GameObject gfxObj)
			{
				// Unity's GameObject truth test fails for null or destroyed objects, so a failed
				// or already destroyed load is ignored.
				if (gfxObj)
				{
					if (!gfxObj.activeSelf)
					{
						gfxObj.SetActive(true);
					}
					
					ItemDropEffectController controller = gfxObj.GetComponent<ItemDropEffectController>(); 
					// An existing controller is reused; one is added only when the loaded object
					// does not already have it.
					if (!controller)
					{
						controller = gfxObj.AddComponent<ItemDropEffectController>();
					}
					if (controller != null)
					{
						controller.TargetObj = host.RootObject;
						controller.Speed = 4.0f;
						controller.SphereUpSpeed = 2.0f;
						// The target offset is half the model height, so the coins fly toward the
						// middle of the model rather than its feet.
						controller.TargetoffY = host.ModeleHeight / 2;
					}
				}
			});
			return SUCCEED;
		}

		///
		/// 封包处理函数注册
		/// 
		public static void RegisterCmdHandler()
		{
			// 角色状态相关
			ProtocolHandle.RegisterGSLuaHandler((int)SRVCMD.CMD_SELF_BRIEF_INFO, OnCmdSelfBrief);
			ProtocolHandle.RegisterGSLuaHandler((int)SRVCMD.CMD_SELF_SHOW, OnCmdSelfShow);
			ProtocolHandle.RegisterGSLuaHandler((int)SRVCMD.CMD_SELF_ATTR, OnCmdSelfAttr);
			ProtocolHandle.RegisterGSLuaHandler((int)SRVCMD.CMD_SELF_INC_ATTRIBUTE, OnCmdSelfIncAttr);
			// Handlers that take object are registered with RegisterGSHandler, and those that take
			// BaseGNetData with RegisterGSLuaHandler. The one exception is the money-gain handler
			// at the end, which takes object but is registered as a Lua handler.
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_NOTIFY_POSITION, OnCmdSelfPosition);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_SELF_BE_HURT, OnCmdBeHurt);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_SELF_BE_HEAL, OnCmdBeHeal);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_OBJ_HURT_RESULT, OnCmdHurtRes);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_OBJ_HEAL_RESULT, OnCmdHealRes);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_SELF_CHOOSE_TARGET, OnCmdChooseTarget);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_SELF_CANCEL_TARGET, OnCmdCancelTarget);
			ProtocolHandle.RegisterGSLuaHandler((int)SRVCMD.CMD_SELF_DEATH, OnCmdSelfDeath);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_TRANSMIT_POS, OnCmdTransmitPos);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_MOVE_SEQ, OnCmdMoveSeq);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_SELF_COOLDOWN_DATA, OnCmdCoolDownData);
			ProtocolHandle.RegisterGSLuaHandler((int)SRVCMD.CMD_SET_COOLDOWN, OnCmdSetCoolDown);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_SELF_NOTIFY_FORBID, OnCmdSelfNotifyForbid);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_SELF_NOTIFY_TIMEFORBID, OnCmdSelfNotifyTimeForbid);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_SELF_DISPEL_FORBID, OnCmdSelfDispelForbid);
			ProtocolHandle.RegisterGSHandler((int)SERVER_PACKET.S2C_CMD.CMD_REGION_STATUS, OnCmdRegionStatus);
			ProtocolHandle.RegisterGSLuaHandler((int)SERVER_PACKET.S2C_CMD.CMD_SELF_GAIN_MONEY_WITH_POS, OnCmdSelfGainMoneyWithPos);
		}
	}
}
