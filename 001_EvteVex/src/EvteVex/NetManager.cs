/*
 * Sends Lua-built messages through the GameSession singleton, using only the first bufferLen bytes
 * of each pooled buffer. Plain, game-service and RPC messages each take their own path. The
 * service path prefixes two header bytes. In every path the buffer goes back to the ResourceMan
 * pool in a finally block, so it is recycled even when sending throws.
 */
using UnityEngine;
using LuaInterface;
using System.IO;

namespace EvteVex
{
    public class NetManager : Bean<NetManager>
    {
        public static void SendDLMsg(ushort type, LuaStringBuffer buff)
        {
            try
            {
                // The stream reads the buffer's used bytes in place, so the send runs inside try
                // and ends before finally returns the buffer to the pool.
                MemoryStream stream = new MemoryStream(buff.buffer, 0, buff.bufferLen);
                Bean<GameSession>.Instance.SendNetData(type, stream);
            }
            finally
            {
                Bean<ResourceMan>.Instance.RecycleDisposable("LuaStringBuffer", buff);    
            }
        }

        public static void SendGSMsg(ushort type, LuaStringBuffer buff)
        {
            byte[] header = GNET.C2S.GetHeadFromType(type);
            MemoryStream headerStream = new MemoryStream();
            try
            {
                // Only the first two header bytes go in front of the payload: a 10-byte payload
                // becomes a 12-byte packet.
                headerStream.WriteByte(header[0]);
                headerStream.WriteByte(header[1]);
                headerStream.Write(buff.buffer, 0, buff.bufferLen);
            }
            finally
            {
                // The payload is already copied into headerStream, so the buffer can be recycled
                // before sending.
                Bean<ResourceMan>.Instance.RecycleDisposable("LuaStringBuffer", buff);
            }

            // Sits outside try, so if writing throws, nothing is sent.
            Bean<GameSession>.Instance.SendGameData(headerStream.ToArray());
        }

        public static void SendRpcMsg(ushort type, LuaStringBuffer buff, int rpcid)
        {
            try
            {
                MemoryStream stream = new MemoryStream(buff.buffer, 0, buff.bufferLen);
                Bean<GameSession>.Instance.SendRpcNetData(type, stream, rpcid);
            }
            finally
            {
                Bean<ResourceMan>.Instance.RecycleDisposable("LuaStringBuffer", buff);
            }
        }
    }
}
