/*
 * Handles the login-phase protocol messages. Each static handler takes a decoded message, checks
 * its type with an as-cast, updates the shared GameSession and Game singletons, and calls Lua UI
 * functions. The server config message stores version strings, then starts a login (after an
 * optional version check) or, during a cross-server hop, asks for a connection rebuild. A
 * successful login reply keeps the nonce. The later online notice hashes session data, the full
 * server version and that nonce into an MD5 key, which switches the session to ARCFOUR-based input
 * and output security. RegisterPrtHandler binds each handler to its numeric protocol id, so it
 * must run before these messages can reach them.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Text;

using EvteVex;
using proto;

namespace GNET
{
    ///<summary>
    ///协议处理
    ///</summary>
    class PrtclLogin
    {
        public static int NotifyServerConfigHandler(object msg)
        {
            NotifyServerConfig pro = msg as NotifyServerConfig;
            // A message of another type is ignored but still reported as success.
            if (null == pro)
                return (int)PMSG_RES.SUCCESS;

            Singleton<Game>.Instance.ServerVersionAll = Encoding.UTF8.GetString(pro.version);
            string tmpDynVersion = Encoding.UTF8.GetString(pro.dynVersion);
            LogMan.Logout(LogMan.Tag.Protocol, "NotifyServerConfig {0}, {1}", Singleton<Game>.Instance.ServerVersionAll, tmpDynVersion);
            // dynVersion must split into exactly three parts to set ServerAppVersion. For "x-y-z",
            // iOS takes x, Android builds whose update channel contains "_yueyu" take z, other
            // Android builds take y, and every other platform takes x. Any other part count leaves
            // ServerAppVersion as it was.
            string[] appSplits = tmpDynVersion.Split('-');
            if (appSplits != null && appSplits.Length == 3)
            {
                if (PlatformInfo.Platform == Platform.IOS)
                {
                    Singleton<Game>.Instance.ServerAppVersion = appSplits[0];
                }
                else if (PlatformInfo.Platform == Platform.Android && AppConfig.boot.update_channel.Contains("_yueyu"))
                {
                    Singleton<Game>.Instance.ServerAppVersion = appSplits[2];
                }
                else if (PlatformInfo.Platform == Platform.Android)
                {
                    Singleton<Game>.Instance.ServerAppVersion = appSplits[1];
                }
                else
                {
                    Singleton<Game>.Instance.ServerAppVersion = appSplits[0];
                }
            }

            // The full version must also have exactly three parts; for example, "a-b-c" gives
            // TmplVersion a, ServerDataVersion b and ServerExtraVersion c. With any other count
            // only an error is logged, and no login or rebuild is started.
            string[] splits = Singleton<Game>.Instance.ServerVersionAll.Split('-');
            if (splits != null && splits.Length == 3)
            {
                Singleton<Game>.Instance.TmplVersion = splits[0];
                Singleton<Game>.Instance.ServerDataVersion = splits[1];
                Singleton<Game>.Instance.ServerExtraVersion = splits[2];

                // Outside a cross-server switch this starts a fresh login. During one, the else
                // branch only queues a connection rebuild on the main thread.
                if (!Bean<GameSession>.Instance.CrossServer)
                {
                    // Shows the logging-in modal, then sends the platform-specific login request.
                    // Every send is queued on the main thread through Loom rather than issued from
                    // the current thread.
                    Action LoginByServer = delegate
                    {
                        Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowModalMessage", new object[] { null, "login_logining" }); //登录服返回的登录接口函数中显示
                        GameSession pSession = Bean<GameSession>.Instance;
                        Action loginAction = delegate
                        {
                                Loom.QueueOnMainThread((parm) =>
                                {
                                    C2S.c2s_Login(pSession);
                                }, null);
                        };

                        // The debug flag forces the plain login request on every platform and
                        // returns before the platform checks.
                        if (AppConfig.debug.force_aurora_login)
                        {
                            loginAction();
                            return;
                        }

                        // Windows and the editor use the plain login, while Android and iOS use
                        // the mobile-device login. On any other platform no request is sent from
                        // here.
                        if (PlatformInfo.Platform == Platform.Windows || PlatformInfo.IsEditor)
                        {
                            loginAction();
                        }
                        else if (PlatformInfo.Platform == Platform.Android)
                        {
                                Loom.QueueOnMainThread((parm) =>
                                {
                                    C2S.c2s_Login_MobileDevice(pSession);
                                }, null);
                        }
                        else if (PlatformInfo.Platform == Platform.IOS)
                        {
                                Loom.QueueOnMainThread((parm) =>
                                {
                                    C2S.c2s_Login_MobileDevice(pSession);
                                }, null);
                        }
                    };

                    // The Lua call returns an array whose first element is cast to bool. When
                    // auto-enter is off, CheckVersion receives LoginByServer as a callback. When
                    // it is on, the version check is skipped and login starts at once.
                    bool isOpenAutoGame = (bool)Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.GetIsOpenAutoEnterGame")[0];
                    if (!isOpenAutoGame)
                    {
                        LoginUtil.CheckVersion(LoginByServer);
                    }
                    else
                    {
                        LoginByServer();
                    }
                }
                else
                {
                    Loom.QueueOnMainThread((parm) =>
                    {
                        C2S.c2s_ConnRebuild();
                    }, null);
                }
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Error, "NotifyServerConfig Error {0}, {1}", Singleton<Game>.Instance.ServerVersionAll, tmpDynVersion);
            }

            return (int)PMSG_RES.SUCCESS;
        }

        /// <summary>
        /// 普通连接成功回调
        /// </summary>
        public static int LoginRspHandler(object msg)
        {
            // A retcode of 0 means success. TerminalOverTimeCheck is then called with false (true
            // on failure), the nonce is kept for the key built in OnlineHandler, and Lua is told
            // the login succeeded.
            TryUserLoginRsp pro = msg as TryUserLoginRsp;
            LogMan.Logout(LogMan.Tag.Protocol, "TryUserLoginRsp retcode : {0}", pro.retcode);
            if (0 == pro.retcode)
            {
                GameSession.TerminalOverTimeCheck(GameSession.OVERTIMECHECK.LOGIN, false);
                Bean<GameSession>.Instance.Nonce = pro.nonce;
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.LoginExternalCall", (int)LoginAction.LoginSuccess);
            }
            else
            {
                GameSession.TerminalOverTimeCheck(GameSession.OVERTIMECHECK.LOGIN, true);
                // On failure, a pending relogin (ReloginType not 0) is reported through
                // ReloginFailed. Otherwise the code goes to the UI error display, and code 1514
                // also triggers the Lua auto-register call first.
                if (Bean<GameSession>.Instance != null && Bean<GameSession>.Instance.ReloginType != 0)
                {
                    Bean<GameSession>.Instance.ReloginFailed(false);
                }
                else
                {
                    if (pro.retcode == 1514)
                    {
                        Bean<LuaScriptMgr>.Instance.CallLuaFunctionCache("GameManager.AutoTryRegister");
                    }
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.AddDeliverError", null, pro.retcode);
                }
            }
            return 1;
        }

        /// 跨服
        public static int SwitchZeusHandler(object msg)
        {
            if (LogMan.IS_SHOW_DEBUG)
            {
                LogMan.Logout(LogMan.Tag.Debug, ">>>>>>>>>>>>>>>>>>>>>login1 NotifySwitchZeus");
            }
            // Stores the switch data, marks the session as cross-server and sets the cross-server
            // relogin action before disconnecting. NotifyServerConfigHandler and OnlineHandler
            // read these fields to take their cross-server branches.
            NotifySwitchZeus pro = msg as NotifySwitchZeus;
            if (null == pro)
                return (int)PMSG_RES.ERROR;

            Bean<GameSession>.Instance.CrossServerData = pro;
            if (Bean<GameSession>.Instance != null)
            {
                //设置跨服信息命令号
                Bean<GameSession>.Instance.CrossServer = true;
                Bean<GameSession>.Instance.LinkBrokenAct = GameSession.LINK_BROKEN_ACT.ACT_CROSS_SERVER_RELOGIN;
                Bean<GameSession>.Instance.Disconnect();
            }
            return (int)PMSG_RES.SUCCESS;
        }
        /// <summary>
        /// 跨服信息
        /// </summary>
        public static int RebuildeConnHandler(object msg)
        {
            if (LogMan.IS_SHOW_DEBUG)
            {
                LogMan.Logout(LogMan.Tag.Debug, ">>>>>>>>>>>>>>>>>>>>>login2.5 NotifyRebuildConn");
            }
            // Only calls the login overtime check with true; the message content is not read.
            GameSession.TerminalOverTimeCheck(GameSession.OVERTIMECHECK.LOGIN, true);
            return (int)PMSG_RES.SUCCESS;
        }
        /// <summary>
        /// 跨服成功或者普通连接成功回调
        /// </summary>
        public static int OnlineHandler(object msg)
        {
            if (LogMan.IS_SHOW_DEBUG)
            {
                LogMan.Logout(LogMan.Tag.Debug, ">>>>>>>>>>>>>>>>>>>>>login3 NotifyOnline");
            }
            //<< add encrypt
            if (!Bean<GameSession>.Instance.HasEncryptProtocol && Bean<GameSession>.Instance.GetNetManager().GetSession() != null)
            {
                // During a cross-server switch the key is not recomputed, and the Key already held
                // by the session is reused.
                if (Bean<GameSession>.Instance.CrossServer == false)
                {
                    // Builds the key input from the characters of SessionData, then
                    // ServerVersionAll, then each nonce byte. For SessionData "ab", version
                    // "1-2-3" and a one-byte nonce, that is 8 bytes, hashed into a 16-byte MD5
                    // digest. Each char is cast to byte, keeping only its low 8 bits.
                    List<char> m_En = new List<char>();
                    char[] sessionArray = Bean<GameSession>.Instance.SessionData.ToCharArray();
                    foreach (char c in sessionArray)
                        m_En.Add(c);
                    char[] ver = Singleton<Game>.Instance.ServerVersionAll.ToCharArray();
                    foreach (char c in ver)
                        m_En.Add(c);
                    byte[] nonce = Bean<GameSession>.Instance.Nonce;
                    foreach (Byte b in nonce)
                        m_En.Add((char)b);
                    byte[] m_Octets = new byte[m_En.Count];
                    int temp = 0;
                    foreach (char item in m_En.ToArray())
                    {
                        m_Octets[temp++] = (byte)item;
                    }
                    if (m_Octets != null)
                    {
                        
                        HashAlgorithm md5 = new MD5CryptoServiceProvider();
                        Byte[] MD5Octets = md5.ComputeHash(m_Octets);
                        Bean<GameSession>.Instance.Key = new GNET.Common.Octets(MD5Octets);
                    }
                }
                if (Bean<GameSession>.Instance.GetNetManager() != null)
                {
                    // Incoming data uses the decompress-plus-ARCFOUR security and outgoing data
                    // plain ARCFOUR, both with the same key. CrossServer is cleared only after the
                    // securities are applied.
                    Bean<GameSession>.Instance.GetNetManager().GetSession().SetISecurity("DECOMPRESSARCFOURSECURITY", Bean<GameSession>.Instance.Key);
                    Bean<GameSession>.Instance.GetNetManager().GetSession().SetOSecurity("ARCFOURSECURITY", Bean<GameSession>.Instance.Key);

                    Bean<GameSession>.Instance.HasEncryptProtocol = true;
                    Bean<GameSession>.Instance.CrossServer = false;
                }
            }
            //end add encrypt

            NotifyOnline pro = msg as NotifyOnline;
            if (null == pro)
                return (int)PMSG_RES.ERROR;

            if (Bean<GameSession>.Instance != null)
            {
                Bean<GameSession>.Instance.UserID = pro.userid;
                Bean<GameSession>.Instance.ZoneID = pro.zeusid;
                // When the stored switch data has switch_type 1 and switch_sub_type 1, the whole
                // login is restarted. Otherwise the UI is told to start querying roles.
                if (Bean<GameSession>.Instance.CrossServerData != null && Bean<GameSession>.Instance.CrossServerData.switch_type == 1 && Bean<GameSession>.Instance.CrossServerData.switch_sub_type == 1)
                {
                    Singleton<Game>.Instance.StartLogin(true, false);
                    if (LogMan.IS_SHOW_DEBUG)
                    {
                        LogMan.Logout(LogMan.Tag.Debug, ">>>>>>>>>>>>>>>>>>>>>login3.1 NotifyOnline:ZST_CENTER_ZEUS_TO_NORMAL_ZEUS,ZSST_PART");
                    }
                }
                else
                {
                    object[] param = new object[] { (int)LoginAction.QueryingRole };
                    Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.LoginExternalCall", param);
                    if (LogMan.IS_SHOW_DEBUG)
                    {
                        LogMan.Logout(LogMan.Tag.Debug, ">>>>>>>>>>>>>>>>>>>>>login3.2 NotifyOnline:calllua selectrole_queryingrole");
                    }
                }
            }
            return (int)PMSG_RES.SUCCESS;
        }

        ///<summary>
        ///协议错误反馈的来源
        ///游戏服务器断开连接
        ///逻辑层没有发送断开连接的协议，没有UI结构，回退登陆界面。
        ///</summary>
        public static int ConnectErr(object msg)
        {
            LogMan.Logout(LogMan.Tag.Protocol, "ConnectErr -- Disconnect");
            ConnError pro = msg as ConnError;
            if (null == pro)
                return (int)PMSG_RES.ERROR;

            // The error number reaches the UI as a string. The session is then sent back to the
            // login screen, unlike SwitchZeusHandler, which disconnects with a cross-server
            // relogin action.
            Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ConnectErr", null, pro.errnum.ToString());

            if (Bean<GameSession>.Instance != null)
            {
                Bean<GameSession>.Instance.LinkBrokenAct = GameSession.LINK_BROKEN_ACT.ACT_GOTO_LOGIN;
                Bean<GameSession>.Instance.Disconnect();
            }
            return (int)PMSG_RES.SUCCESS;
        }
        public static int KeepAlive(object msg)
        {
            proto.KeepAlive pro = msg as proto.KeepAlive;
            // Messages of another type leave CheckAliveSignal untouched.
            if (null == pro)
                return (int)PMSG_RES.SUCCESS;

            //收到客户端发来的心跳激活包后，reset CheckAliveSignal
            //CheckSignal 信号由socket发送线程进行定期的检查
            //检测到CheckAliveSignal过期，表明服务器长时间未发送心跳激活包，
            //服务器由于异常宕机或其他因素，客户端与服务器断开连接
            //由socket发送线程主动断掉，从而客户端取消UI显示，回到登陆界面状态
            Bean<GameSession>.Instance.CheckAliveSignal = false;

            return (int)PMSG_RES.SUCCESS;
        }
        /// <summary>
        /// Binds the seven handlers above, each to its own protocol id.
        /// </summary>
        static public void RegisterPrtHandler()
        {
            ProtocolHandle.RegisterHandler(810, NotifyServerConfigHandler);
            ProtocolHandle.RegisterHandler(812, LoginRspHandler);
            ProtocolHandle.RegisterHandler(1203, SwitchZeusHandler);
            ProtocolHandle.RegisterHandler(1208, RebuildeConnHandler);
            ProtocolHandle.RegisterHandler(256, OnlineHandler);
            ProtocolHandle.RegisterHandler(3, ConnectErr);
            ProtocolHandle.RegisterHandler(5, KeepAlive);
        }
    }
}
