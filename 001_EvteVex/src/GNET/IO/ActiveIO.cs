/*
 * Opens an outgoing TCP connection to the manager's HostName and Port without blocking the caller.
 * Open builds the object, which prepares the prototype session, and then starts an IPv4 connect.
 * ConnectCallback finishes the connect on completion. It then registers a clone of the prototype
 * session with PollIO through a StreamIO. A SocketException on a socket that is not IPv6 starts
 * one more attempt over IPv6. Failure of that attempt, or any other exception, calls OnAbort on
 * the prototype, which reaches Manager.AbortSession.
 */
using System;
using System.Net;
using System.Net.Sockets;
namespace GNET.IO
{
    public class ActiveIO
    {
        /// <summary>
        /// Used for both SendBuffer and ReceiveBuffer on every socket this class creates.
        /// </summary>
        private const int SO_SENDBUF = 65535;
        private const int SO_RECVBUF = 65535;

        private NetSession assoc_session;
        private Manager manager;

        private ActiveIO(NetSession session, Manager _manager)
        {
            this.assoc_session = session;
            this.manager = _manager;
            // Prepares the prototype once; Session.Clone later copies its buffer capacities and
            // security objects into each connection session.
            this.assoc_session.InitSession();
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "ActiveIO::ConnectCallback");
            Socket s = null;
            // Starts at -1, which is not InterNetworkV6, so a failure before the family is read
            // still counts as a first (IPv4) attempt.
            AddressFamily af = (AddressFamily) (-1);
            try
            {
                s = (Socket)ar.AsyncState;
                if (s != null)
                {
                    af = s.AddressFamily;
                }
                s.EndConnect(ar);
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "ActiveIO::ConnectCallback EndConnect");
                // Clones the prototype so it can be reused by the IPv6 retry; the clone keeps the
                // prototype's SID.
                NetSession session = (NetSession)this.assoc_session.Clone();
                session.setPeerAddress((IPEndPoint)s.RemoteEndPoint);
                // From here on PollIO owns the socket; this object keeps no reference to it.
                PollIO.register(new StreamIO(s, session));
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "ActiveIO::ConnectCallback success after register, {0}", af);
            }catch(SocketException e)
            {
                if (s != null)
                {
                    s.Close();
                    s = null;
                }
                // A failed IPv4 attempt retries once over IPv6 with the same callback. A failed
                // IPv6 attempt takes the else branch, so retries stop there.
                if (af != AddressFamily.InterNetworkV6)
                {
                    EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "ActiveIO::ConnectCallback SocketException, {0}, error code: {1}", af, e.ErrorCode);
                    // The result is ignored here; if SocketConnect fails it has already aborted
                    // the session itself.
                    SocketConnect(AddressFamily.InterNetworkV6);
                }
                else
                {
                    EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "ActiveIO::ConnectCallback SocketException, {0}, error code: {1}", af, e.ErrorCode);
                    this.assoc_session.OnAbort();
                }
            }
            catch (Exception e)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "ActiveIO::ConnectCallback Exception : {0}, {1}\n{2}", af, e.Message, e.StackTrace);
                if (s != null)
                { 
                    s.Close(); 
                    s = null; 
                }
                this.assoc_session.OnAbort();
            }
        }
        public static ActiveIO Open(NetSession assoc_session, Manager manager)
        {
            EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "ActiveIO::Open");
            if (assoc_session == null || manager == null)
                return null;
            ActiveIO io = new ActiveIO(assoc_session, manager);
            // A non-null result only means the connect was started. Whether it succeeds is
            // reported later through ConnectCallback.
            if (io.SocketConnect(AddressFamily.InterNetwork))
                return io;
            else
                return null;
        }

        private bool SocketConnect(AddressFamily af)
        {
            Socket s = null;
            try
            {
                s = new Socket(af, SocketType.Stream, ProtocolType.Tcp);
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, SO_SENDBUF);
                s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, SO_RECVBUF);
                s.NoDelay = true;
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "ActiveIO BeginConnect hostName : hostName-{0}, port-{1}, AddFamily-{2}", manager.HostName, manager.Port, af);
                // Passes the socket as AsyncState so that ConnectCallback can end the connect and
                // then close or register the same socket.
                s.BeginConnect(manager.HostName, manager.Port, new AsyncCallback(this.ConnectCallback), s);
            }catch(Exception e)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Warning, "ActiveIO.SocketConnect error : {0}, {1}\n{2}", af, e.Message, e.StackTrace);
                if (s != null)
                    s.Close();
                // A failure before BeginConnect aborts at once, with no IPv6 retry.
                this.assoc_session.OnAbort();
                return false;
            }
            if (EvteVex.LogMan.IS_SHOW_DEBUG)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "ActiveIO after BeginConnect hostName : hostName-{0}, port-{1}, AddFamily-{2}", manager.HostName, manager.Port, af);
            }
            return true;
        }
    }
}
