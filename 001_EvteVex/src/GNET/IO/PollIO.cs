/*
 * Runs a static select loop over every registered poll object. register stages new objects in
 * ionew, and each Poll merges them into iomap. Poll then asks every object which events it wants,
 * and closes and removes those that ask to close. It calls Socket.Select on the rest and
 * dispatches PollIn, PollOut or PollErr for each ready socket. One Task runs a single pass and
 * then re-queues itself on the ThreadPool, so polling only starts after Init queues it.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using GNET.Common;

namespace GNET.IO
{
    public class PollIO
    {
        /// <summary>
        /// Each run does one pass (up to a 10 µs select plus a 20 ms sleep) and then adds itself
        /// back to the pool.
        /// </summary>
        private class Task : Runnable
        {
            internal Task() { }
            public override void run()
            {
                // Socket.Select takes its timeout in microseconds, so this waits at most 10 µs.
                PollIO.Poll(10);
                ThreadPool.AddTask(this);
            }
        }

        static List<Socket> rlist = new List<Socket>();
        static List<Socket> wlist = new List<Socket>();
        static List<Socket> elist = new List<Socket>();
        static Dictionary<Socket, PollIO> iomap = new Dictionary<Socket, PollIO>();
        /// <summary>
        /// Staging map, so that other threads such as ConnectCallback or PassiveIO.PollIn can
        /// register without changing iomap during a pass.
        /// </summary>
        static Dictionary<Socket, PollIO> ionew = new Dictionary<Socket, PollIO>();
        /// <summary>
        /// A copy of the iomap values, so UpdateEvent can remove closed entries from iomap while
        /// the pass iterates over this set.
        /// </summary>
        static HashSet<PollIO> temp_io_set = new HashSet<PollIO>();
        static readonly Runnable task = new Task();
        static object ionew_locker = new object();
		static object poll_locker = new object();

        protected class EventType
        {
            public Boolean POLLIN {get; set;}
            public Boolean POLLOUT {get; set;}
            public Boolean POLLCLOSE {get; set;}
            public Boolean POLLERR {get; set;}

            /// <summary>
            /// True when any of the four flags is set.
            /// </summary>
            public Boolean EVENT { get { return POLLIN || POLLOUT || POLLCLOSE || POLLERR; } }

            public EventType()
            {
                Reset();
            }
            public void Reset()
            {
                POLLIN = false;
                POLLOUT = false;
                POLLCLOSE = false;
                POLLERR = false;
            }
        }
        protected Socket channel;
        protected virtual EventType UpdateEvent()
        {
            return new EventType();
        }
        internal virtual void PollIn()
        {
        }
        internal virtual void PollOut()
        {
        }
        internal virtual void PollErr()
        {
        }
        internal virtual Boolean Close()
        {
            return true;
        }

        public static PollIO register(PollIO io)
        {
            EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "[PollIO] register");
            lock (ionew_locker)
            {
                // Keyed by socket, so registering a second object for the same socket replaces the
                // first before the merge.
                ionew[io.channel] = io;
            }
            return io;
        }
        private static void UpdateEvent(PollIO io)
        {
            EventType evt = io.UpdateEvent();
            if (evt.POLLCLOSE)
            {
                // If Close returns false the entry stays in iomap and is asked again on the next
                // pass; the socket stays open.
                if (io.Close())
                {
                    try
                    {
                        io.channel.Close();
                    }
                    catch (Exception e)
                    {
                        EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "PollIO.UpdateEvent error : {0}\n{1}", e.Message, e.StackTrace);
                    }
                    iomap.Remove(io.channel);
                }
                return;
            }
            if (evt.POLLIN)
                rlist.Add(io.channel);
            if (evt.POLLOUT)
                wlist.Add(io.channel);
            if (evt.POLLERR)
                elist.Add(io.channel);
            // Only channels that did not close are added, and Select runs only when at least one
            // was added.
            channelset.Add(io.channel);
        }
        static HashSet<Socket> channelset = new HashSet<Socket>();
        private static void TriggerEvent(Socket channel)
        {
            // Channels in channelset all came from iomap in this pass, so the lookup finds them.
            PollIO io = iomap[channel];
            if (rlist.Contains(channel))
                io.PollIn();
            if (wlist.Contains(channel))
                io.PollOut();
            if (elist.Contains(channel))
                io.PollErr();
        }

        /// <summary>
        /// Must run before polling starts: it clears the lists, adds a pool thread and queues the
        /// single Task.
        /// </summary>
        public static void Init()
        {
            EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "[PollIO] Init");
            ProtocolHandle.InitHandler();
            rlist.Clear();
            wlist.Clear();
            elist.Clear();
            GNET.Common.ThreadPool.AddThread();
            ThreadPool.AddTask(GetTask());
        }
        public static void ShutDown()
        {
			// Only forgets the registered objects; no Close is called on them or their sockets
			// here.
			lock(poll_locker)
            	iomap.Clear();
        }
        public static void CloseIO()
        {
            GNET.Common.ThreadPool.ShutDown();
        }
        internal static void Poll(int timeout)
        {
            //to avoid the logs polluting
            bool IS_FOR_DETAIL_LOG = false;
            if (IS_FOR_DETAIL_LOG)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "[Poll] Begin**************************************************************************");
            }
            // A negative timeout becomes 1000 µs.
            if (timeout < 0)
                timeout = 1000;

            // poll_locker keeps ShutDown from clearing iomap during the merge; later registrations
            // for a socket win.
            lock (poll_locker)
            {
                lock (ionew_locker)
                {
                    foreach (var pair in ionew)
                    {
                        iomap[pair.Key] = pair.Value;
                    }
                    ionew.Clear();
                }
            }

            channelset.Clear();
            temp_io_set.Clear();
            foreach (KeyValuePair<Socket, PollIO> pair in iomap)
            {
                if (pair.Value != null)
                {
                    temp_io_set.Add(pair.Value);
                }
            }
            //1)Get all events
            foreach (PollIO io in temp_io_set)
            {
                if (io != null)
                {
                    UpdateEvent(io);
                }
            }

            // Select trims rlist, wlist and elist in place, so that they hold only the sockets
            // that are ready.
            if (channelset.Count > 0)
            {
                //2)Trigger all events
                try
                {
                    //Select 具有阻塞操作
                    Socket.Select(rlist, wlist, elist, timeout);
                }
                catch (Exception e)
                {
                    EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "PollIO.Poll : {0}\n{1}", e.Message, e.StackTrace);
                    // Clears the lists so no socket is reported ready this pass; the task still requeues.
                    rlist.Clear();
                    wlist.Clear();
                    elist.Clear();
                }

                // Every polled channel is visited; TriggerEvent calls nothing for one that is in
                // none of the trimmed lists.
                foreach (Socket channel in channelset)
                {
                    if (channel != null)
                    {
                        TriggerEvent(channel);
                    }
                }
                //3)Clean
                rlist.Clear();
                wlist.Clear();
                elist.Clear();
            }
            if (IS_FOR_DETAIL_LOG)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "[Poll] End**************************************************************************");
            }
            // Each pass ends with this fixed 20 ms pause, on top of the select wait.
            System.Threading.Thread.Sleep(20);
        }
        internal PollIO(Socket sc)
        {
            this.channel = sc;
            // Every poll object's socket is switched to non-blocking mode here.
            this.channel.Blocking = false;
        }

        public static Runnable GetTask()
        {
            return PollIO.task;
        }
    }
}
