/*
 * Routes decoded network messages to registered C# handlers and forwards selected ones to Lua.
 * Four static tables keyed by protocol id hold handlers for deliver messages, game-server
 * commands, game-server data coming from Lua, and RPC messages. InitHandler clears them and has
 * each protocol group register its entries, so it has to run before any dispatch finds a handler.
 * Process2Lua takes an already decoded NetMessage, runs the matching C# handler, then hands the
 * raw bytes to a Lua network function if GameSession marks the id for Lua. Process and its helpers
 * instead dispatch straight from a stream.
 */
using System;
using System.Collections.Generic;
using EvteVex;
using LuaInterface;


namespace GNET
{
    public class ProtocolHandle
    {
        /// <summary>
        /// Deliver-message handlers keyed by message id; like the other three tables, it is static
        /// and shared across the whole program.
        /// </summary>
        private static readonly Dictionary<int, PrtHandle> m_HandlerMap = new Dictionary<int, PrtHandle>();
        private static readonly Dictionary<int, GSCmdHandle> m_HandlerMapGS = new Dictionary<int, GSCmdHandle>();
        /// <summary>
        /// Handlers used by SendGameDataFromLua, keyed by the id that Lua passes in.
        /// </summary>
        private static readonly Dictionary<int, GSCmdHandleFromLua> m_HandlerMapFromLua = new Dictionary<int, GSCmdHandleFromLua>();
		/// <summary>
		/// RPC handlers keyed by message id, not by the per-request id carried in the first four
		/// bytes of the body.
		/// </summary>
		private static readonly Dictionary<int, PtrRpcHandle> m_HandlerRpc = new Dictionary<int, PtrRpcHandle>();
		
		/// <summary>
		/// Clears every table first, so calling it again rebuilds registration from scratch instead
		/// of hitting the duplicate checks. Because the Register methods refuse duplicates, an id
		/// claimed twice keeps whichever handler was registered first.
		/// </summary>
		public static void InitHandler()
		{
			m_HandlerMap.Clear();
			m_HandlerMapGS.Clear();
			m_HandlerMapFromLua.Clear();
			m_HandlerRpc.Clear();
			
			PrtclLogin.RegisterPrtHandler();
			PrtclMisc.RegisterPrtHandler();
			PrtclHost.RegisterPrtHandler();
			
			GSCmdHost.RegisterCmdHandler();
			GSCmdObjectInfo.RegisterCmdHandler();
			GSCmdPlayerInfo.RegisterCmdHandler();
			GSCmdSkill.RegisterCmdHandler();
			GSCmdNPCInfo.RegisterCmdHandler();
			GSCmdDyObjectsInfo.RegisterCmdHandler();
			GSCmdSubObjInfo.RegisterCmdHandler();
			
		}
		
		/// <summary>
		/// Adds an RPC handler unless the id already has one. A duplicate is logged as a warning
		/// and refused with false, and the existing handler stays in place. The other Register
		/// methods follow the same first-wins rule for their own tables.
		/// </summary>
		public static bool RegisterRpcHandler(int idPrtcl, PtrRpcHandle handle)
		{
			PtrRpcHandle tmpHandle = null;
			if (m_HandlerRpc.TryGetValue(idPrtcl, out tmpHandle))
			{
				EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "GNET Rpc protocol handler conflict: " + idPrtcl);
				return false;
			}

			m_HandlerRpc.Add(idPrtcl, handle);
			return true;
		}

		public static bool RegisterHandler(int idPrtcl, PrtHandle handle)
		{
            PrtHandle tmpHandle = null;
            if (m_HandlerMap.TryGetValue(idPrtcl, out tmpHandle))
			{
				EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "GNET deliver protocol handler conflict: " + idPrtcl);
				return false;
			}

