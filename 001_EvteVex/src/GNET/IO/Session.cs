/*
 * Frames traffic as a 6-byte header (a ushort type and an int len) followed by len payload bytes.
 * Send wraps a message in a frame and queues it in os. OnSend moves queued frames into obuffer in
 * order, as long as they fit. OnRecv appends decrypted input to ism and parses every complete
 * frame. It decodes each one and hands it to Task.Dispatch, and a partial frame is rolled back to
 * wait for more bytes. OnOpen, OnClose and OnAbort forward to the manager. The public constructor
 * makes a prototype, and Clone makes the per-connection copies that keep its SID.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using GNET.Common;
using GNET.Common.Security;
using EvteVex;

namespace GNET.IO
{
    public struct MessageHeader
    {
        public ushort type;
        public int len;
        public OctetsStream marshal(OctetsStream os)
        {
            os.marshal(type);
            os.marshal(len);
            return os;
        }
        public OctetsStream unmarshal(OctetsStream os)
        {
            type = os.unmarshal_ushort();
            len = os.unmarshal_int();
            return os;
        }
        public static int size()
        {
            // Must equal the bytes marshal writes: 2 for the ushort plus 4 for the int.
            return 6;
        }
    }
    public sealed class Session : NetSession
    {
        private int mSID = -1;
        public int SID { get { return mSID; } }

        /// <summary>
        /// Static and shared by both constructors; the private one used by Clone also advances it,
        /// even though Clone then overwrites the SID.
        /// </summary>
        private static int Session_Count = 0;
        internal Manager manager;
        private Stream ism = null;
        private LinkedList<OctetsStream> os;
        private WatchDog timer;
        private long timestamp;
        internal static bool need_wakeup = false;

        public Session(Manager m)
        {
            // For example, the first session made gets SID 0 and the counter becomes 1.
            mSID = Session_Count++;
            manager = m;
            this.timer = new WatchDog();
        }

        public override object Clone()
        {
            try
            {
                Session s = new Session(ibuffer.capacity(), obuffer.capacity(), isecbuf.capacity(), isec, osec);
                // ism and os are created only here, so only clones can queue or parse frames; the
                // prototype leaves them null.
                s.ism = new Stream(s);
                s.os = new LinkedList<OctetsStream>();
                s.timer = new WatchDog();
                s.manager = this.manager;
                // Copies the prototype's SID so managers such as GLinkClient treat this connection
                // as the one they started.
                s.mSID = this.mSID;
                s.mhRec = new MessageHeader();
                return s;
            }catch(Exception e)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "Session.Clone error : {0}\n{1}", e.Message, e.StackTrace);
            }
            // Returns null if construction fails; the error is only logged.
            return null;
        }
        public override String Identification()
        {
            return manager.Identification();
        }
        public override IPEndPoint OnCheckAddress(IPEndPoint sa)
        {
            return manager.OnCheckAddress(sa);
        }
        internal override void OnOpen()
        {
            this.timer.Reset();
            this.manager.AddSession(this);
        }
        internal override void OnClose()
        {
            this.manager.DelSession(this);
        }
        public override void OnAbort()
        {
            this.manager.AbortSession(this);
        }
        public long getTimestamp()
        {
            return timestamp;
        }
        private MessageHeader mhRec = new MessageHeader();
        internal override void OnRecv()
        {
            //to avoid the logs polluting
            bool IS_FOR_DETAIL_LOG = false;
            if (IS_FOR_DETAIL_LOG)
            {
                LogMan.Logout(LogMan.Tag.Protocol, "[Session OnRecv] Begin **************************************************************************");
            }
            // Records when data last arrived; getTimestamp returns this value.
            this.timestamp = WatchDog.GetTime();
            this.timer.Reset();
            Octets input = Input();
            if (IS_FOR_DETAIL_LOG)
            {
                LogMan.Logout(LogMan.Tag.Protocol, "[Session OnRecv]: input = {0}, ism = {1}-{2}", input.size(), this.ism.remain(), this.ism.size());
            }
            // The new bytes go after any partial frame left from an earlier call; clearing input
            // empties isecbuf for the next Input.
            this.ism.insert(this.ism.size(), input);
            input.clear();
            // Example: 6 header bytes with len 10 plus 10 payload bytes gives one frame. With only
            // 4 payload bytes, it rolls back and waits.
            while (this.ism.remain() >= MessageHeader.size())
            {
                // Marks where the header starts, so Rollback can return there when the payload is
                // incomplete.
                this.ism.Begin();
                this.mhRec.unmarshal(this.ism);
                if (IS_FOR_DETAIL_LOG)
                {
                    LogMan.Logout(LogMan.Tag.Protocol, "[Session OnRecv]: type = {0} mhLen = {1}, ism = {2}-{3}", this.mhRec.type, this.mhRec.len, this.ism.remain(), this.ism.size());
                }
                // A negative length cannot be framed; Close only sets the closing flag, and the
                // loop stops.
                if (this.mhRec.len < 0)
                {
                    LogMan.Logout(LogMan.Tag.Error, "[Session OnRecv] invalid length : type = {0} mhLen = {1}", this.mhRec.type, this.mhRec.len);
                    this.ism.Rollback();
                    Close();
                    break;
                }
                if (this.ism.remain() < this.mhRec.len)
                {
                    if (IS_FOR_DETAIL_LOG)
                    {
                        LogMan.Logout(LogMan.Tag.Protocol, "[Session OnRecv] Rollback");
                    }
                    this.ism.Rollback();
                    break;
                }
                else
                {
                    byte[] bytes = new byte[this.mhRec.len];
                    System.Array.Copy(this.ism.array(), this.ism.position(), bytes, 0, this.mhRec.len);
                    int type = (int)this.mhRec.type;
                    int idMsg = 0;
                    int idRpc = 0;
                    object msg = null; 
                    byte[] data = null; 
                    bool isDecode =  ProtocolDecoder.Deserialize(type, bytes, out idMsg, out idRpc, out msg, out data);
                    // The frame is consumed even when decoding fails, so a frame that cannot be
                    // decoded is dropped, not retried.
                    this.ism.position(this.ism.position() + this.mhRec.len);
                    this.ism.Commit();
                    if (IS_FOR_DETAIL_LOG)
                    {
                        LogMan.Logout(LogMan.Tag.Protocol, "[Session OnRecv] decode : {0} {1} {2} {3}", isDecode, type, idMsg, idRpc);
                    }
                    if (isDecode)
                    {
                        Task.Dispatch(manager, this, this.mhRec.type, idMsg, idRpc, msg,data);                        
                    }
                    
                }

            }
            if (IS_FOR_DETAIL_LOG)
            {
                LogMan.Logout(LogMan.Tag.Protocol, "[OnRecv] End**************************************************************************");
            }
        }
        internal override void OnSend()
        {
            lock(ilock)
            {
                // Frames move in order, and the first frame that does not fit stays at the head
                // for a later call. The timer is reset only when something was queued.
                if (os.Count != 0)
                {
                    do
                    {
                        OctetsStream p = os.First.Value;

                        if (!Output(p)) break;
                        os.RemoveFirst();

                    } while (os.Count != 0);

                    this.timer.Reset();
                }
            }
        }
        internal override bool NoMoreData()
        {
            // The session is idle only when obuffer and the queue are both empty.
            return this.obuffer.size() == 0 && os.Count == 0;
        }
        internal bool Send(int type, MemoryStream message)
        {
            bool WAKEUP_IO = os.Count == 0;
            lock (ilock)
            {
                MessageHeader mHead;
                mHead.type = (ushort)type;
                // len counts only the payload: a 20-byte message queues 26 bytes. Send always
                // returns true, because acceptance into obuffer happens later in OnSend.
                mHead.len = (int)message.Length;
                OctetsStream os2 = new OctetsStream();
                mHead.marshal(os2);
                os2.insert(os2.size(), message);
                this.os.AddLast(os2);
                if (WAKEUP_IO)
                {
                    WAKEUP_IO = false;
                }
                // Static flag shared by every session; each Send sets it, whatever the queue held
                // before.
                need_wakeup = true;
            }
            return true;
        }
        internal bool Send(int type, Octets message)
        {
            bool WAKEUP_IO = os.Count == 0;
            lock (ilock)
            {
                MessageHeader mHead;
                mHead.type = (ushort)type;
                // Frames the message the same way as the MemoryStream overload, with len taken
                // from message.size().
                mHead.len = message.size();
                OctetsStream os2 = new OctetsStream();
                mHead.marshal(os2);
                os2.insert(os2.size(), message);
                this.os.AddLast(os2);
                if (WAKEUP_IO)
                {
                    WAKEUP_IO = false;
                }
                need_wakeup = true;
            }
            return true;
        }
        internal bool StatePolicy(int type)
        {
            return true;
        }
        internal void ChangeState(String name)
        {
        }
        public string GetHostName()
        {
            return this.manager.HostName;
        }
        public int GetPort()
        {
            return this.manager.Port;
        }
        /// <summary>
        /// Used only by Clone; the SID it takes from the counter is replaced with the prototype's
        /// SID right away.
        /// </summary>
        private Session(int isize, int osize, int ssize, Security ise, Security ose)
            : base(isize, osize, ssize, ise, ose)
        {
            mSID = Session_Count++;
        }
    }
}
