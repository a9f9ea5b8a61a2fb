/*
 * Base class for connection managers. It keeps the set of live sessions and hands session
 * lifecycle events to subclass hooks. Send, Close, ChangeState and the security setters act only
 * on sessions in the set, and return false otherwise. Exceptions thrown by the hooks are logged
 * and swallowed, so a subclass fault does not stop the caller. Client starts a connection: it
 * makes a prototype Session, stores that session's SID in mSID and opens an ActiveIO.
 */
using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using GNET.Common;

namespace GNET.IO
{
    public abstract class Manager
    {
        /// <summary>
        /// Add and Remove take ilock; a session is in the set from OnOpen until OnClose.
        /// </summary>
        private readonly HashSet<Session> set = new HashSet<Session>();
        public string HostName { get; set; }
        public int Port { get; set; }

        /// <summary>
        /// Stays -1 until Client runs; session SIDs count up from 0, so no session matches before
        /// then.
        /// </summary>
        protected int mSID = -1;
        private object ilock = new object();


        protected Manager()
        {
        }
        protected internal abstract void OnAddSession(Session session);
        protected internal abstract void OnDelSession(Session session);
        public abstract string Identification();
        public int SID { get { return mSID; } }

        /// <summary>
        /// The session joins the set before OnAddSession runs, so the hook can already Send to it.
        /// </summary>
        internal void AddSession(Session session)
        {
            lock (ilock)
            {
                set.Add(session);
            }
            try
            {
                OnAddSession(session);
            }
            catch (Exception e)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "Manager.AddSession error : {0}\n{1}", e.Message, e.StackTrace);
            }
        }
        /// <summary>
        /// OnDelSession runs while the session is still in the set, and the removal happens
        /// afterwards.
        /// </summary>
        internal void DelSession(Session session)
        {
            try
            {
                OnDelSession(session);
            }
            catch (Exception e)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "Manager.DelSession error : {0}\n{1}", e.Message, e.StackTrace);
            }
            lock (ilock)
            {
                set.Remove(session);
            }
        }
        /// <summary>
        /// Leaves the set unchanged, since an aborted connect never reached AddSession.
        /// </summary>
        internal void AbortSession(Session session)
        {
            try
            {
                OnAbortSession(session);
            }
            catch (Exception e)
            {
                EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "Manager.AbortSession error : {0}\n{1}", e.Message, e.StackTrace);
            }
        }
        internal bool SetISecurity(Session session, String type, Octets key)
        {
            if (!set.Contains(session))
                return false;
            session.SetISecurity(type, key);
            return true;
        }
        internal bool SetOSecurity(Session session, String type, Octets key)
        {
            if (!set.Contains(session))
                return false;
            session.SetOSecurity(type, key);
            return true;
        }
        protected internal virtual void OnAbortSession(Session session)
        {
        }
        /// <summary>
        /// Returns false for a session not in the set; otherwise returns what Session.Send returns.
        /// </summary>
        public bool Send(Session session, int type, Octets message)
        {
            bool success = false;
            
            if(set.Contains(session))
                success = session.Send(type, message);
            return success;
        }
        public bool Send(Session session, int type, MemoryStream message)
        {
            bool success = false;

            if (set.Contains(session))
                success = session.Send(type, message);
            return success;
        }
        public bool Close(Session session)
        {
            if (!set.Contains(session))
                return false;
            session.Close();
            return true;
        }
        public bool ChangeState(Session session, String name)
        {
            if (!set.Contains(session))
                return false;
            session.ChangeState(name);
            return true;
        }
        /// <summary>
        /// Always returns 1 whatever the type; InputPolicy likewise always returns true.
        /// </summary>
        internal int PriorPolicy(int type)
        {
            return 1;
        }
        internal bool InputPolicy(int type, int size)
        {
            return true;
        }
        /// <summary>
        /// Each call makes a new Session and so a new SID. Sessions from earlier calls then stop
        /// matching mSID in subclasses that compare against it.
        /// </summary>
        public static ActiveIO Client(Manager manager)
        {
            EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "ActiveIO::Client");
            Session session = new Session(manager);
            manager.mSID = session.SID;
            return ActiveIO.Open(session, manager);
        }
        protected internal virtual IPEndPoint OnCheckAddress(IPEndPoint sa)
        {
            return sa;
        }
        public virtual void OnRecvProtocol(Session session, int idMsg, int idGS, int idRpc, object msg, byte[] data)
        {
        }
    }
}
