/*
 * Base for socket poll objects bound to a NetSession; closing one calls the session's OnClose and
 * always returns true, so PollIO then closes the socket.
 */
using System.Net.Sockets;

namespace GNET.IO
{
    public abstract class NetIO : PollIO
    {
        internal NetSession session;
        internal NetIO(Socket sc, NetSession s)
            : base(sc)
        {
            this.session = s;
        }
        internal override bool Close()
        {
            session.OnClose();
            return true;
        }
    }
}
