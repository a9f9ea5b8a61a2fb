/*
 * Holds the per-connection buffers and the security transforms for one direction each. Output runs
 * outgoing frames through osec and appends them to obuffer, but only when the whole frame fits.
 * Input runs ibuffer through isec, moves the bytes into isecbuf and returns that accumulated
 * buffer. Close only sets a flag, which poll objects read on their next pass. ilock guards the
 * peer address and the swapping of security objects.
 */
using System;
using System.Net;
using GNET.Common;
using GNET.Common.Security;

namespace GNET.IO
{
    public abstract class NetSession : ICloneable
    {
        /// <summary>
        /// Buffers start at 8192 bytes; InitSession then reserves 65535 for the input and output
        /// buffers.
        /// </summary>
        private static readonly int DEFAULTIOBUF = 8192;
        private static readonly int INPUT_BUFFER_MAX = 65535;
        private static readonly int OUTPUT_BUFFER_MAX = 65535;

        internal Octets ibuffer;
        internal Octets obuffer;
        internal Octets isecbuf;
        internal Security isec;
        internal Security osec;
        internal bool closing;
        internal IPEndPoint peeraddress;
        internal PollIO assoc_io;
        internal object ilock = new object();

        internal abstract void OnRecv();
        internal abstract void OnSend();
        internal abstract void OnOpen();
        internal abstract void OnClose();
        public abstract String Identification();
        internal abstract bool NoMoreData();
        public abstract object Clone();

        public void setPeerAddress(IPEndPoint peer)
        {
            lock (ilock)
            {
                peeraddress = peer;
            }
        }

        public IPEndPoint getPeerAddress()
        {
            lock(ilock)
            {
                return peeraddress;
            }
        }

        public NetSession()
        {
            ibuffer = new Octets(DEFAULTIOBUF);
            obuffer = new Octets(DEFAULTIOBUF);
            isecbuf = new Octets(DEFAULTIOBUF);
            isec = Security.Create("NULLSECURITY");
            osec = Security.Create("NULLSECURITY");
        }
        protected NetSession(int isize, int osize, int ssize, Security ise, Security ose)
        {
            ibuffer = new Octets(isize);
            obuffer = new Octets(osize);
            isecbuf = new Octets(ssize);
            isec = (Security)ise.Clone();
            osec = (Security)ose.Clone();
        }
        internal bool Output(Octets data)
        {
            // All or nothing: with capacity 65535 and 65000 bytes already buffered, a 600-byte
            // frame is refused whole. It then stays queued, and Session.OnSend tries it again
            // later.
            if (data.size() + obuffer.size() > obuffer.capacity())
                return false;
            // osec runs only on accepted data, so a refused frame is not transformed twice when it
            // is retried.
            osec.Update(data);
            obuffer.insert(obuffer.size(), data);
            return true;
        }
        internal Octets Input()
        {
            // isecbuf keeps growing across calls; the caller must clear it, as Session.OnRecv
            // does.
            isec.Update(ibuffer);
            isecbuf.insert(isecbuf.size(), ibuffer);
            ibuffer.clear();
            return isecbuf;
        }
        internal void SetISecurity(String type, Octets key)
        {
            lock (ilock)
            {
                isec = Security.Create(type);
                isec.SetParameter(key);
            }
        }
        internal void SetOSecurity(String type, Octets key)
        {
            lock (ilock)
            {
                osec = Security.Create(type);
                osec.SetParameter(key);
            }
        }
        public void InitSession()
        {
            this.ibuffer.reserve(INPUT_BUFFER_MAX);
            this.obuffer.reserve(OUTPUT_BUFFER_MAX);            
            this.SetISecurity("", new Octets());
            this.SetOSecurity("", new Octets());
        }
        internal void Close()
        {
            // Nothing is closed here; the poll object sees closing in UpdateEvent and requests the
            // close, as PassiveIO does.
            closing = true;
            EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "NetSession_Close");
        }
        public virtual void OnAbort()
        { }
        public virtual IPEndPoint OnCheckAddress(IPEndPoint sa)
        {
            return sa;
        }
    }
}
