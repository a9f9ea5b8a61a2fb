/*
 * Keeps the one client link to the game server on top of GLinkClient. It opens and closes the
 * link, queues incoming protocols from the network callback, hands them to Lua in Update, sends
 * outgoing protocols through a pre-enter-game filter, and decides how to recover when the link
 * drops. IOCallBack may run on the network thread, so it only records the connection state, the
 * mLinkBroken flag and queued messages. Update, called every frame, drains the queue, sends
 * keep-alives, runs the liveness and timeout checks, and turns a raised broken flag into a
 * relogin, a message box or a return to login. It also holds Lua-supplied protocol id tables and a
 * store of RPC messages keyed by id.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using GNET;
using GNET.Common;
using GNET.IO;
using LuaInterface;
using ProtoBuf;
using proto;

namespace EvteVex
{
    /// <summary>
    /// IOCallBack finds the live session through Bean&lt;GameSession&gt;.Instance, so only that
    /// instance receives network events.
    /// </summary>
    public class GameSession:Bean<GameSession>
    {
        /// <summary>
        /// Connect moves the state to CS_CONNECTING, callback event 1 moves it to CS_CONNECTED, and
        /// Disconnect or callback events 2 and 3 move it back to CS_CLOSED.
        /// </summary>
        public enum CON_STATE
        {
            CS_CLOSED,
            CS_CONNECTING,
            CS_CONNECTED,
        }

        /// <summary>
        /// gamesession状态
        /// </summary>
        public int ReloginType
        {
            get
            {
                return Singleton<Game>.Instance.GameState == GAME_STATE.INGAME ? mReloginType : 0;
            }
        }

        public bool CrossServer
        {
            get { return mCrossServer; }
            set { mCrossServer = value; }
        }

        /// <summary>
        /// When CrossServer is set, Connect picks the target server by dst_zeusid. LinkBroken reads
        /// switch_sub_type: 0 gives a full relogin and any other value gives a secure one.
        /// </summary>
        public NotifySwitchZeus CrossServerData
        {
            get { return mNotifySwitchZeus; }
            set { mNotifySwitchZeus = value; }
        }

        /// <summary>
        /// 账户信息
        /// </summary>
        public string UserName
        {
            get { return mUserName; }
            set { mUserName = value; }
        }

        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }

        public string CDKey
        {
            get { return mCDKey; }
            set { mCDKey = value; }
        }

        public bool IsRegister
        {
            get { return mIsRegister; }
            set { mIsRegister = value; }
        }

        public string SDKCode
        {
            get { return mSDK; }
            set { mSDK = value; }
        }

        public string OldPlatformLoginKey
        {
            get { return mOldPlatformLoginKey; }
            set { mOldPlatformLoginKey = value; }
        }

        /// <summary>
        /// Login Client-sdk
        /// </summary>
        public string Appid { get; set; }

        public string AppVersion { get; set; }

        public string Platform { get; set; }

        public string Channel { get; set; }

        public string ChannelAppId { get; set; }

        public string DeviceId { get; set; }

        public string DeviceId1 { get; set; }

        public string DeviceId2 { get; set; }

        public string Ext { get; set; }
        /// <summary>
        /// 当前的玩家信息
        /// </summary>
        public int UserID
        {
            get { return mUserID; }
            set { mUserID = value; }
        }

        public int ZoneID
        {
            get { return mZoneID; }
            set { mZoneID = value; }
        }

        public Octets Key
        {
            get { return mKey; }
            set { mKey = value; }
        }

        /// <summary>
        /// Once true, FilterNetData lets every protocol type through. Disconnect and LinkBroken
        /// reset it to false.
        /// </summary>
        public bool HasSentEnterGame
        {
            get { return mHasSentEnterGame; }
            set { mHasSentEnterGame = value; }
        }

        public bool HasEncryptProtocol
        {
            get { return mHasEncryptProtocol; }
            set { mHasEncryptProtocol = value; }
        }

        public bool NoNeedSdkCheck
        {
            get { return mNoNeedSdkCheck; }
            set { mNoNeedSdkCheck = value; }
        }

        /// <summary>
        /// Its Update runs every frame from Update whatever the connection state, and its commands
        /// are removed on Disconnect and OnLeaveGameWorld.
        /// </summary>
        public C2SCmdCache CmdCache
        {
            get { return mCmdCache; }
        }

        public C2sDlvCache DlvCache
        {
            get { return mDlvCache; }
        }

        public string SessionData
        {
            get
            {
                return mSessionData;
            }
            set
            {
                mSessionData = value;
            }
        }

        public byte[] Nonce
        {
            get
            {
                return mNonce;
            }
            set
            {
                mNonce = value;
            }
        }

        /// <summary>
        /// Records why the link is being dropped. LinkBroken reads it once and sets it back to NONE
        /// before choosing a recovery, so each reason is acted on at most once.
        /// </summary>
        public LINK_BROKEN_ACT LinkBrokenAct
        {
            get
            {
                return mLinkBrokenAct;
            }
            set
            {
                mLinkBrokenAct = value;
            }
        }

        /// <summary>
        /// True while a keep-alive probe is outstanding. CheckKeepAlive resets it only after
        /// declaring the link dead, so any other reset has to come through this setter.
        /// </summary>
        public bool CheckAliveSignal
        {
            get
            {
                return mCheckAliveSignal;
            }
            set
            {
                mCheckAliveSignal = value;
            }
        }

        /// <summary>
        /// LinkBroken maps each of these reasons to a recovery step: a relogin, a dialog, or a
        /// return to the login screen.
        /// </summary>
        public enum LINK_BROKEN_ACT
        {
            NONE,
            ACT_SDK_CHANGE_ROLE,
            ACT_CROSS_SERVER_RELOGIN,
            ACT_KEEP_ALIVE,
            ACT_LOGIN_OVERTIME,
            ACT_ENTERGAME_OVERTIME,
            ACT_GOTO_LOGIN,
            ACT_DISCONNECTE_PASSIVE,
            ACT_SOCKET_CONNECT_FAIL,
        }

        /// <summary>
        /// Attaches the static IOCallBack to the shared GLinkClient. The KeepAlive message is
        /// serialized once into mMSKeepAlive, and that same stream is passed on every keep-alive
        /// send.
        /// </summary>
        public GameSession()
        {
            mNetMan = GLinkClient.GetInstance();
            mNetMan.Attach(IOCallBack);
            mUserID = 0;
            mLinkBroken = (int)NET_LINKBROKEN_STATE.NLS_NO;
            mPrtclHandler = new ProtocolHandle();
            mConnectState = CON_STATE.CS_CLOSED;
            mcsConnectState = new object();
            gSession = new object();
            gFreeMsgMutex = new object();
            mKeepAlive = new KeepAlive();

            mMSKeepAlive = new MemoryStream();
            Serializer.Serialize<KeepAlive>(mMSKeepAlive, mKeepAlive);

            mCmdCache = new C2SCmdCache();
            mCmdCache.Init();
            mDlvCache = new C2sDlvCache();
            mDlvCache.Init();
        }

        /// <summary>
        /// Close drops the link, the queued incoming messages and any pending relogin. Detach then
        /// undoes the Attach done in the constructor.
        /// </summary>
        public void Clear()
        {
            Close();
            mNetMan.Detach();
        }

        public bool Open()
        {
            if (!Connect())
                return false;
            return true;
        }

        /// <summary>
        /// Returns false when there is no client or setting the endpoint throws. Otherwise it
        /// starts the connection and returns true; the result arrives later through IOCallBack
        /// events.
        /// </summary>
        protected bool Connect()
        {
            if (null == mNetMan)
            {
                return false;
            }
            lock (mcsConnectState)
            {
                //如果连接成功，close并重连。
                if (mConnectState != CON_STATE.CS_CLOSED)
                {
                    LogMan.Logout(LogMan.Tag.Protocol, "Connect -- Disconnect");
                    // No reason is recorded for this deliberate reconnect, so a broken-link flag
                    // raised by dropping the old link leads to no recovery step.
                    LinkBrokenAct = LINK_BROKEN_ACT.NONE;
                    Disconnect();
                }
                // The state is set to CS_CONNECTING inside the lock, so callback event 3 treats a
                // failure from now on as ACT_SOCKET_CONNECT_FAIL.
                mConnectState = CON_STATE.CS_CONNECTING;
            }

            try
            {

                if(CrossServer)
                {
                    // For a cross-server switch the target comes from dst_zeusid and is also made
                    // the current server, so a later ordinary Connect reuses it.
                    ServerData data = ServerSettingManager.GetServerDataByServerID(CrossServerData.dst_zeusid.ToString());
                    if(data!=null){
                    mNetMan.HostName = data.mIp;
                    // GetRandomPort yields a string, and a non-numeric port makes int.Parse throw
                    // into the catch below, which closes the state and returns false.
                    mNetMan.Port = int.Parse(data.GetRandomPort());
                        ServerSettingManager.SetCurrentServer(data);}
                    else
                    {
                        // When the lookup fails, the host and port keep their previous values and
                        // the connection still goes ahead.
                        LogMan.Logout(LogMan.Tag.Error, "GameSession::Connect GetServerDataByServerID Error: {0}", CrossServerData.dst_zeusid);
                    }

                }
                else
                {
                    ServerData data = ServerSettingManager.GetCurrentServer();
                    if(data!=null)
                    {
                    mNetMan.HostName = data.mIp;
                        mNetMan.Port = int.Parse(data.GetRandomPort());
                    }
                }
 
            }
            catch(System.Exception exc)
            {
                SetConnectState(CON_STATE.CS_CLOSED);
                LogMan.Logout(LogMan.Tag.Exception, "Connect Exception : {0}\n{1}", exc.Message, exc.StackTrace);
                return false;
            }
            
            LogMan.Logout(LogMan.Tag.Protocol,"Connect Link : {0}--{1}", mNetMan.HostName, mNetMan.Port);
            
            Manager.Client(mNetMan);
            // The LOGIN timeout, in seconds from config, starts here. It is cancelled by
            // TerminalOverTimeCheck or by Disconnect; if it runs out first, OverTimeCheck
            // disconnects with ACT_LOGIN_OVERTIME.
            StartOverTimeCheck(OVERTIMECHECK.LOGIN, DataContainer.Instance.getConstCfg().OverTimeLogin);
            return true;
        }

        /// <summary>
        /// Unlike a plain Disconnect, Close also discards every protocol still waiting in
        /// mNetMessages and clears mReloginType. ReLogin therefore sets its relogin type only after
        /// calling Close.
        /// </summary>
        public void Close()
        {
            LogMan.Logout(LogMan.Tag.Protocol, "Close -- Disconnect");
            LinkBrokenAct = LINK_BROKEN_ACT.NONE;
            Disconnect();

            lock (gSession)
            {
                mNetMessages.Clear();
            }
            mReloginType = (int)RELOGIN.NONE;
        }

        /// <summary>
        /// Disconnect does not raise mLinkBroken itself. Callers such as CheckKeepAlive and
        /// OverTimeCheck set LinkBrokenAct first so that LinkBroken picks the matching recovery if
        /// the flag is raised afterwards.
        /// </summary>
        public void Disconnect()
        {
            LogMan.Logout(LogMan.Tag.Protocol, "Disconnect");
            HasSentEnterGame = false;
            HasEncryptProtocol = false;
            // Cancelling the timeouts here also hides the login modal if a LOGIN check was
            // pending, and it leaves LinkBroken with isWaiting false.
            TerminalAllOverTimeCheck();

            // The state is marked closed before the client disconnects, so a disconnect event
            // arriving later is handled by IOCallBack as NLS_NOCONNECT, not as a passive drop of a
            // live link.
            SetConnectState(CON_STATE.CS_CLOSED);
            if (mNetMan !=null)
                mNetMan.Disconnect();
            if (mCmdCache != null)
                mCmdCache.RemoveAllCmds();
            if (mDlvCache != null)
                mDlvCache.RemoveAllDlvs();
        }

        /// <summary>
        /// Runs once per frame on the main thread and always returns true. A frame either handles a
        /// raised broken-link flag or checks timeouts, never both, and the liveness check runs at
        /// most once per second.
        /// </summary>
        public bool Update()
        {
            if (CON_STATE.CS_CONNECTED == mConnectState)
            {
                ProcessNewProtocols();
                // mLastKeepAlive starts at 0, so the first in-game frame after 120 seconds of real
                // time sends a keep-alive. The next one follows 120 seconds later, unless
                // CheckKeepAlive has sent a probe in between, which resets the timer.
                if (Time.realtimeSinceStartup - mLastKeepAlive > 120f && Singleton<Game>.Instance.GameState == GAME_STATE.INGAME)
                {
                    mLastKeepAlive = Time.realtimeSinceStartup;
                    SendNetData(mKeepAlive.mid, mMSKeepAlive);
                }
            }

            if(mCmdCache!=null)
                mCmdCache.Update(); //至少每帧update
            if(mDlvCache!=null)
                mDlvCache.Update();
            

			// mLinkBroken is written by IOCallBack. Acting on it here keeps relogin and UI work on
			// the update thread.
			if (mLinkBroken != (int)NET_LINKBROKEN_STATE.NLS_NO)
			{
				LinkBroken();
			}

			else
			{
				OverTimeCheck();
			}
            
            if (CON_STATE.CS_CONNECTED == mConnectState && Time.realtimeSinceStartup - mLastCheckKeepAliveTime > 1.0f)
            {
                mLastCheckKeepAliveTime = Time.realtimeSinceStartup;
                CheckKeepAlive();
            }

			return true;
        }

        /// <summary>
        /// Works in two phases. With no probe outstanding, a sent protocol left unanswered for 10
        /// seconds, or a device with no network, triggers a keep-alive probe. With a probe
        /// outstanding, 5 seconds without a reset means the link is declared dead. Example: a
        /// request sent at t=100 with no reply gets a probe at the first check from t=110; if
        /// CheckAliveSignal is still set at t=115 or later, the session disconnects with
        /// ACT_KEEP_ALIVE.
        /// </summary>
        protected void CheckKeepAlive()
        {
            var curTime = Time.realtimeSinceStartup;
            if (LogMan.IS_SHOW_DEBUG)
            {
                LogMan.Logout(LogMan.Tag.Protocol, "CheckKeepAlive mCheckAliveSignal-{0}, mWaitForResponse-{1}, mLastSendPrtcl-{2}", mCheckAliveSignal, mWaitForResponse, mLastSendPrtcl);
            }
            if (mCheckAliveSignal == false)
            {
                // mWaitForResponse is set by SendNetData and cleared when any incoming message is
                // processed, so mLastSendPrtcl marks the oldest send still waiting for a reply.
                var outOfTimeResponse = mWaitForResponse && curTime - mLastSendPrtcl >= 10f;
                if (outOfTimeResponse)
                {
                    LogMan.Logout(LogMan.Tag.Protocol, "CheckKeepAlive trigger outOfTimeResponse : mWaitForResponse-{0}, curTime-{1}, mLastSendPrtcl-{2}", mWaitForResponse, curTime, mLastSendPrtcl);
                }
                if (outOfTimeResponse || Application.internetReachability == NetworkReachability.NotReachable)
                {
                    mLastKeepAlive = curTime;
                    mCheckAliveSignal = true;
                    SendNetData(mKeepAlive.mid, mMSKeepAlive);
                    // The probe takes over from the pending wait. While CheckAliveSignal is true,
                    // SendNetData does not arm a new wait.
                    mWaitForResponse = false;
                    return;
                }
            }
            else
            {
                // keep alive 没有及时响应，认为网络已经断线
                if (curTime - mLastKeepAlive >= 5f)
                {
                    LogMan.Logout(LogMan.Tag.Protocol, "CheckKeepAlive LinkBroken as KeepAlive failed");
                    LinkBrokenAct = LINK_BROKEN_ACT.ACT_KEEP_ALIVE;
                    Disconnect();
                    mCheckAliveSignal = false;
                }
            }
        }

        /// <summary>
        /// Events from a client whose SID differs from the current one are ignored, so a stale
        /// connection cannot change this session. Every event returns 0.
        /// </summary>
        public static int IOCallBack(Session session, int iEvent, int idMsg, int idGS, int idRpc, System.Object msg, byte[] data)
        {
            GameSession gamesession = Bean<GameSession>.Instance;
            if (null == gamesession)
            {
                return 0;
            }

            if (gamesession.GetNetManager().SID != session.SID)
            {
                return 0;
            }

            switch (iEvent)
            {
                // Reaching CS_CONNECTED clears any earlier broken-link flag.
                case 1:
                    gamesession.SetConnectState(CON_STATE.CS_CONNECTED);
                    gamesession.mLinkBroken = (int)NET_LINKBROKEN_STATE.NLS_NO;
                    break;
                case 2:
                    // Only the loss of an established connection counts as a passive drop that
                    // leads to recovery. Otherwise NLS_NOCONNECT is raised and the reason set
                    // before Disconnect is kept. Clearing CrossServer makes the next Connect use
                    // the current server.
                    if (CON_STATE.CS_CONNECTED == gamesession.GetConnectState() )
                    {
                        gamesession.mLinkBroken = (int)NET_LINKBROKEN_STATE.NLS_YES;
                        gamesession.CrossServer = false;
                        gamesession.LinkBrokenAct = LINK_BROKEN_ACT.ACT_DISCONNECTE_PASSIVE;

                    }
                    else
                    {
                        gamesession.mLinkBroken = (int)NET_LINKBROKEN_STATE.NLS_NOCONNECT;
                    }

                    gamesession.SetConnectState(CON_STATE.CS_CLOSED);
                    break;
                case 3:
                    // A failure is recorded as ACT_SOCKET_CONNECT_FAIL only while connecting. In
                    // other states mLinkBroken is left unchanged, but the state still becomes
                    // CS_CLOSED.
                    if (CON_STATE.CS_CONNECTING == gamesession.GetConnectState() )
                    {
                        gamesession.mLinkBroken = (int)NET_LINKBROKEN_STATE.NLS_CONNECT;
                        gamesession.CrossServer = false;
                        gamesession.LinkBrokenAct = LINK_BROKEN_ACT.ACT_SOCKET_CONNECT_FAIL;
                    }
                    gamesession.SetConnectState(CON_STATE.CS_CLOSED);
                    break;
                case 5:
                    break;
                default:
                    // Every event code not handled above is treated as an incoming protocol and
                    // queued for the next Update.
                    gamesession.AddNewProtocol(idMsg, idGS, idRpc, msg, data);
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Reuses a pooled NetMessage when one is available and otherwise allocates a new one. The
        /// message is filled and enqueued under gSession, so ProcessNewProtocols only ever dequeues
        /// complete messages.
        /// </summary>
        private void AddNewProtocol(int idMsg, int idGS, int idRpc, System.Object msgObj, byte[] data)
        {//在异步线程中执行 所有单个的处理都不能等待和同步了
            NetMessage msg = null;
            if (mFreeMessages.Count > 0)
            {
                lock (gFreeMsgMutex)
                {
                    msg = mFreeMessages.Dequeue();
                }
            }
            else
            {
                msg = new NetMessage();
            }
            lock (gSession)
            {
                msg.Set(idMsg, idGS, idRpc, msgObj, data);
                mNetMessages.Enqueue(msg);
            }
        }

        /// <summary>
        /// At most 10 processed messages are kept for reuse; the rest are left to the garbage
        /// collector.
        /// </summary>
        private static int MAX_FREE_MESSAGES = 10;
        protected Queue<NetMessage> mFreeMessages = new Queue<NetMessage>();
        /// <summary>
        /// This is the queue shared with the callback thread and guarded by gSession.
        /// mLocalMessages holds the batch moved out of it, so the Lua handlers run without holding
        /// the lock.
        /// </summary>
        protected Queue<NetMessage> mNetMessages = new Queue<NetMessage>();
        protected Queue<NetMessage> mLocalMessages = new Queue<NetMessage>();

        /// <summary>
        /// The per-frame budget is MaxMsgPerFrame from config, or a tenth of the queue when more
        /// than 100 messages are waiting; for example, 350 queued gives 35. The budget can also
        /// fall below the config value, since 150 queued gives 15.
        /// </summary>
        private bool ProcessNewProtocols()
        {
            bool isLog = LogMan.IS_SHOW_DEBUG;

            int netMsgCount = 0;
            lock (gSession)
            {
                netMsgCount = mNetMessages.Count;
                int curProcessTimes = 0;
                int maxAllowProcess = DataContainer.Instance.getConstCfg().MaxMsgPerFrame;
                if(netMsgCount>100)
                {
                    maxAllowProcess = netMsgCount/10;
                }

                NetMessage lastMsg = null;
                bool isTooLag = false;
                long curTick = TimeMan.CurrentTick;
                // Taking messages continues past the budget while the last one dequeued is at
                // least 500 ticks older than the tick read before the loop. Once an old message is
                // found, the next one is taken too, and the loop stops at the first fresh message
                // after the budget.
                while (mNetMessages.Count > 0 && (isTooLag || curProcessTimes < maxAllowProcess))
                {
                    ++curProcessTimes;
                    lastMsg = mNetMessages.Dequeue();
                    mLocalMessages.Enqueue(lastMsg);
                    isTooLag = curTick - lastMsg.mTick >= 500;
                    if (isLog && isTooLag)
                    {
                        LogMan.Logout(LogMan.Tag.Protocol, "ProcessNewProtocols too Lag");
                    }
                }
            }

            if (isLog && netMsgCount > 0 && mNetMessages.Count > 0)
            {
                LogMan.Logout(LogMan.Tag.Protocol, "ProcessNewProtocols : {0} {1}+{2}", netMsgCount, mLocalMessages.Count, mNetMessages.Count);
            }

            if (mLocalMessages.Count > 0)
            {
                // Any incoming message counts as a server response, which stops CheckKeepAlive
                // from probing for the pending send.
                mWaitForResponse = false;
                if (isLog)
                {
                    LogMan.Logout(LogMan.Tag.Protocol, "ProcessNewProtocols mWaitForResponse-false");
                }
            }

            while ( mLocalMessages.Count >0 )
            {
                var curMsg = mLocalMessages.Dequeue();
                ProtocolHandle.Process2Lua(curMsg);
                if (mFreeMessages.Count < MAX_FREE_MESSAGES)
                {
                    lock (gFreeMsgMutex)
                    {
                        // Messages are blanked before pooling, so the pool holds no payload or
                        // data references.
                        curMsg.Set(0, 0, 0, null, null);
                        mFreeMessages.Enqueue(curMsg);
                    }
                }

            }

            mLocalMessages.Clear();
            return true;
        }

        /// <summary>
        /// Before HasSentEnterGame is set, only the listed protocol types pass, and SendNetData and
        /// SendRpcNetData drop every other type by returning false.
        /// </summary>
        public bool FilterNetData(int type)
        {
            if (HasSentEnterGame)
            {
                return true;
            }
            if (type == 811
                || type == 200
                || type == 210
                || type == 220
                || type == 224
                || type == 230
                || type == 402
                || type == 1206)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Goes through the same filter as SendNetData but does not arm mWaitForResponse, so RPC
        /// sends are not covered by the keep-alive response check.
        /// </summary>
        public bool SendRpcNetData(int type, MemoryStream p, int rpcId)
        {
            if (null == mNetMan  &&  GetConnectState() != CON_STATE.CS_CONNECTED)
            {
                return false;
            }
            if (!FilterNetData(type))
                return false;

            return mNetMan.SendRpcProtocol(type, p, rpcId);
        }

        public bool SendNetData(int type, MemoryStream p)
        {
            if (null == mNetMan  &&  GetConnectState() != CON_STATE.CS_CONNECTED)
            {
                return false;
            }
            if (!FilterNetData(type))
                return false;

            // The wait is armed only for the first non-keep-alive send while nothing is
            // outstanding. Later sends do not move mLastSendPrtcl until a message arrives.
            if (mCheckAliveSignal == false  &&  mWaitForResponse == false  &&  type != mKeepAlive.mid)
            {
                mWaitForResponse = true;
                mLastSendPrtcl = Time.realtimeSinceStartup;
                if (LogMan.IS_SHOW_DEBUG)
                {
                    LogMan.Logout(LogMan.Tag.Protocol, "SendNetData mWaitForResponse-true, mLastSendPrtcl-{0}", mLastSendPrtcl);
                }
            }
            return mNetMan.SendProtocol(type, p);
        }

        /// <summary>
        /// 直接发送封包数据到服务器
        /// </summary>
        /// <param name="data">封包数据</param>
        /// <returns></returns>
        public bool SendGameData(byte[] data)
        {
            SendData _msg = new SendData();
            _msg.data = data;
            MemoryStream _stream = new MemoryStream();
            Serializer.Serialize(_stream, _msg);
            return SendNetData(433, _stream);
        }

        /// <summary>
        /// 是否已经处于连接状态
        /// </summary>
        /// <returns>
        /// 已经处于连接状态时返回 true, 否则返回 false
        /// </returns>
        public bool IsConnected()
        {
            return (CON_STATE.CS_CONNECTED == GetConnectState());
        }

        public GLinkClient GetNetManager()
        {
            return mNetMan;
        }

        /// <summary>
        /// Clearing the flag first makes this run once per raised flag. isWaiting is read before
        /// the timeouts are cancelled, so it is true when a LOGIN or ENTERGAME check was pending at
        /// the moment the link broke.
        /// </summary>
        protected void LinkBroken()
        {
            mLinkBroken = (int)NET_LINKBROKEN_STATE.NLS_NO;
            HasSentEnterGame = false;
            HasEncryptProtocol = false;

            var isWaiting = IsOverTimeChecking();
            TerminalAllOverTimeCheck();

            LogMan.Logout(LogMan.Tag.Protocol, "LinkBroken : isWaiting-{0}, LinkBrokenAct-{1}, mReloginType-{2}, GameState-{3}", isWaiting, LinkBrokenAct, mReloginType, Singleton<Game>.Instance.GameState);

            // A break during a relogin counts as a failed relogin, whatever reason was recorded.
            if (mReloginType != (int)RELOGIN.NONE)
            {
                ReloginFailed(true);
                return;
            }

            System.Action GotoLogin = delegate()
            {
                Singleton<Game>.Instance.StartLogin();
            };

            LINK_BROKEN_ACT type = LinkBrokenAct;
            LinkBrokenAct = LINK_BROKEN_ACT.NONE;
            // A cross-server reason with CrossServer cleared or no switch data falls through to
            // GotoLogin at the end.
            if (type == LINK_BROKEN_ACT.ACT_CROSS_SERVER_RELOGIN)
            {
                if (CrossServer && CrossServerData != null)
                {
                    if (CrossServerData.switch_sub_type == 0)
                    {
                        ReLogin(true);
                    }
                    else
                    {
                        ReLogin(false);
                    }
                    return;
                }
            }
            else if (type == LINK_BROKEN_ACT.ACT_SDK_CHANGE_ROLE)
            {
                ReLogin(true);
                return;
            }
            else if (type == LINK_BROKEN_ACT.ACT_KEEP_ALIVE)
            {
                ReLogin(true);
                return;
            }
            else if (type == LINK_BROKEN_ACT.ACT_DISCONNECTE_PASSIVE)
            {
                // In game a passive drop leads to a full relogin. Before that, a dialog sends the
                // player to login from either button, and without a dialog manager the player goes
                // to login straight away.
                if (Singleton<Game>.Instance.GameState == GAME_STATE.INGAME)
                {
                    ReLogin(true);
                    return;
                }
                else
                {
                    // 游戏没进，显示断线提示框
                    if (Bean<UIManager>.Instance.CurUIDlgMan != null)
                    {
                        Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(Bean<Locale>.Instance.GetBaseString("LINK_BROKEN_LOGIN"), GotoLogin, GotoLogin);
                        return;
                    }
                }
            }
            else if (type == LINK_BROKEN_ACT.ACT_SOCKET_CONNECT_FAIL
                || type == LINK_BROKEN_ACT.ACT_LOGIN_OVERTIME
                || type == LINK_BROKEN_ACT.ACT_ENTERGAME_OVERTIME
                || isWaiting)
            {
                // In the LOGIN state the failure is only shown as a message, chosen by device
                // reachability, and the player stays on that screen. In other states the player
                // goes to login.
                if (Singleton<Game>.Instance.GameState == GAME_STATE.LOGIN)
                {
                    if (Bean<UIManager>.Instance.CurUIDlgMan != null)
                    {
                        var netOff = Application.internetReachability == NetworkReachability.NotReachable;
                        Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(Bean<Locale>.Instance.GetBaseString(netOff ? "LOGIN_FAILED_NETOFF" : "LOGIN_FAILED_SERVER"));
                        return;
                    }
                }
            }
            else
            {
                // With no reason and no pending timeout nothing happens. Any other reason, such as
                // ACT_GOTO_LOGIN, reaches GotoLogin.
                if (type == LINK_BROKEN_ACT.NONE)
                {
                    return;
                }
            }

            GotoLogin();            
        }

        /// <summary>
        /// Close clears mReloginType, so the new type is set after it. If Open fails at once,
        /// ReloginFailed runs here; otherwise the outcome arrives through the callback and the
        /// LOGIN timeout.
        /// </summary>
        public void ReLogin(bool fullRelogin)
        {
            Close();

            mReloginType = fullRelogin ? (int)RELOGIN.FULL : (int)RELOGIN.Secure;   //0不需要，1断线重新登录, 2不验证
            if (!Open())
            {
                LogMan.Logout(LogMan.Tag.Protocol,"ReLogin Open failed : mReloginType-{0}", mReloginType);
                ReloginFailed(true);
            }
        }

        /// <summary>
        /// In game with a connection error, the relogin is abandoned and Lua shows the
        /// ui_reconnection dialog. In any other case the login flow is restarted.
        /// </summary>
        public void ReloginFailed(bool connectErr = true)
        {
            LogMan.Logout(LogMan.Tag.Protocol, "ReloginFailed : mReloginType-{0}, GameState-{1}, connectErr-{2}", mReloginType, Singleton<Game>.Instance.GameState, connectErr);
            if(connectErr && Singleton<Game>.Instance.GameState == GAME_STATE.INGAME)
            {
                mReloginType = (int)RELOGIN.NONE;
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowDialog", null, "ui_reconnection", true);
            }
            else{
                Singleton<Game>.Instance.StartLogin();
            }
        }

        public void OnEnterGameWorld()
        {
            // Clearing the relogin type means a later break is handled as a new drop, not as a
            // failed relogin.
            mReloginType = 0;    
        }

        /// <summary>
        /// Drops cached commands and deliveries without touching the connection.
        /// </summary>
        public void OnLeaveGameWorld()
        {
            if(mCmdCache != null)
                mCmdCache.RemoveAllCmds();
            if(mDlvCache != null)
                mDlvCache.RemoveAllDlvs();
        }

        /// <summary>
        /// 网络连接状态
        /// </summary>
        public CON_STATE GetConnectState()
        {
            CON_STATE state = CON_STATE.CS_CLOSED;
            lock (mcsConnectState)
            {
                state = mConnectState;
            }
            return state;
        }

        protected void SetConnectState(CON_STATE state)
        {
            lock (mcsConnectState)
            {
                mConnectState = state;
            }
        }

        protected ProtocolHandle mPrtclHandler;
        private float mLastKeepAlive = 0f;
        private bool mWaitForResponse = false;
        private float mLastSendPrtcl = 0f;

        protected string mUserName;
        protected string mPassword;
        protected bool mIsRegister;
        protected string mCDKey;
        protected string mSDK;
        protected string mOldPlatformLoginKey;
        protected int mUserID;
        protected int mZoneID;
        protected Octets mKey;

        protected object mcsConnectState;
        protected CON_STATE mConnectState;

        protected object gSession;
        protected object gFreeMsgMutex;

        protected int      mLinkBroken = 0;
        protected int mReloginType = 0;
        private bool mCrossServer = false;
        private NotifySwitchZeus mNotifySwitchZeus = null;

        protected bool mHasSentEnterGame = false;
        protected bool mHasEncryptProtocol = false;
        private bool mNoNeedSdkCheck = false;
        private KeepAlive mKeepAlive;
        private MemoryStream mMSKeepAlive;
        private C2SCmdCache mCmdCache = null;
        private C2sDlvCache mDlvCache = null;
        private string mSessionData;
        private byte[] mNonce;

        protected Dictionary<int, object> mRpsMessages = new Dictionary<int, object>();
        private LINK_BROKEN_ACT mLinkBrokenAct;
        private float mLastCheckKeepAliveTime;
        private bool mCheckAliveSignal;

        /// <summary>
        /// The first message stored for an id is kept. A duplicate id is rejected and the method
        /// returns false.
        /// </summary>
        public bool StoreRpcMessage(int rpcId, object msg)
        {
            if (mRpsMessages.ContainsKey(rpcId))
            {
                return false;
            }
            mRpsMessages.Add(rpcId, msg);
            return true;
        }

        /// <summary>
        /// Returns null both when the id is absent and when the stored object is not a T. With bRm
        /// the entry is removed even on a type mismatch.
        /// </summary>
        public T GetRpcMessage<T>(int rpcId, bool bRm = false) where T : class
        {
            if (mRpsMessages.ContainsKey(rpcId))
            {
                object obj = mRpsMessages[rpcId];
                if (bRm)
                {
                    mRpsMessages.Remove(rpcId);
                }
                if (obj is T)
                {
                    return (T)obj;
                }
                return null;
            }
            return null;
        }


        /// <summary>
        /// A linear scan of the ids loaded by GetAllRpcId. It returns false until a load has
        /// succeeded.
        /// </summary>
        public bool IsRpcId(int id)
        {
            if (mRpcID == null)
                return false;
            for (int i = 0; i < mRpcID.Length; i++)
            {
                if (mRpcID[i] == id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns without change when the Lua manager is absent or GetAllRpcId rejects Lua's
        /// result, leaving any earlier table in place.
        /// </summary>
        public void  GetRpcId()
        {
            if (Bean<LuaScriptMgr>.Instance == null)
            {
                return;
            }
        
            if( !GetAllRpcId())
                return;
            if (mRpcID == null)
            {
                LogMan.Logout(LogMan.Tag.Warning, "mRpcId == null GetAllRpcId again");
                GetAllRpcId();
                return;
            }
            if (mRpcID.Length < 1)
            {

                LogMan.Logout(LogMan.Tag.Warning, "mRpcId.Length < 1  GetAllRpcId again");
                GetAllRpcId();
            }
            
        }

        /// <summary>
        /// Lua numbers arrive as double and are cast to int, so 1001.0 becomes 1001. A null or
        /// empty result, or one with more than 5000 entries, is rejected and leaves mRpcID
        /// unchanged.
        /// </summary>
        public bool GetAllRpcId()
        {
            object[] objs = Bean<LuaScriptMgr>.Instance.CallLuaFunction("GetAllRpcID");
            if (objs == null)
            {
                return false;
            }
            if (objs.Length>5000 || objs.Length==0)
            {
                LogMan.Logout(LogMan.Tag.Error, "GetAllRpcId : {0}", objs.Length);
                return false;
            }
            mRpcID = new int[objs.Length];
            for (int i = 0; i < objs.Length; i++)
            {
                mRpcID[i] = (int)(double)objs[i];
            }
            return true;
        }

        protected int[] mRpcID;

        /// <summary>
        /// These tables start null and Is2Lua_Gs, Is2Lua_Dlv and Is2Lua_Rpc read their Length
        /// directly, so GetLuaMessage must run before any of those checks.
        /// </summary>
        protected int[] mGsID2Lua;
        protected int[] mDlvID2Lua;
        protected int[] mRpcID2Lua;
        protected GLinkClient mNetMan;

        public bool Is2Lua_Gs(int id)
        {
            for (int i = 0; i < mGsID2Lua.Length; i++)
            {
                if (mGsID2Lua[i] == id)
                    return true;
            }

            return false;
        }

        public bool Is2Lua_Dlv(int id)
        {
            for (int i = 0; i < mDlvID2Lua.Length; i++)
            {
                if (mDlvID2Lua[i] == id)
                    return true;
            }

            return false;
        }

        public bool Is2Lua_Rpc(int id)
        {
            for (int i = 0; i < mRpcID2Lua.Length; i++)
            {
                if (mRpcID2Lua[i] == id)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces all three id tables with the numbers returned by the Lua functions GetGsMsg,
        /// getDlvMsg and getRpcMsg, converted through double.
        /// </summary>
        public void GetLuaMessage()
        {
			var objs = Bean<LuaScriptMgr>.Instance.CallLuaFunction("GetGsMsg");
			{
				mGsID2Lua = new int[objs.Length];
				for (int i = 0; i < objs.Length; i++)
				{
					mGsID2Lua[i] = (int)(double)objs[i];
				}
			}

			objs = Bean<LuaScriptMgr>.Instance.CallLuaFunction("getDlvMsg");
			{
				mDlvID2Lua = new int[objs.Length];
				for (int i = 0; i < objs.Length; i++)
				{
					mDlvID2Lua[i] = (int)(double)objs[i];
				}
			}

			objs = Bean<LuaScriptMgr>.Instance.CallLuaFunction("getRpcMsg");
			{
				mRpcID2Lua = new int[objs.Length];
				for (int i = 0; i < objs.Length; i++)
				{
					mRpcID2Lua[i] = (int)(double)objs[i];
				}
			}
		}

        public enum OVERTIMECHECK
        {
            LOGIN,
            ENTERGAME,
        }
        /// <summary>
        /// 添加一个需要超时检查的项目
        /// </summary>
        /// <param name="_type">检查类型</param>
        /// <param name="_seconds">检查时间，秒</param>
		public static void StartOverTimeCheck(OVERTIMECHECK _type, int _seconds)
		{
            OverTimeData tmpData;
            if (mOverTimeCheckList.TryGetValue(_type, out tmpData))
            {
                mOverTimeCheckList.Remove(_type);
            }
            
            OverTimeData newData = new OverTimeData();
            newData.startTime = TimeMan.CurrentTime;
            newData.startDate = System.DateTime.Now;
            newData.overTime = _seconds;
            mOverTimeCheckList.Add(_type, newData);
            
            LogMan.Logout(LogMan.Tag.Protocol, "StartOverTimeCheck : {0}, curTime : {1} overTime : {2}", _type, TimeMan.CurrentTime, _seconds);
        }

        /// <summary>
        /// The login modal is hidden only for LOGIN and only when _hide is true. Removing a type
        /// that is not running does nothing.
        /// </summary>
        public static void TerminalOverTimeCheck(OVERTIMECHECK _type, bool _hide = true)
        {
            if (_hide && _type == OVERTIMECHECK.LOGIN)
            {
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.HideModalMessage");
            }
            mOverTimeCheckList.Remove(_type);

            LogMan.Logout(LogMan.Tag.Protocol, "TerminalOverTimeCheck : {0}", _type);
        }

        /// <summary>
        /// Hides the login modal if a LOGIN check is pending, then cancels every check.
        /// </summary>
        public static void TerminalAllOverTimeCheck()
        {
            foreach(var pair in mOverTimeCheckList)
            {
                if (pair.Key == OVERTIMECHECK.LOGIN)
                {
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.HideModalMessage");
                }
            }

            mOverTimeCheckList.Clear();
        }

        public bool IsOverTimeChecking()
        {
            return mOverTimeCheckList.Count > 0;
        }

        private class OverTimeData
        {
            public int startTime;
            public int overTime;

            public System.DateTime startDate;
        }

        /// <summary>
        /// Static, so the static start and stop methods work on the same table as the instance
        /// checks.
        /// </summary>
        private static Dictionary<OVERTIMECHECK, OverTimeData> mOverTimeCheckList = new Dictionary<OVERTIMECHECK, OverTimeData>();



        /// <summary>
        /// Loops over a copy because Disconnect, reached from inside the loop, clears
        /// mOverTimeCheckList. A check fires only when both clocks show more than overTime: with
        /// overTime 15 started at 100, it fires at TimeMan time 116 or later, once more than 15
        /// wall-clock seconds have also passed.
        /// </summary>
        public void OverTimeCheck()
        {
            if (mOverTimeCheckList.Count == 0)
                return;
            
            int curTime = TimeMan.CurrentTime;
            var copyData = new Dictionary<OVERTIMECHECK, OverTimeData>(mOverTimeCheckList);
            foreach(var pair in copyData)
            {
                if (curTime - pair.Value.startTime > pair.Value.overTime)
                {
                    if ((System.DateTime.Now - pair.Value.startDate).TotalSeconds > pair.Value.overTime)
                    {
                        LogMan.Logout(LogMan.Tag.Protocol, "OverTimeCheck curTime : {0}, start: {1}, delta: {2}", curTime, pair.Value.startTime, curTime - pair.Value.startTime);
                        switch (pair.Key)
                        {
                            case OVERTIMECHECK.LOGIN:
                                {
                                    // Monitor locks are reentrant, so Disconnect's own
                                    // SetConnectState call inside this lock does not block.
                                    lock (mcsConnectState)
                                    {
                                        if (mConnectState != CON_STATE.CS_CLOSED)
                                        {
                                            LogMan.Logout(LogMan.Tag.Protocol, "Login Overtime -- Disconnect");
                                            // ReloginType reads 0 outside the INGAME state, so a
                                            // login timeout there disconnects without calling
                                            // ReloginFailed.
                                            if (ReloginType != (int)RELOGIN.NONE)
                                            {
                                                ReloginFailed(true);
                                            }
                                            LinkBrokenAct = LINK_BROKEN_ACT.ACT_LOGIN_OVERTIME;
                                            Disconnect();
                                        }
                                    }
                                    break;
                                }
                            case OVERTIMECHECK.ENTERGAME:
                                {
                                    lock (mcsConnectState)
                                    {
                                        if (mConnectState != CON_STATE.CS_CLOSED)
                                        {
                                            LogMan.Logout(LogMan.Tag.Protocol, "EnterGame Overtime -- Disconnect");
                                            LinkBrokenAct = LINK_BROKEN_ACT.ACT_ENTERGAME_OVERTIME;
                                            Disconnect();
                                        }
                                    }
                                    break;
                                }
                            default:
                                break;
                        }

                    }
                }
            }
        }
    }
}
