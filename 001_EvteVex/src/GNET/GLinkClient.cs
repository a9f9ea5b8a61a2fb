/*
 * Keeps one shared client manager that tracks a single live session and passes every session event
 * to one attached callback. A session counts only when its SID equals the mSID recorded by
 * Manager.Client. Clones made for the real connection keep the prototype's SID, so the connected
 * session is the one that matches. The callback gets an event code: 0 for a received protocol, 1
 * when the session is added, 2 when it is deleted and 3 when it is aborted. Sends return false
 * while no session is held; otherwise they go through Manager.Send, which also checks membership.
 */
using EvteVex;
using GNET.IO;
using System.Net;
using System.IO;
using GNET.Common;
namespace GNET
{
    public class GLinkClient : Manager
    {
        private enum STATE
        {
            CLOSED,
            CONNECTING,
            KEEPING,
        };

        /// <summary>
        /// Created once when the type initialises; GetInstance always returns this same object.
        /// </summary>
        private static readonly GLinkClient instance = new GLinkClient();
        private Session session = null;
        /// <summary>
        /// There is a single callback slot: Attach replaces any earlier callback, and Detach makes
        /// every event below be dropped silently.
        /// </summary>
        protected callback_t mcallback;

        public static GLinkClient GetInstance()
        {
            return instance;
        }
        public void Attach(callback_t funptr)
        {
            mcallback = funptr;
        }
        public void Detach()
        {
            mcallback = null;
        }
        public void Disconnect()
        {
            this.Close(session);
        }
        public Session GetSession()
        {
            return session;
        }
        protected internal override void OnAddSession(Session session)
        {
            if (session != null)
            {
                IPEndPoint sa = session.getPeerAddress();
                LogMan.Logout(LogMan.Tag.Protocol, "GLinkClient::OnAddSession : {0} {1}", session.SID, sa != null ? sa.ToString() : string.Empty);
                // Sessions from earlier Client calls carry older SIDs, so their events are logged
                // but neither stored nor reported.
                if (session.SID == mSID)
                {
                    this.session = session;
                    if(mcallback != null)
                        mcallback(session, 1, 0, 0, 0, null, null);
                }
            }
        }
        protected internal override void OnDelSession(Session session)
        {
            if (session != null)
            {
                IPEndPoint sa = session.getPeerAddress();
                LogMan.Logout(LogMan.Tag.Protocol, "GLinkClient::OnDelSession : {0} {1}", session.SID, sa != null ? sa.ToString() : string.Empty);
                if (session.SID == mSID)
                {
                    // The held session is cleared before the callback runs, so the callback
                    // already sees GetSession return null.
                    this.session = null;
                    if (mcallback != null)
                        mcallback(session, 2, 0, 0, 0, null, null);
                }
                
            }
        }
        protected internal override void OnAbortSession(Session session)
        {
            if (session != null)
            {
                IPEndPoint sa = session.getPeerAddress();
                LogMan.Logout(LogMan.Tag.Protocol, "GLinkClient::OnAbortSession : {0} {1}", session.SID, sa != null ? sa.ToString() : string.Empty);
                if (session.SID == mSID)
                {
                    this.session = null;
                    if (mcallback != null)
                        mcallback(session, 3, 0, 0, 0, null, null);
                }
                
            }
        }
        public override string Identification()
        {
            return "GLinkClient";
        }
        public bool SendRpcProtocol(int type, MemoryStream message, int rpcId)
        {
            if (session == null)
                return false;

            Octets octets = new Octets(message);
            // The rpcId goes in at offset 0, ahead of the payload, and Session.Send counts it in
            // the frame length.
            octets.insert(0, rpcId);
            return Send(session, (ushort)type, octets);
        }
        public bool SendProtocol(int type, MemoryStream message)
        {
            if (session == null)
                return false;
            return Send(session, (ushort)type, message);
        }
        public bool SendProtocol(int type, Octets message)
        {
            return session != null && Send(session, (ushort)type, message);
        }
        public override void OnRecvProtocol(Session session, int idMsg, int idGS, int idRpc, object msg, byte[] data)
        {
            // Unlike the lifecycle hooks, this forwards every received protocol without comparing
            // the session's SID.
            if(mcallback != null)
                mcallback(session, 0, idMsg, idGS, idRpc, msg, data);
        }
    }
}