			m_HandlerMap.Add(idPrtcl, handle);
			return true;
		}
		
		public static bool RegisterGSHandler(int idPrtcl, GSCmdHandle handle)
		{
			GSCmdHandle tmpHandle = null;
			if (m_HandlerMapGS.TryGetValue(idPrtcl, out tmpHandle))
			{
				EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "GNET GS protocol handler conflict: " + idPrtcl);
				return false;
			}
			
			m_HandlerMapGS.Add(idPrtcl, handle);
			return true;
		}

        public static bool RegisterGSLuaHandler(int idPrtcl, GSCmdHandleFromLua handle)
        {
            GSCmdHandleFromLua tmpHandle = null;
            if (m_HandlerMapFromLua.TryGetValue(idPrtcl, out tmpHandle))
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "GNET GS protocol handler conflict in m_HandlerMapFromLua,idPrtcl=: " + idPrtcl);
                return false;
            }

            m_HandlerMapFromLua.Add(idPrtcl, handle);
            return true;
        }
		
		/// <summary>
		/// Returns false when nothing was registered for the id; RemoveGSHandler and
		/// RemoveRpcHandler behave the same way for their tables.
		/// </summary>
		public static bool RemoveHandler(int idPrtcl)
		{
			return m_HandlerMap.Remove(idPrtcl);
		}
		
		public static bool RemoveGSHandler(int idPrtcl)
		{
			return m_HandlerMapGS.Remove(idPrtcl);
		}
		
		public static bool RemoveRpcHandler(int idPrtcl)
		{
			return m_HandlerRpc.Remove(idPrtcl);
		}

		/// <summary>
		/// Dispatches one decoded NetMessage and returns the C# handler's result. It returns IGNORE
		/// when the message is null, has id 0, is filtered by game state, or has no C# handler. Id
		/// 433 is treated as a game-server command, a nonzero request id as RPC, and anything else
		/// as a deliver message. In each branch the C# handler runs first, and its exceptions are
		/// logged and swallowed, so Lua forwarding still happens. The Lua call never changes the
		/// returned value.
		/// </summary>
		public static PRTCL_HRET Process2Lua(EvteVex.NetMessage msg)
		{
			if (msg == null)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "Process2Lua msg is null");
				return PRTCL_HRET.PRTCL_HRET_IGNORE;
			}
			
			if (msg.mIDMsg == 0)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "Process2Lua msg id is zero : {0} {1} {2}", msg.mIDMsg, msg.mIDGS, msg.mIDRpc);
                return PRTCL_HRET.PRTCL_HRET_IGNORE;
			}
			
			PRTCL_HRET hretOut = PRTCL_HRET.PRTCL_HRET_IGNORE;

			// While logging in or loading out, only the listed ids get through. Every other
			// message is dropped with IGNORE before any handler or Lua call.
			if (Singleton<Game>.Instance.GameState == GAME_STATE.LOGIN || Singleton<Game>.Instance.GameState == GAME_STATE.LOADOUT)
			{
				if (msg.mIDMsg != 810 && msg.mIDMsg != 812 && msg.mIDMsg != 1203 && msg.mIDMsg != 1208 && msg.mIDMsg != 256 && msg.mIDMsg != 3 &&
					msg.mIDMsg != 243 && msg.mIDMsg != 426 && msg.mIDMsg != 211 && msg.mIDMsg != 201 && msg.mIDMsg != 231 && msg.mIDMsg != 221 &&
					msg.mIDMsg != 225 && msg.mIDMsg != 612 && msg.mIDMsg != 800 && msg.mIDMsg != 801)
					return PRTCL_HRET.PRTCL_HRET_IGNORE;
			}

            if (msg.mIDMsg == 433)
			{
				// A command id of 0 is dropped before either the C# table or Lua is consulted.
				if (msg.mIDGS == 0)
				{
					return hretOut;
				}
				
				GSCmdHandle handleGS = null;
				if (m_HandlerMapGS.TryGetValue(msg.mIDGS, out handleGS))
				{
					try
					{
						hretOut = (PRTCL_HRET)handleGS(msg.mMsg);
						// A result other than DONE is only logged and does not stop the Lua
						// forwarding below.
						if (hretOut != PRTCL_HRET.PRTCL_HRET_DONE)
						{
							EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "Process2Lua HandlerMapGS : {0} {1} {2} {3}", hretOut, msg.mIDMsg, msg.mIDGS, msg.mIDRpc);
						}
					}
					catch (System.Exception e)
					{
						EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "Process2Lua GS handler exception : {0} {1}\n{2}", msg.mIDGS, e.Message, e.StackTrace);
					}
				}

				if(Bean<GameSession>.Instance.Is2Lua_Gs(msg.mIDGS))
				{
					// The buffer comes from a pool when one is free and is created otherwise.
					// Either way, the finally block returns it to the pool. An exception from the
					// Lua call is not caught here; it leaves Process2Lua after the buffer is
					// recycled.
					LuaStringBuffer buffer = Bean<ResourceMan>.Instance.GetDisposable<LuaStringBuffer>("LuaStringBuffer");
					if (buffer == null)
					{
						buffer = new LuaStringBuffer(msg.mData);
					}
					else
					{
						buffer.Init(msg.mData);
					}

					try
					{
						// The pooled argument array carries the command id and the buffer, and the
						// using block releases it once the Lua call returns.
						using (ObjectArrItem Arr = ObjectArrPool.Instance.GetObjectArr(null, msg.mIDGS, buffer))
						{
							Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("Network.OnGSCmd",Arr.ObjectArrRef);
						}
					}
					finally
					{
						Bean<ResourceMan>.Instance.RecycleDisposable<LuaStringBuffer>("LuaStringBuffer", buffer);
					}
				}
			}
			else if (msg.mIDRpc != 0)
			{
				// Reached for ids other than 433 with a nonzero request id; a request id of 0
				// sends the message to the deliver branch instead. The table is searched by
				// message id, and the request id is handed to the handler separately.
				PtrRpcHandle handleRpc = null;
				if (m_HandlerRpc.TryGetValue(msg.mIDMsg, out handleRpc))
				{
					try
					{
						hretOut = (PRTCL_HRET)handleRpc(msg.mMsg, msg.mIDRpc);
						if (hretOut != PRTCL_HRET.PRTCL_HRET_DONE)
						{
							EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "Process2Lua HandlerMapRpc : {0} {1} {2} {3}", hretOut, msg.mIDMsg, msg.mIDGS, msg.mIDRpc);
						}
						
					}
					catch (System.Exception e)
					{
						EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "Process2Lua Rpc handler exception : {0} {1}\n{2}", msg.mIDGS, e.Message, e.StackTrace);
					}
				}

				if (Bean<GameSession>.Instance.Is2Lua_Rpc(msg.mIDMsg))
				{
					LuaStringBuffer buffer = Bean<ResourceMan>.Instance.GetDisposable<LuaStringBuffer>("LuaStringBuffer");
					if (buffer == null)
					{
						buffer = new LuaStringBuffer(msg.mData);
					}
					else
					{
						buffer.Init(msg.mData);
					}

					try
					{
						// Lua receives both the message id and the request id here, while the
						// other two branches pass a single id.
						using (ObjectArrItem Arr = ObjectArrPool.Instance.GetObjectArr(null, msg.mIDMsg, msg.mIDRpc, buffer))
						{
							Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("Network.OnRpcMsg",Arr.ObjectArrRef);
						}
					}
					finally
					{
						Bean<ResourceMan>.Instance.RecycleDisposable<LuaStringBuffer>("LuaStringBuffer", buffer);
					}
				}

			}
			else
			{
				if (m_HandlerMap.ContainsKey(msg.mIDMsg))
				{
					PrtHandle handleDlv = null;
					m_HandlerMap.TryGetValue(msg.mIDMsg, out handleDlv);

					try
					{
						hretOut = (PRTCL_HRET)handleDlv(msg.mMsg);
						if (hretOut != PRTCL_HRET.PRTCL_HRET_DONE)
						{
							EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "Process2Lua HandlerMap : {0} {1} {2} {3}", hretOut, msg.mIDMsg, msg.mIDGS, msg.mIDRpc);
						}
					}
					catch (System.Exception e)
					{
						EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "Process2Lua dl handle Exception : {0}, {1}\n{2}", msg.mIDGS, e.Message, e.StackTrace);
					}
				}

				if (Bean<GameSession>.Instance.Is2Lua_Dlv(msg.mIDMsg))
				{
					LuaStringBuffer buffer = Bean<ResourceMan>.Instance.GetDisposable<LuaStringBuffer>("LuaStringBuffer");
					if (buffer == null)
					{
						buffer = new LuaStringBuffer(msg.mData);
					}
					else
					{
						buffer.Init(msg.mData);
					}

					try
					{
						// Deliver messages go to Lua with mData exactly as stored in the
						// NetMessage, under the message id.
						using (ObjectArrItem Arr = ObjectArrPool.Instance.GetObjectArr(null, msg.mIDMsg, buffer))
						{
							Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("Network.OnDlvMsg",Arr.ObjectArrRef);
						}
					}
					finally
					{
						Bean<ResourceMan>.Instance.RecycleDisposable<LuaStringBuffer>("LuaStringBuffer", buffer);
					}
				}
			}
			return hretOut;
		}


        /// <summary>
        /// Dispatches straight from a stream and returns the handler's int result, or 0. Id 433
        /// goes to the envelope path, any id defined in the RpcID enum goes to the RPC path, and
        /// other ids use the deliver table. A missing handler is logged as a warning and a handler
        /// exception is logged as well; both end in 0.
        /// </summary>
        public static int Process(int type, System.IO.MemoryStream stream)
        {
            PrtHandle handle = null;
            if (type == 433)
            {
                return OnPrtclGameDataSend(stream);
            }
            else if (Enum.IsDefined(typeof(proto.RpcID), type))
            {
                return OnPrtclRpc(type, stream);
            }
            else if (m_HandlerMap.TryGetValue(type, out handle))
            {
                try
                {
                    return handle(stream);
                }
                catch (System.Exception e)
                {
                    EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "Process HandlerMap Exception : {0}, {1}\n{2}", type, e.Message, e.StackTrace);
                }
            }
            else
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "Couldn't find deliver protocol handler: " + type);
            }

            return 0;
        }

		/// <summary>
		/// Decodes the SendData envelope, reads the command id from its inner data, and passes the
		/// whole inner array, id bytes included, to the game-server handler. A decode failure, a
		/// null envelope, a missing handler or a handler exception all give 0.
		/// </summary>
		public static int OnPrtclGameDataSend(System.IO.MemoryStream stream)
		{
			proto.SendData protocolData = null;
			try
			{
				protocolData = ProtoBuf.Serializer.Deserialize<proto.SendData>(stream);
			}
			catch (System.Exception e)
			{
				EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "OnPrtclGameDataSend Deserialize exception : {0}\n{1}", e.Message, e.StackTrace);
				return 0;
			}

			if (protocolData == null)
			{
				return 0;
			}

			int idHandler = S2C.GetGSCmdId(protocolData.data);
			GSCmdHandle handle = null;
			if (m_HandlerMapGS.TryGetValue(idHandler, out handle))
			{
				try
				{
					return handle(protocolData.data);
				}
				catch (System.Exception e)
				{
					EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "OnPrtclGameDataSend handler exception : {0} {1}\n{2}", idHandler, e.Message, e.StackTrace);
				}
			}
			else
			{
				EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "Couldn't find GS protocol handler: {0}", idHandler);
			}

			return 0;
		}

        /// <summary>
        /// Runs the handler that Lua registered for msgId on the given data and returns its result.
        /// An unknown id or a throwing handler gives 0 after logging.
        /// </summary>
        public static int SendGameDataFromLua(int msgId, BaseGNetData data)
        {
            GSCmdHandleFromLua handle = null;
            if (m_HandlerMapFromLua.TryGetValue(msgId, out handle))
            {
                try
                {
                    return handle(data);
                }
                catch (System.Exception e)
                {
                    EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "SendGameDataFromLua handler exception : {0} {1}\n{2}", msgId, e.Message, e.StackTrace);
                }
            }
            else
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "Couldn't find GS protocol handler from lua: {0}", msgId);
            }

            return 0;
        }

		/// <summary>
		/// Looks up the RPC handler by message type first, so unknown types are rejected before any
		/// bytes are read. It then reads the four-byte big-endian request id and passes the handler
		/// the same stream, now positioned just after those bytes.
		/// </summary>
		public static int OnPrtclRpc(int type, System.IO.MemoryStream ms)
		{
			PtrRpcHandle handle = null;
			if (m_HandlerRpc.TryGetValue(type, out handle))
			{
				int len = 4;
				// The check uses the total Length, so it assumes the stream is still at position
				// 0.
				if (ms.Length < len)
				{
					EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "OnPrtclRpc Rpc protocol error: {0} ", type);
					return 0;
				}
				System.IO.BinaryReader reader = new System.IO.BinaryReader(ms);

				byte tag1 = reader.ReadByte();
				byte tag2 = reader.ReadByte();
				byte tag3 = reader.ReadByte();
				byte tag4 = reader.ReadByte();
				// All eight bits of the first byte are kept, so a first byte of 0x80 or more gives
				// a negative id. For example, bytes 0xFF 0xFF 0xFF 0xFE give -2.
				int rpcRequestID = ((int)(tag1 & 255) << 24 | (int)(tag2 & 255) << 16 | (int)(tag3 & 255) << 8 | (int)(tag4 & 255));

				try
				{
					return handle(ms, rpcRequestID);
				}
				catch (System.Exception e)
				{
					EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "OnPrtclRpc Exception : {0} {1}\n{2}", type, e.Message, e.StackTrace);
				}
			}
			else
			{
				EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "Couldn't find Rpc protocol handler: " + type);
			}
			return 0;
		}
    }
}
