/*
 * Turns raw network message bytes into protobuf objects and decides which raw bytes should also go
 * to Lua. Deserialize is the entry point. It wraps the data in a stream and picks one of three
 * paths by message id: it unwraps a SendData envelope and decodes the inner game-server command
 * with DeserializeGSMsg, reads a four-byte request id through DeserializeRpcMsg, or decodes a
 * plain message with DeserializeMsg. Each path asks the GameSession instance whether the id goes
 * to Lua and, if so, cuts out the matching payload with SubByte. Decoding failures are logged and
 * returned as false instead of being thrown.
 */
using System;
using ProtoBuf;
using EvteVex;

namespace GNET
{
    public class ProtocolDecoder
    {
        /// <summary>
        /// Maps a plain message id to its protobuf type and decodes the whole stream into it. An id
        /// with no body, such as 1208, and any unlisted id both leave msg null and still return
        /// true, so a true result does not mean an object was produced. A protobuf error is caught,
        /// logged with the id, and returned as false.
        /// </summary>
        public static bool DeserializeMsg(int idMsg, System.IO.Stream sm, out object msg)
        {
            msg = null;

            try
            {
                switch( idMsg )
				{
				case 625:
					msg = Serializer.Deserialize<proto.NotifyRegionInfo>( sm );
					return true;
				case 810:
					msg = Serializer.Deserialize<proto.NotifyServerConfig>( sm );
					return true;
				case 812:
					msg = Serializer.Deserialize<proto.TryUserLoginRsp>( sm );
					return true;
				case 1203:
					msg = Serializer.Deserialize<proto.NotifySwitchZeus>( sm );
					return true;
				case 1208:
					// Id 1208 carries nothing to decode, so it counts as decoded with a null
					// object.
					msg = null;
					return true;
				case 256:
					msg = Serializer.Deserialize<proto.NotifyOnline>( sm );
					return true;
				case 3:
					msg = Serializer.Deserialize<proto.ConnError>( sm );
					return true;
				case 272:
					msg = Serializer.Deserialize<proto.PlayerConfDataNtf>( sm );
					return true;
				case 251:
					msg = Serializer.Deserialize<proto.PlayerLogout>( sm );
					return true;
				case 1404:
					msg = Serializer.Deserialize<proto.QueryPlayerBriefInfoRsp>( sm );
					return true;
				case 2461:
					msg = Serializer.Deserialize<proto.CountryWarChatRsp>( sm );
					return true;
				case 5:
					msg = Serializer.Deserialize<proto.KeepAlive>( sm );
					return true;
                }
                return true;
            }
            catch (System.Exception e)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "DeserializeMsg exception : {0} {1}\n{2}", idMsg, e.Message, e.StackTrace);
                return false;
            }
        }

		/// <summary>
		/// Reads the big-endian request id from the first four bytes of the stream and returns it
		/// through idRpc, while rpcMsg stays null. A stream shorter than four bytes is refused with
		/// a warning and false before anything is read.
		/// </summary>
		public static bool DeserializeRpcMsg(int idMsg, System.IO.Stream sm, out int idRpc, out object rpcMsg)
		{
            idRpc = 0;
            rpcMsg = null;

            int len = 4;
            // The check uses the stream's total Length. That matches the bytes remaining only when
            // the stream is at position 0, as it is when Deserialize passes a fresh MemoryStream.
            if (sm.Length < len)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "DeserializeRpcMsg Rpc protocol error: {0} ", idRpc);
                return false;
            }
            System.IO.BinaryReader reader = new System.IO.BinaryReader(sm);

            // Each read advances sm, so after these four calls the stream sits just past the
            // request id.
            byte tag1 = reader.ReadByte();
            byte tag2 = reader.ReadByte();
            byte tag3 = reader.ReadByte();
            byte tag4 = reader.ReadByte();
            // The top bit of the first byte is masked off, so the id is never negative. For
            // example, bytes 0x80 0x00 0x01 0x02 give 0x00000102, which is 258.
            idRpc = ((int)(tag1 & 127) << 24 | (int)(tag2 & 255) << 16 | (int)(tag3 & 255) << 8 | (int)(tag4 & 255));

            try
            {
                return true;
            }
            catch (System.Exception e)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "DeserializeMsg exception : {0} {1}\n{2}", idMsg, e.Message, e.StackTrace);
                return false;
            }
        }

		/// <summary>
		/// Decodes the body of a game-server command into the protobuf type chosen by idGS.
		/// Deserialize passes a stream that starts after the two leading bytes of the envelope
		/// data. As in DeserializeMsg, id 55 and unlisted ids give a null message with true, and
		/// exceptions are logged and returned as false.
		/// </summary>
		public static bool DeserializeGSMsg(int idGS, System.IO.Stream sm, out object gsMsg)
		{
            gsMsg = null;

            try
            {
                switch (idGS)
                {
				case 30:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NotifyPosition>( sm );
                    return true;
				case 103:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjBeHurt>( sm );
                    return true;
				case 118:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjBeHeal>( sm );
                    return true;
				case 104:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjHurtResult>( sm );
                    return true;
				case 119:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjHealResult>( sm );
                    return true;
				case 108:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.SelfChooseTarget>( sm );
                    return true;
				case 109:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.SelfCancelTarget>( sm );
                    return true;
				case 27:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.SelfTransmitPos>( sm );
                    return true;
				case 26:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.SelfMoveSeq>( sm );
                    return true;
				case 410:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.SelfCoolDownData>( sm );
                    return true;
				case 101:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.SelfNotifyForbid>( sm );
                    return true;
				case 115:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.SelfNotifyTimeForbid>( sm );
                    return true;
				case 102:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.SelfDispelForbid>( sm );
                    return true;
				case 353:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NpcDeath>( sm );
                    return true;
				case 29:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NormalMove>( sm );
                    return true;
				case 33:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.OptimizeNormalMove>( sm );
                    return true;
				case 25:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjectStopMove>( sm );
                    return true;
				case 354:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjDisappear>( sm );
                    return true;
				case 21:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.LeaveCell>( sm );
                    return true;
				case 92:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.RefreshGfxState>( sm );
                    return true;
				case 420:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NotifyLevelUp>( sm );
                    return true;
				case 2:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjInvalid>( sm );
                    return true;
				case 28:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.PlayerLeaveGame>( sm );
                    return true;
				case 100:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjNotifyForbid>( sm );
                    return true;
				case 114:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjNotifyTimeForbid>( sm );
                    return true;
				case 116:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjDispelForbid>( sm );
                    return true;
				case 610:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NotifyChangeCamp>( sm );
                    return true;
				case 1000:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.PlayObjectAudio>( sm );
                    return true;
				case 31:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NotifyStartFly>( sm );
                    return true;
				case 32:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NotifyStopFly>( sm );
                    return true;
				case 117:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NotifySneak>( sm );
                    return true;
				case 850:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.StartEntrust>( sm );
                    return true;
				case 851:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.StopEntrust>( sm );
                    return true;
				case 106:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.PlayerDeath>( sm );
                    return true;
				case 107:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.PlayerRevive>( sm );
                    return true;
				case 111:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NotifyPkLevel>( sm );
                    return true;
				case 113:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.PlayerPkProtect>( sm );
                    return true;
				case 50:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.SelfSkillData>( sm );
                    return true;
				case 59:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.SelfExtraSkill>( sm );
                    return true;
				case 51:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjRunSkill>( sm );
                    return true;
				case 53:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjContinueRunSkill>( sm );
                    return true;
				case 54:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjBeSkilled>( sm );
                    return true;
				case 52:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjRunNormalAttack>( sm );
                    return true;
				case 60:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjRunPosSkill>( sm );
                    return true;
				case 61:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjContinueRunPosSkill>( sm );
                    return true;
				case 58:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.SelfLearnSkill>( sm );
                    return true;
				case 56:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjectSkillInterrupt>( sm );
                    return true;
				case 55:
					// Command 55 has no body to decode and is reported as handled with a null
					// object.
					gsMsg = null;
                    return true;
				case 65:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NotifyTempSkillInfo>( sm );
                    return true;
				case 390:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.BulletEnterCell>( sm );
                    return true;
				case 391:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.BulletShowInfoList>( sm );
                    return true;
				case 600:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NotifyRegionStatus>( sm );
                    return true;
				case 120:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.ObjNotifyForbidBeChosen>( sm );
                    return true;
				case 121:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.PlayerProtectStateInfo>( sm );
                    return true;
				case 520:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NotifyCruiseStart>( sm );
                    return true;
				case 521:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NotifyCruisePos>( sm );
                    return true;
				case 523:
					gsMsg = Serializer.Deserialize<proto.S2CPROTO.NotifyCruiseEnd>( sm );
                    return true;
                }
                return true;
            }
            catch (System.Exception e)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "DeserializeGSMsg exception : {0} {1}\n{2}", idGS, e.Message, e.StackTrace);
                return false;
            }
        }
		
		/// <summary>
		/// Decodes one received message and outputs the C# object plus, when the id goes to Lua,
		/// the raw bytes Lua should parse. idGS and idRpc are filled only on their own paths and
		/// stay 0 otherwise. An id of 0 is rejected at once. The result is true when decoding
		/// succeeded, and also when it failed but a Lua payload was selected, so Lua can still take
		/// messages that C# could not decode.
		/// </summary>
		public static bool Deserialize( int idMsg, byte[] data, out int idGS, out int idRpc, out object msg, out byte[] luaData )
        {			
			int luaMark = 0;	//不需要传lua的标记,0:不需要传lua；1，游戏协议，2其他协议，0表示不同lua
			idRpc = 0;
            idGS = 0;
            msg = null;
			luaData = null;
            if(idMsg == 0)
            {
                return false;
            }

            bool res = false;
            try
            {
                // A null data array makes the MemoryStream constructor throw, and the catch below
                // turns that into false.
                System.IO.MemoryStream ms = new System.IO.MemoryStream(data);

				// Id 433 is a game-server envelope whose data field wraps a command id followed by
				// its body.
				if (idMsg == 433)
				{
					proto.SendData sd = null;
					sd = Serializer.Deserialize<proto.SendData>(ms);

					if (sd == null)
					{
						return false;
					}

					// The command id is taken from the envelope's inner data, and the body stream
					// starts two bytes in. If the inner data is shorter than two bytes, the count
					// becomes negative, the stream constructor throws, and the call ends in false.
					idGS = S2C.GetGSCmdId(sd.data);
					res = DeserializeGSMsg(idGS, new System.IO.MemoryStream(sd.data, 2, sd.data.Length - 2), out msg);
                    // SubByte builds a new array, so the Lua bytes do not share storage with
                    // sd.data.
                    if (Bean<GameSession>.Instance.Is2Lua_Gs(idGS))
					{						
                        luaMark = 1;
						luaData = SubByte(sd.data, 2, sd.data.Length - 2);	//游戏协议，取出去掉前两个字节（协议号）的数据					
					}
				}
				else if (Bean<GameSession>.Instance.IsRpcId(idMsg))
				{
					// On this path msg stays null; the only decoded output is idRpc, read from the
					// first four bytes of ms.
					res = DeserializeRpcMsg(idMsg, ms, out idRpc, out msg);
                    if (Bean<GameSession>.Instance.Is2Lua_Rpc(idMsg))
					{
						// The request id doubles as the Lua mark, so the mark is nonzero only when
						// idRpc is nonzero.
						luaMark = idRpc;
						luaData = SubByte(data, 4, data.Length - 4);		//rpc协议，取出去掉前4个字节（Rpc协议号+Rpc id）的数据
					}
				}
				else
				{
					res = DeserializeMsg(idMsg, ms, out msg);
                    if (Bean<GameSession>.Instance.Is2Lua_Dlv(idMsg))
					{
						luaMark = 2;
						// Deliver messages have no header to strip, so Lua gets the same array as
						// data rather than a copy.
						luaData = data;
					}
				}
            }
            catch (System.Exception e)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "ProtocolHandle.Deserialize Exception : {0}, {1}\n{2}", idMsg, e.Message, e.StackTrace);
                return false;
            }

            if (res == false)
            {
                // Example: if a deliver message's protobuf decode throws, DeserializeMsg returns
                // false. If Is2Lua_Dlv had set luaMark to 2, this call still returns true with msg
                // null and luaData filled.
                return (luaMark != 0);
            }

            return true;
        }

		/// <summary>
		/// Copies length bytes starting at startIndex into a new array. It returns null for a null
		/// source or for a range that runs past the end. Because startIndex is uint, the sum is
		/// computed as a long and cannot wrap. For a 10-byte source, start 2 with length 8 reaches
		/// exactly 10 and copies the last eight bytes, while length 9 gives null.
		/// </summary>
		public static byte [] SubByte(byte [] srcBytes, uint startIndex, int length)
		{
			if (srcBytes == null)
			{
				return null;
			}

			if (startIndex + length > srcBytes.Length)
			{
				return null;
			}
			else
			{
				byte [] newBytes = new byte[length];
				Array.Copy(srcBytes, startIndex, newBytes, 0, length);
				return newBytes;
			}
		}
    }
}
