/*
 * Listening poll object. Each pass it asks for read readiness, or for a close once the prototype
 * session is closing. When the listener is readable on a stream socket, it accepts the connection,
 * clones the prototype session with the peer address and registers a StreamIO for it. An accept
 * error is logged and the listener stays registered.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace GNET.IO
{
    public class PassiveIO : PollIO
    {
        NetSession assoc_session;
        Type type;
        enum Type { STREAM, DGRAM }
        protected override EventType UpdateEvent()
        {
            EventType _event = new EventType();
            // The closing flag of the prototype session, not of any accepted connection, decides
            // whether the listener closes.
            if (assoc_session.closing)
                _event.POLLCLOSE = true;
            else
                _event.POLLIN = true;
            return _event;
        }
        internal override void PollIn()
        {
            if (type == Type.STREAM)
            {
                try
                {
                    Socket sc = channel.Accept();
                    // Each accepted socket gets its own clone; the prototype session is never
                    // bound to a socket.
                    NetSession session = (NetSession)assoc_session.Clone();
                    session.setPeerAddress((IPEndPoint)sc.RemoteEndPoint);
                    PollIO.register(new StreamIO(sc, session));
                }
                catch (Exception e)
                {
                    EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "PollIn error : {0}\n{1}", e.Message, e.StackTrace);
                }
            }
        }
        private PassiveIO(Socket ssc, NetSession session, Type t)
            : base(ssc)
        {
            this.type = t;
            this.assoc_session = session;
            this.assoc_session.InitSession();
        }
        public static PassiveIO Open(NetSession assoc_session)
        {
            return null;
        }
    }
}
