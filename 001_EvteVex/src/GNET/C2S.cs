/*
 * Builds and sends client-to-server messages for the game session. Most commands take a pooled
 * command object from C2SCmdPool, fill its fields and pass it to SendCommandProto. That method
 * puts a two-byte big-endian command id in front of the protobuf-net body and hands the bytes to
 * Bean<GameSession>.Instance.SendGameData. Body-less commands send only that head, and the debug
 * senders pack raw number arrays after it. The login, reconnect, list and config requests instead
 * serialize a standalone request message and send it through SendNetData with that message's mid.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using ProtoBuf;
using proto;
using C2SPROTO = proto.C2SPROTO;
using EvteVex;

namespace GNET
{
	/// <summary>
	/// 发送给server
	/// </summary>

	public static class C2S
	{
		/// <summary>
		/// Turns a command id into the two-byte head that starts every framed message, always high
		/// byte first. For 0x0102 on a little-endian machine, GetBytes yields {0x02, 0x01}, and the
		/// swap below turns it into {0x01, 0x02}.
		/// </summary>
		public static byte[] GetHeadFromType(ushort type)
		{
			byte[] head = BitConverter.GetBytes(type);

			// On a big-endian machine GetBytes already puts the high byte first, so the swap is
			// skipped there.
			if(BitConverter.IsLittleEndian)
			{
				byte temp = head[1];
				head[1] = head[0];
				head[0] = temp;
			}

			return head;
		}
		//很多命令是通过发送一个proto实现的
		public static void SendCommandProto<T>(ushort type, ref T cmd)
		{
			// A null command sends nothing. Otherwise the frame is the two head bytes followed
			// directly by the protobuf-net encoding of cmd, with no length field between them.
			if (cmd == null) return;

			byte[] head = GetHeadFromType(type);
			MemoryStream ms = new MemoryStream();
			// The head is written before serializing so it sits at offsets 0 and 1 of the stream.
			ms.WriteByte(head[0]);
			ms.WriteByte(head[1]);
			Serializer.Serialize(ms, cmd);

			Bean<GameSession>.Instance.SendGameData(ms.ToArray());
		}

		/// <summary>
		/// Sends a command that has no body, so the frame is just the two head bytes.
		/// </summary>
		public static void SendNakeCommand(ushort type)
		{
			byte[] head = GetHeadFromType(type);
			Bean<GameSession>.Instance.SendGameData(head);
		}	
		public static void SendDebugCmd(ushort type, int[] param)
		{
			// The frame is the head followed by each int in BitConverter's machine byte order,
			// four bytes each. Three params give 2 + 3 * 4 = 14 bytes. param must not be null,
			// since its Length is read first; an empty array sends only the head.
			int headLen = 2;
			int total_len = param.Length;
			byte[] data = new byte[headLen + total_len * sizeof(int)];
			byte[] head = GetHeadFromType(type);
			data[0] = head[0];
			data[1] = head[1];
			
			int offset = headLen;
			for (int i = 0; i < param.Length; i++)
			{
				byte[] buffer = BitConverter.GetBytes(param[i]);
				buffer.CopyTo(data, offset);
				offset += 4;
			}
			
			Bean<GameSession>.Instance.SendGameData(data);
		}
		/// <summary>
		/// Same layout as the int overload, but with eight bytes per value, so two longs give 2 + 2
		/// * 8 = 18 bytes.
		/// </summary>
		public static void SendDebugCmd(ushort type, long[] param)
		{
			int headLen = 2;
			int total_len = param.Length;
			byte[]data = new byte[headLen + total_len * sizeof(long)];
			byte[] head = GetHeadFromType(type);
			data[0] = head[0];
			data[1] = head[1];
			
			int offset = headLen;
			for (int i = 0; i < param.Length; i++)
			{
				byte[] buffer = BitConverter.GetBytes(param[i]);
				buffer.CopyTo(data, offset);
				offset += 8;
			}
			
			Bean<GameSession>.Instance.SendGameData(data);
		}
		/// <summary>
		/// 漏标协议 会进zeus, 要协议转换
		/// </summary>
		/// <param name="type"></param>
		/// <param name="param"></param>
		public static void SendZeusDebugCmd(ushort type, int[] param)
		{
			// The outer head is always ID_DEBUG_RESERVEDCMD, and the requested type follows as two
			// more bytes before the params. With two params the buffer is 2 * 2 + 4 * 2 = 12
			// bytes: the reserved head at 0–1, the type at 2–3 and the params at 4–11.
			int protocolSize = 2;
			int paramSize = 4;
			int paramCount = param.Length;
			byte[] data = new byte[protocolSize * 2 + paramSize * paramCount];
			GetHeadFromType((ushort)C2SPROTO.C2SID.ID_DEBUG_RESERVEDCMD).CopyTo(data, 0);
			// The inner type goes through BitConverter without the swap used for the outer head,
			// so it lands in machine byte order, like the params.
			BitConverter.GetBytes(type).CopyTo(data, protocolSize);
			int offset = protocolSize * 2;
			for (int i = 0; i < param.Length; i++)
			{
				byte[] buffer = BitConverter.GetBytes(param[i]);
				buffer.CopyTo(data, offset);
				offset += paramSize;
			}

			Bean<GameSession>.Instance.SendGameData(data);
		}

		/// <summary>
		/// 技能攻击
		/// </summary>
		/// <param name="idSkill">使用的技能id</param>
		/// <param name="sectionIdx">技能段数</param>
		/// <param name="idTargets">target</param>
		public static void CmdCastSkill(int idSkill, int sectionIdx, List<ulong> idTargets)
		{
			// The command object comes from C2SCmdPool rather than being created here, so each
			// field it sends is set again below.
			C2SPROTO.DoSkill cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.DoSkill>(C2SPROTO.C2SID.ID_DOSKILL);
			

			// idTargets must not be null here, unlike in CmdCastPosSkill. More than 20 targets
			// logs an error and returns, so nothing is sent and neither the helper nor PrepSkillID
			// is touched.
			if (idTargets.Count > 20)
			{
				LogMan.Logout(LogMan.Tag.Error, "[sendMsg list too long error] CmdCastSkill : idTargets.Count={0}", idTargets.Count);
				return;
			}

			cmd.skillid = idSkill;
			cmd.index = sectionIdx;
			// Clearing first keeps any targets left in the pooled object by an earlier cast out of
			// this one.
			cmd.target.Clear();

			for (int i = 0; i < idTargets.Count; ++i)
			{
				// Zero ids are dropped. Each ulong is reinterpreted as long, so an id above
				// long.MaxValue goes out as a negative number with the same bits.
				if (idTargets[i] != 0)
				{
					cmd.target.Add((long)idTargets[i]);
				}
			}

			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_DOSKILL, ref cmd);
			// After the send, a Helper that is working is told which skill was requested, and the
			// host player's PrepSkillID records it.
			if(Game.Instance.Helper != null && Game.Instance.Helper.IsWorking)
			{
				Game.Instance.Helper.RequestAttackAndSkill(idSkill);
			}	
			if (Game.Instance.GetHostPlayer() != null)
			{
				Game.Instance.GetHostPlayer().PrepSkillID = idSkill;
			}
		}


        public static void CmdCastPosSkill(int idSkill, int sectionIdx, List<ulong> idTargets, Vector3 pos)
        {
			// A null target list is allowed here and sends an empty target list. The 20-target
			// limit applies only to non-null lists.
			if (idTargets != null && idTargets.Count > 20)
			{
				LogMan.Logout(LogMan.Tag.Error, "[sendMsg list too long error] CmdCastPosSkill idTargets.Count={0},idTargets.Count");
				return;
			}

			C2SPROTO.DoPosSkill cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.DoPosSkill>(C2SPROTO.C2SID.ID_DOPOSSKILL);
            cmd.skillid = idSkill;
            cmd.index = sectionIdx;

            // The pooled command's target list is cleared so only this call's non-zero ids are
            // sent.
            cmd.target.Clear();

			if (idTargets != null)
			{
				for (int j = 0; j < idTargets.Count; j++)
				{
                    if (idTargets[j] != 0)
                    {
                        cmd.target.Add((long)idTargets[j]);
                    }
                        
				}
			}

            // pos is created only when the pooled command lacks one, then overwritten on every
            // call with the Unity vector's x, y and z.
            if (cmd.pos == null)
                cmd.pos = new C2SPROTO.C2SVector3();
            cmd.pos.x = pos.x;
            cmd.pos.y = pos.y;
            cmd.pos.z = pos.z;

            C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_DOPOSSKILL, ref cmd);

			if (Game.Instance.Helper != null && Game.Instance.Helper.IsWorking)
			{
				Game.Instance.Helper.RequestAttackAndSkill(idSkill);
			}
			if (Game.Instance.GetHostPlayer() != null)
			{
				Game.Instance.GetHostPlayer().PrepSkillID = idSkill;
			}
		}

		/// <summary>
		/// 普通攻击
		/// </summary>
		/// <param name="idSkill">使用的技能id</param>
		/// <param name="sectionIdx">技能段数</param>
		/// <param name="idTarget">target</param>
		public static void CmdSimpleAttack(int idSkill, int sectionIdx, ulong idTarget)
		{
			// Only the section index and the target go into the message. idSkill is not sent and
			// only updates the host player's PrepSkillID.
			C2SPROTO.DoAttack cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.DoAttack>(C2SPROTO.C2SID.ID_DOATTACK);

			cmd.index = sectionIdx;
			cmd.target = (long)idTarget;

			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_DOATTACK, ref cmd);

			if (Game.Instance.GetHostPlayer() != null)
			{
				Game.Instance.GetHostPlayer().PrepSkillID = idSkill;
			}
		}

        public static void CmdGetAllData()
        {
            SendNakeCommand((ushort)C2SPROTO.C2SID.ID_SELFGETALLDATA);
        }

		/// <summary>
		/// 选取目标
		/// </summary>
		/// <param name="target">目标id，0 默认不选中</param>
		public static void CmdSelectTarget(ulong target)
		{
			C2SPROTO.ChooseTarget cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.ChooseTarget>(C2SPROTO.C2SID.ID_CHOOSETARGET);

			// A target of 0 is sent unchanged, and per the summary it means nothing is selected.
			cmd.id = (long)target;

			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_CHOOSETARGET, ref cmd);
		}


		public static void CmdGetAttr()
		{
			SendNakeCommand((ushort)C2SPROTO.C2SID.ID_GETSELFATTR);
		}

		public static void CmdRevive(PLAYER_REVIVE_TYPE reviveType)
		{
			C2SPROTO.NormalRevive cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.NormalRevive>(C2SPROTO.C2SID.ID_NORMALREVIVE);
			
			// The revive type enum is sent as its int value.
			cmd.reviveType = (int)reviveType;

			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_NORMALREVIVE, ref cmd);
		}

		/// <summary>
		/// NPC查看玩家
		/// </summary>
		public static void CmdQueryDummyPlayerEquip(ulong npcID)
		{
			C2SPROTO.QueryDummyPlayerInfo cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.QueryDummyPlayerInfo>(C2SPROTO.C2SID.ID_QUERYDUMMYPLAYERINFO);

			cmd.npcid = (long)npcID;
			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_QUERYDUMMYPLAYERINFO, ref cmd);
		}
		/// <summary>
		/// 拾取地面物品
		/// </summary>
		public static void CmdPickUpMatter(ulong mid, int type)
		{
			C2SPROTO.SelfTryPickupMatter cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.SelfTryPickupMatter>(C2SPROTO.C2SID.ID_SELFTRYPICKUPMATTER);
			cmd.matterid = (long)mid;
			cmd.matterType = type;
			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_SELFTRYPICKUPMATTER, ref cmd);
		}

		public static void CmdTransmitMatter(ulong mid)
		{
			C2SPROTO.ApproachTransmitMatter cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.ApproachTransmitMatter>(C2SPROTO.C2SID.ID_APPROACHTRANSMITMATTER);
			cmd.matterid = (long)mid;
			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_APPROACHTRANSMITMATTER, ref cmd);
		}

        public static void CmdRideMount(int opCode)
        {
            C2SPROTO.SelfRideMount cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.SelfRideMount>(C2SPROTO.C2SID.ID_SELFRIDEMOUNT);
            // opCode is passed straight through as mountOp, with no range check here.
            cmd.mountOp = opCode;
            C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_SELFRIDEMOUNT, ref cmd);
        }
		public static void CmdRideMountNew(int mEquiptMountId, bool isFly)
		{
			C2SPROTO.SelfRideMountOversea cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.SelfRideMountOversea>(C2SPROTO.C2SID.ID_SELFRIDEMOUNTOVERSEA);
			cmd.mountid = (int)mEquiptMountId;
			// isFly is sent as readyForFly alongside the mount id.
			cmd.readyForFly = isFly;
			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_SELFRIDEMOUNTOVERSEA, ref cmd);
		}

		public static void CmdTreasboxGain()
        {
        }
        public static void CmdGatherMine(ulong idMine,int tid)
        {
            C2SPROTO.DoCollect cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.DoCollect>(C2SPROTO.C2SID.ID_DOCOLLECT);

            cmd.id = (long)idMine;
			cmd.templId = tid;
            C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_DOCOLLECT, ref cmd);
        }

        public static void OnCmdSelfSwitchHella(byte _hellaID)
        {
            C2SPROTO.SelfSwitchHella cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.SelfSwitchHella>(C2SPROTO.C2SID.ID_SELFSWITCHHELLA);
            cmd.hellaid = _hellaID;
            C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_SELFSWITCHHELLA, ref cmd);
        }
		public static void CmdStartFly()
		{
			// No fields are set before sending, so the command id alone picks the action; the same
			// holds for CmdStopFly and CmdSelfEnterInstGate.
			C2SPROTO.SelfStartFly cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.SelfStartFly>(C2SPROTO.C2SID.ID_SELFSTARTFLY);
			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_SELFSTARTFLY, ref cmd);
		}
		
		public static void CmdStopFly()
		{
			C2SPROTO.SelfStopFly cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.SelfStopFly>(C2SPROTO.C2SID.ID_SELFSTOPFLY);
			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_SELFSTOPFLY, ref cmd);
		}

		public static void CmdNPCHello(ulong idNPC)
		{
			NPC npc = Game.Instance.NPCMan.GetNPC(idNPC);
			// Nothing is sent unless the NPC is known to NPCMan and CheckIsMyCampe passes for it.
			if (npc == null || !npc.CheckIsMyCampe()) return ;

			C2SPROTO.SelfStartNpcServ cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.SelfStartNpcServ>(C2SPROTO.C2SID.ID_SELFSTARTNPCSERV);
			cmd.id = (long)idNPC;
			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_SELFSTARTNPCSERV, ref cmd);
		}

		public static void CmdSelfEnterInstGate()
		{
			C2SPROTO.SelfEnterInstGate cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.SelfEnterInstGate>(C2SPROTO.C2SID.ID_SELFENTERINSTGATE);
			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_SELFENTERINSTGATE, ref cmd);
		}

		public static void CmdObservePlayer(List<ulong> showPlayers)
		{
			// A null list sends nothing. An empty list, or one holding only zero ids, still sends
			// an empty playerids list.
			if (showPlayers == null) return;

			C2SPROTO.SelfObservePlayer cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.SelfObservePlayer>(C2SPROTO.C2SID.ID_SELFOBSERVEPLAYER);

			cmd.playerids.Clear();
			for (int i = 0; i < showPlayers.Count; ++i)
			{
				if (showPlayers[i] != 0)
				{
					cmd.playerids.Add((long)showPlayers[i]);
				}
			}
			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_SELFOBSERVEPLAYER, ref cmd);
		}

		public static void CmdSelfStopEntrust()
		{
			C2SPROTO.SelfStopEntrust cmd = C2SCmdPool.GetPooledCmd<C2SPROTO.SelfStopEntrust>(C2SPROTO.C2SID.ID_SELFSTOPENTRUST);
			C2S.SendCommandProto((ushort)C2SPROTO.C2SID.ID_SELFSTOPENTRUST, ref cmd);
		}
		/// <summary>
		/// 发送给服务端
		/// 登录游戏服务器
		/// </summary>

		public static void c2s_Login(GameSession pSession)
		{
			// 由于之前的逻辑类继承问题，需要做一次缓存
			string user = pSession.UserName;
			string pwd = pSession.Password;
			bool isRegister = pSession.IsRegister;

			// IsRegister is read into a local and then cleared before sending, so the register
			// flag goes out in only this one request unless something sets it again.
			pSession.IsRegister = false;

			TryUserLoginReq tryUserLogin = new TryUserLoginReq();

			byte[] deviceIdentifier = null;

			String gameChannel = Bean<SDKMan>.Instance.GetSDKCode(Bean<SDKMan>.Instance.ChannelName);

			// Each string is sent as UTF-8 bytes, and a null string stays a null field rather than
			// becoming an empty array.
			tryUserLogin.account = user == null ? null : Encoding.UTF8.GetBytes(user);
			tryUserLogin.channel = Bean<SDKMan>.Instance.ChannelName == null ? null : Encoding.UTF8.GetBytes(Bean<SDKMan>.Instance.ChannelName);
			tryUserLogin.token = pwd == null ? null : Encoding.UTF8.GetBytes(pwd);
			// deviceId1 carries the MAC address from SDKMan. GetMacAddr is called twice, once for
			// the null test and once to encode.
			tryUserLogin.deviceId1 = Bean<SDKMan>.Instance.GetMacAddr() == null ? null : Encoding.UTF8.GetBytes(Bean<SDKMan>.Instance.GetMacAddr());
			tryUserLogin.sdkType = (int)SDKType.GAMEAPP; // 记录老代码SDK类型
			tryUserLogin.gameChannelStr = gameChannel == null ? null : Encoding.UTF8.GetBytes(gameChannel);
			tryUserLogin.isRegister = isRegister;
            tryUserLogin.deviceIdentifier = deviceIdentifier;

			// The key stored in SessionData joins user, password and game channel, with the
			// literal text "null" for a missing channel. User "a", password "b" and no channel
			// give "abnull".
			String loginKey = user + pwd + (gameChannel == null ? "null" : gameChannel);
            
            Bean<GameSession>.Instance.SessionData = loginKey;
            
			// deviceInfo is set only when the device model is non-empty; otherwise the field stays
			// unset.
			if (!string.IsNullOrEmpty(DFSystemInfo.DeviceModel))
			{
				tryUserLogin.deviceInfo = DFSystemInfo.DeviceModel == null ? null : Encoding.UTF8.GetBytes(DFSystemInfo.DeviceModel.ToCharArray());
			}

			MemoryStream msLogin = new MemoryStream();
			Serializer.Serialize(msLogin, tryUserLogin);
			
			LogMan.Logout(LogMan.Tag.Protocol, "c2s_Login");
			// Login is sent through SendNetData with the request's mid and the stream, not with
			// the two-byte-head framing of SendCommandProto.
			Bean<GameSession>.Instance.SendNetData(tryUserLogin.mid, msLogin);
		}
        
        public static void c2s_Login_MobileDevice(GameSession pSession)
		{
            // MobileDevice SDK使用字段（先说明，在上面的方式中由SDKMan赋予的部分值，并定位使用）
            // 获取sdkmanager中的信息
			String sdkCode = pSession.SDKCode;
			String oldPlatformLoginKey = pSession.OldPlatformLoginKey;
			bool isRegister = pSession.IsRegister;

            // As in c2s_Login, the register flag is read into a local and then cleared before the
            // request is built.
            pSession.IsRegister = false;

            // Each session string is converted to UTF-8 up front, and a null one stays a null
            // field.
            byte[] appId = pSession.Appid == null ? null : Encoding.UTF8.GetBytes(pSession.Appid);

			byte[] appVersion = pSession.AppVersion == null ? null : Encoding.UTF8.GetBytes(pSession.AppVersion);
			byte[] platform = pSession.Platform == null ? null : Encoding.UTF8.GetBytes(pSession.Platform);
			byte[] channel = pSession.Channel == null ? null : Encoding.UTF8.GetBytes(pSession.Channel);
			byte[] channelAppId = pSession.ChannelAppId == null ? null : Encoding.UTF8.GetBytes(pSession.ChannelAppId);
			byte[] deviceId = pSession.DeviceId == null ? null : Encoding.UTF8.GetBytes(pSession.DeviceId);
			// The session's DeviceId1 fills deviceId1 here, where c2s_Login uses the MAC address.
			byte[] imei = pSession.DeviceId1 == null ? null : Encoding.UTF8.GetBytes(pSession.DeviceId1);
			byte[] deviceId2 = pSession.DeviceId2 == null ? null : Encoding.UTF8.GetBytes(pSession.DeviceId2);
			byte[] ext = pSession.Ext == null ? null : Encoding.UTF8.GetBytes(pSession.Ext);

			// user & session & sdkcode
			byte[] user = pSession.UserName == null ? null : Encoding.UTF8.GetBytes(pSession.UserName);
			// The token is the session's OldPlatformLoginKey rather than a password, and the game
			// channel is the session's SDKCode.
			byte[] session = oldPlatformLoginKey == null ? null : Encoding.UTF8.GetBytes(oldPlatformLoginKey);
			byte[] gameChannel = sdkCode == null ? null : Encoding.UTF8.GetBytes(sdkCode);
			byte[] deviceIdentifier = null;

			bool isNeedSdkCheck = !pSession.NoNeedSdkCheck;
			
			// A null sdkCode adds nothing to the concatenation, so user "a" with key "b" gives
			// "ab", where c2s_Login would give "abnull".
			String loginKey = pSession.UserName + oldPlatformLoginKey + (sdkCode == null ? null : sdkCode);

            Bean<GameSession>.Instance.SessionData = loginKey;

			TryUserLoginReq tryUserLogin = new TryUserLoginReq();
			tryUserLogin.account = user;
			tryUserLogin.token = session;
			// The SDK type comes from the Lua function ChannelManager.GetSDKType and is cast to
			// int.
			tryUserLogin.sdkType = (int) Bean<LuaScriptMgr>.Instance.CallLuaFunction_numRet("ChannelManager.GetSDKType");
			tryUserLogin.gameChannelStr = gameChannel;
			tryUserLogin.isRegister = isRegister;
			tryUserLogin.appId = appId;
			tryUserLogin.appVersion = appVersion;
			tryUserLogin.platform = platform;
			tryUserLogin.channel = channel;
			tryUserLogin.ext = ext;
			tryUserLogin.channelAppId = channelAppId;
			tryUserLogin.deviceId = deviceId;
			tryUserLogin.deviceId1 = imei;
			tryUserLogin.deviceId2 = deviceId2;
            tryUserLogin.deviceIdentifier = deviceIdentifier;

			LogMan.Logout(LogMan.Tag.Protocol, "c2s_Login_MobileDevice:{0}", pSession.UserName);

			if (!string.IsNullOrEmpty(DFSystemInfo.DeviceModel))
			{
				tryUserLogin.deviceInfo = DFSystemInfo.DeviceModel == null ? null : Encoding.UTF8.GetBytes(DFSystemInfo.DeviceModel.ToCharArray());
			}
			
			MemoryStream msLogin = new MemoryStream();
			Serializer.Serialize(msLogin, tryUserLogin);
			
			// Sent the same way as c2s_Login, through SendNetData with the request's mid.
			Bean<GameSession>.Instance.SendNetData(tryUserLogin.mid, msLogin);
		}
        /// <summary>
        /// 连接重建
        /// </summary>
        public static void c2s_ConnRebuild()
        {
            if(LogMan.IS_SHOW_DEBUG)
                LogMan.Logout(LogMan.Tag.Debug, ">>>>>>>>>>>>>>>>>>>>>login2.0 start send cross server msg ConnRebuildReq");
            // The reconnect request first copies userid, playerid, src_zeusid, random_key and
            // switch_type from GameSession.CrossServerData, so that data must be set before this
            // is called.
            ConnRebuildReq ConnRebuild = new ConnRebuildReq();
            ConnRebuild.userid = Bean<GameSession>.Instance.CrossServerData.userid;
            ConnRebuild.playerid = Bean<GameSession>.Instance.CrossServerData.playerid;
            ConnRebuild.src_zeusid = Bean<GameSession>.Instance.CrossServerData.src_zeusid;
            ConnRebuild.random_key = Bean<GameSession>.Instance.CrossServerData.random_key;
            ConnRebuild.switch_type = Bean<GameSession>.Instance.CrossServerData.switch_type;
            
            // 关于deviceIndentifier：推送或其他方可选的设备识别码字段
            byte[] deviceIdentifier = null;
            ConnRebuild.deviceIdentifier = deviceIdentifier;
            
            // 关于deviceInfo
            if (!string.IsNullOrEmpty(DFSystemInfo.DeviceModel) )
            {
                // deviceInfo follows the same rule as in the login requests: it is set only when
                // the device model is non-empty.
                ConnRebuild.deviceInfo = DFSystemInfo.DeviceModel == null ? null : Encoding.UTF8.GetBytes(DFSystemInfo.DeviceModel.ToCharArray());
            }
            
			// 由于之前的逻辑类继承问题，需要做一次缓存
			GameSession pSession = Bean<GameSession>.Instance;
            String user = pSession.UserName;

            // From here on, each optional field is set only when its source string is non-empty.
            // Otherwise the field stays unset and a warning is logged, so a missing value never
            // stops the request.
            if (string.IsNullOrEmpty(user) == false)
            {
                ConnRebuild.account = user == null ? null : Encoding.UTF8.GetBytes(user);
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "pSession.UserName is null");
            }

            // MobileDevice SDK使用字段（先说明，在上面的方式中由SDKMan赋予的部分值，并定位使用）   
            String oldPlatformLoginKey = pSession.OldPlatformLoginKey;

            if (string.IsNullOrEmpty(pSession.Appid) == false)
            {
                byte[] appId = pSession.Appid == null ? null : Encoding.UTF8.GetBytes(pSession.Appid);
                ConnRebuild.appId = appId;
            }
            else
            {
                // The warnings for Appid, DeviceId and DeviceId2 are skipped on Windows; the other
                // warnings log on every platform.
                if (PlatformInfo.Platform != Platform.Windows)
                    LogMan.Logout(LogMan.Tag.Warning, "pSession.Appid is null");
            }
            // platform comes from SDKMan's OS here, where c2s_Login_MobileDevice uses the
            // session's Platform.
            String oS = Bean<SDKMan>.Instance.OS;
            if (string.IsNullOrEmpty(oS) == false)
            {
                byte[] os = oS == null ? null : Encoding.UTF8.GetBytes(oS);
                ConnRebuild.platform = os;
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "Platform is null");
            }

            if (string.IsNullOrEmpty(pSession.DeviceId) == false)
            {
                byte[] deviceId = pSession.DeviceId == null ? null : Encoding.UTF8.GetBytes(pSession.DeviceId);
				ConnRebuild.deviceId = deviceId;
            }
            else
            {
                if (PlatformInfo.Platform != Platform.Windows)
                    LogMan.Logout(LogMan.Tag.Warning, "pSession.DeviceId is null");
            }

            // As in c2s_Login, deviceId1 carries the MAC address, not the session's DeviceId1.
            String macAddr = Bean<SDKMan>.Instance.GetMacAddr();
            if (string.IsNullOrEmpty(macAddr) == false)
            {
                byte[] imei = macAddr == null ? null : Encoding.UTF8.GetBytes(macAddr);
                ConnRebuild.deviceId1 = imei;
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "GetMacAddr is null");
            }

            if (string.IsNullOrEmpty(pSession.DeviceId2) == false)
            {
                byte[] deviceId2 = pSession.DeviceId2 == null ? null : Encoding.UTF8.GetBytes(pSession.DeviceId2);
                ConnRebuild.deviceId2 = deviceId2;
            }
            else
            {
                if (PlatformInfo.Platform != Platform.Windows)
                    LogMan.Logout(LogMan.Tag.Warning, "pSession.DeviceId2 is null");
            }

            // appVersion is the resource version name from AppMananger, not the session's
            // AppVersion, and ResVersion must be non-null here.
            String appVersion = Bean<AppMananger>.Instance.ResVersion.VersionName;
			if(string.IsNullOrEmpty(appVersion) == false)
			{
				byte[] av = appVersion == null ? null : Encoding.UTF8.GetBytes(appVersion);
				ConnRebuild.appVersion = av;
			}
			else
			{
				LogMan.Logout(LogMan.Tag.Warning, "appVersion is null");
			}

            String channelName = Bean<SDKMan>.Instance.ChannelName;
            if (string.IsNullOrEmpty(channelName) == false)
            {
                byte[] cn = Bean<SDKMan>.Instance.ChannelName == null ? null : Encoding.UTF8.GetBytes(Bean<SDKMan>.Instance.ChannelName);
                ConnRebuild.channel = cn;
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Warning, "ChannelName is null");
            }

            // gameChannelStr is the SDK code looked up from the channel name, as in c2s_Login.
            String gameChannel = Bean<SDKMan>.Instance.GetSDKCode(Bean<SDKMan>.Instance.ChannelName);
			if (string.IsNullOrEmpty(gameChannel) == false)
			{
				byte[] gc = gameChannel == null ? null : Encoding.UTF8.GetBytes(gameChannel);
                ConnRebuild.gameChannelStr = gc;
			}
			else
			{
				LogMan.Logout(LogMan.Tag.Warning, "SDKCode is null");
			}

            MemoryStream msLogin = new MemoryStream();
            Serializer.Serialize(msLogin, ConnRebuild);

            // Sent through SendNetData with the request's mid. The debug log lines around it
            // appear only when LogMan.IS_SHOW_DEBUG is set.
            Bean<GameSession>.Instance.SendNetData(ConnRebuild.mid, msLogin);
            if (LogMan.IS_SHOW_DEBUG)
                LogMan.Logout(LogMan.Tag.Debug, ">>>>>>>>>>>>>>>>>>>>>login2.1 end send cross server msg ConnRebuildReq");
        }

        public static void c2s_HellaList()
        {
            // No fields are set; the empty request is serialized and sent with its mid.
            HellaListReq cmd = new HellaListReq();

            MemoryStream msLogin = new MemoryStream();
            Serializer.Serialize(msLogin, cmd);
            Bean<GameSession>.Instance.SendNetData(cmd.mid, msLogin);
        }

		public static void c2s_SaveConfigsData(byte[] datas)
		{
			HostPlayer hostPlayer = Game.Instance.GetHostPlayer();
			// Without a host player nothing is sent, since the request needs that player's CID.
			if (hostPlayer == null)
				return;

			PlayerSaveConfDataReq cmd = new PlayerSaveConfDataReq();
			// CID is cast to long for playerid, and datas is passed through unchanged as the saved
			// configuration bytes.
			cmd.playerid = (long)hostPlayer.CID;
			cmd.data = datas;

			MemoryStream msLogin = new MemoryStream();
			Serializer.Serialize(msLogin, cmd);

			Bean<GameSession>.Instance.SendNetData(cmd.mid, msLogin);
		}


	}
}
