/*
 * Bridges the game to a native platform SDK through one SDKExternInterface created in Init, which
 * must run before any member that uses it. At startup InitSdkInfoOnBoot resolves the channel,
 * configures crash reporting and, on SDK-capable devices, runs SetupSDK. SetupSDK and Login each
 * create a WaitResult and suspend until OnCallback completes it. OnCallback receives
 * colon-separated messages from the native side. It routes login results into GameSession through
 * UpdateGameSessionData and forwards payment, logout and message events to Lua functions. Most
 * other members forward straight to the interface, and the analytics methods send events only
 * during the first launch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Runtime.InteropServices;


namespace EvteVex
{
    /// <summary>
    /// 用这个BEAN来做SDK平框架,可以多平台多对1的方式来引用
    /// </summary>
    public class SDKMan : Bean<SDKMan>
    {
        /// <summary>
        /// True only on the run where Init finds the first-open preference empty. Init then stores
        /// a value, so later launches read false and the event methods below stop forwarding.
        /// </summary>
        bool bFirstOpenApp = true;
        /// <summary>
        /// Created by SetupSDK and completed either by the "init" success branch of OnCallback or
        /// directly when init returns a negative code; null until SetupSDK has run on Android or
        /// iOS.
        /// </summary>
        private WaitResult<bool> initWait = null;
        /// <summary>
        /// Created by Login and ChangeRoleLogin; OnCallback handles a "login" message only once
        /// this is non-null, and "closeLogin" completes it.
        /// </summary>
        private WaitResult<bool> loginWait = null;

        /*******占个位*********/
        public void ClearDataBeforeReboot()
        {

        }

        public const string OS_ANDROID = "android";
        /// <summary>
        /// GetOSInfo returns this value for every iOS build, and it reaches the session as
        /// Platform.
        /// </summary>
        public const string OS_IOS = "ios_jailbreak";
        public const string OS_WINDOWS = "windows";


        //来完成产生一次充值的纪录id和尝试记录
        private class MMment
        {
            public string serial;
            public int amount;
            /// <summary>
            /// Filled from the order string when CommitMMment receives a success result.
            /// </summary>
            public long orderid;
            /// <summary>
            /// Counts query retries made through the callback returned by OnBillingRejected; once
            /// it reaches 3, that callback shows the failure message instead.
            /// </summary>
            public int trycount;
            public string ext;
        }

        /// <summary>
        /// Pending payment records keyed by serial. CreateMonyment adds or replaces an entry, and
        /// CommitMMment removes it once the SDK reports any result.
        /// </summary>
        private Dictionary<string, MMment> MMments;

        private SDKExternInterface sdkInterface;

		/// <summary>
		/// Set once in Init from GetOSInfo, so it is null until Init runs.
		/// </summary>
		public string OS {
			get;
			private set;
		}

        /// <summary>
        /// The name of the channel.
        /// </summary>
        public string ChannelName { get; private set; }
        /// <summary>
        /// Filled by InitSdkInfoOnBoot from the "AppChannelName" meta value, falling back to
        /// ChannelName when that value is null or empty.
        /// </summary>
        public string ChannelID {get;private set;}
		/// <summary>
		/// Until InitSdkInfoOnBoot runs, ChannelID is null, so this yields the OS prefix followed
		/// by a bare underscore.
		/// </summary>
		public string ClientName { get { return AppPathInit.Os + "_" + ChannelID; } }

        private void CommitMMment(string result, string order, string serial)
        {
            // Results for unknown serials are ignored. A known serial is removed after any result
            // string, not only after success or failure.
            if (MMments.ContainsKey(serial))
            {
                if (result == "success")
                {
                    long orderid;
                    // A non-numeric order id leaves orderid unchanged, and the entry is still
                    // removed below.
                    if (long.TryParse(order, out orderid))
                        MMments[serial].orderid = orderid;
                }
                else if (result == "fail" || result == "ordered")
                {
                    // Both "fail" and "ordered" show the PAY_FAILED message through Lua.
                    OnBillingFailed();
                }

                MMments.Remove(serial);
            }
        }
        private void CommitMMment(long money, int mmtempl, string orderid, string serial)
        {
        }

	    public void CreateMonyment(string serial, int amount, string extra)
        {
            MMment mment = new MMment();
            mment.serial = serial;
            mment.amount = amount;
            mment.ext = extra;

            // Indexer assignment replaces an existing record with the same serial instead of
            // throwing.
            MMments[serial] = mment;
        }

        public void OnCallback(string msg)
        {
            // Any message containing "login" is logged as its first field plus ":***", so
            // "login:1:{...}" logs as "login:***" and the rest of the payload is not written to
            // the log.
            LogMan.Logout(LogMan.Tag.Log, "OnCallback SDK: {0}", (msg != null && msg.Contains("login")) ? msg.Split(':')[0] + ":***" : msg);

            if (msg != null)
            {
                char[] separator = new char[] { ':' };
                string[] arParam = null;
                // Login and pay-success messages may embed a brace-delimited object whose own
                // colons would break a plain split. They go through TryTransformStrToArray, which
                // keeps the object as one element and returns null for shapes it cannot handle; a
                // null result skips all dispatch below.
                if (msg.Contains("login") && msg.Contains("{") && msg.Contains("}"))
                {
                    arParam = TryTransformStrToArray(msg, separator);
                }
                else if (msg.Contains("paysuccess") && msg.Contains("{") && msg.Contains("}"))
                {
                    arParam = TryTransformStrToArray(msg, separator);
                }
                else
                {
                    arParam = msg.Split(separator);
                }

                // Every branch needs at least a command and a status, e.g. "logout:success" splits
                // into ["logout", "success"].
                if (arParam != null && arParam.Length >= 2)
                {
                    if (arParam[0] == "exitapp")
                    {
                        if (arParam[1] == "success")
                        {
                            Os.SDKQuit();
                        }
                    }
                    else if (arParam[0] == "logout")
                    {
                        if (arParam[1] == "success")
                        {
                            object[] objparams = new object[] { null, 0 };
                            // The Lua function receives null and 0 as its two arguments.
                            Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.ReturnSelectOrLoginUI", objparams);
                        }
                    }
                    else if (arParam[0] == "init")
                    {
                        if (arParam[1] == "success")
                        {
                            // Completing initWait resumes the SetupSDK coroutine; the game-server
                            // config request is then sent, and its result arrives later as an
                            // "initgameserverconfig" message.
                            if (initWait != null)
                                initWait.SetFinish(arParam[1] == "success");
                            InitGameServerConfig();
                        }
                        else
                        {
                            object[] objparams = new object[] { null, "exit_and_relogin" };
                            Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowMessage", objparams);
                        }

                    }
                    else if (arParam[0] == "switchlogin")
                    {
                        // Session data is refreshed from the message first, then login restarts,
                        // and LinkBrokenAct is assigned before Disconnect is called.
                        UpdateGameSessionData(arParam);
                        Singleton<Game>.Instance.StartLogin(false, false);
                        Bean<GameSession>.Instance.LinkBrokenAct = GameSession.LINK_BROKEN_ACT.ACT_SDK_CHANGE_ROLE;
                        Bean<GameSession>.Instance.Disconnect();
                    }
                    else if (arParam[0] == "login")
                    {
                        // A login result that arrives before any Login or ChangeRoleLogin call has
                        // created loginWait is dropped.
                        if (loginWait != null)
                        {
                            SetEvent(GAMESERVER_EVENT.SDK_ZHU_CE);
                            UpdateGameSessionData(arParam);
                            // The wait completes with true even when UpdateGameSessionData saw the
                            // failure code 0.
                            loginWait.SetFinish(true);
                        }
                    }
                    else if (arParam[0] == "closeLogin")
                    {
                        loginWait.SetFinish(true);
                    }
                    else if (arParam[0] == "sdkpay" && arParam.Length >= 2)
                    {
                        LogMan.Logout(LogMan.Tag.Log, "XWR" + msg);
                        if (arParam[1] == "paysuccess")
                        {
                            // Oversea payloads are read as price, order id and currency at indices
                            // 2, 3 and 4 and passed in that order to the Lua success callback.
                            if (LuaUtil.IsOverseaVersion())
                            {
                                string price = arParam[2];
                                string orderID = arParam[3];
                                string currency = arParam[4];
                                object[] objparams = new object[] { price, orderID, currency };
                                Bean<LuaScriptMgr>.Instance.CallLuaFunction_strRet("GameManager.MMCallBackSuccess", true, objparams);
                            }
                            else
                            {
                                //国内版本多数sdk都是sdk自己调用服务器的充值成功，不需要客户端调用
                            }
                        }
                        else if (arParam[1] == "createOldPlatformordersuccess" && arParam.Length >= 2)
                        {
                            //国内版本多数sdk都是sdk自己调用服务器的充值生成订单，不需要客户端调用
                        }
                        else if (arParam[1] == "payerror")
                        {
                            if (LuaUtil.IsOverseaVersion())
                            {
                                // On an oversea payment error, only the price at index 2 is
                                // forwarded.
                                string price = arParam[2];
                                object[] objparams = new object[] { price };
                                Bean<LuaScriptMgr>.Instance.CallLuaFunction_strRet("GameManager.MMCallBackError", true, objparams);
                            }
                            else
                            {
                                //不需要处理充值报错数据
                            }
                        }
                    }
                    else if (arParam[0] == "showMessage")
                    {
                        // The second field is passed to Lua as the message argument.
                        ShowMessage(arParam[1]);
                    }
                    else if (arParam[0] == "antiaddictionquery")
                    {
                        if (arParam[1] == "nodata" || arParam[1] == "wcn")
                        {
                            //未成年非3-8点游戏
                        }
                        else if (arParam[1] == "ycn")
                        {
                            //非3-8点游戏
                        }
                    }
                    else if (arParam[0] == "share")
                    {
                        if (arParam[1] == "success")
                        {
                        }
                        else if (arParam[1] == "failed")
                        {
                        }
                    }
                    else if (arParam[0] == "initgameserverconfig")
                    {
                        if (arParam[1] == "success")
                        {
                        }
                        else if (arParam[1] == "failed")
                        {

                        }
                    }
                    else if ("enterUserCenter" == arParam[0])
                    {
                        // Only logs the status; nothing else is done for this command.
                        LogMan.Logout(LogMan.Tag.Log, "enterUserCenter: {0}", arParam[1]);
                    }
                }
                
            }
        }

        private void OnBillingFailed()
        {
            // Shown through the Lua UI with a null first argument, like the other Lua messages in
            // this class.
            object[] objparams = new object[] { null, "PAY_FAILED" };
            Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowMessage", objparams);
        }
        private void OnBillingQueryFailed()
        {
            object[] objparams = new object[] { null, "PAY_QUERY_FAILED" };
            Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowMessage", objparams);
        }

        /// <summary>
        /// Returns a closure bound to one payment record, so its retry count persists across calls.
        /// Starting from trycount 0, three calls with norecord true raise it to 3 and the fourth
        /// shows PAY_QUERY_FAILED; a call with norecord false shows it at once.
        /// </summary>
        private System.Action<bool> OnBillingRejected(MMment MMinfo)
        {
            return new System.Action<bool>(delegate(bool norecord)
            {
                if (norecord && MMinfo.trycount < 3)
                {
                    MMinfo.trycount++;
                }
                else
                {
                    OnBillingQueryFailed();
                }
            }
            );
        }

        /// <summary>
        /// desArr must have room for srcArr.Length entries from startIndex onward; neither ref
        /// parameter is reassigned.
        /// </summary>
        private void CopyStrToArray(ref string[] srcArr, ref string[] desArr, int startIndex)
        {
            for (int i = 0; i < srcArr.Length; ++i)
            {
                desArr[startIndex++] = srcArr[i];
            }
        }

        /// <summary>
        /// Splits around the span from the first "{" to the last "}" and keeps that span as one
        /// element. For "login:1:{a:b}:x:y", the part before is "login:1" with the separator just
        /// before "{" dropped, and the part after is "x:y" with the separator just after "}"
        /// dropped. The result is ["login", "1", "{a:b}", "x", "y"].
        /// </summary>
        private string[] TryTransformStrToArray(string msg, char[] separator)
        {
            string[] arParam = null;
            int subStrStartIndex = msg.IndexOf("{");
            int subStrEndIndex = msg.LastIndexOf("}");
            // A message without both braces returns null.
            if (subStrEndIndex >= 0 && subStrStartIndex >= 0)
            {
                if (subStrEndIndex + 1 < msg.Length && subStrStartIndex < msg.Length)
                {
                    string fixedObj = msg.Substring(subStrStartIndex, subStrEndIndex + 1 - subStrStartIndex);
                    string msgBeforFixed = msg.Substring(0, subStrStartIndex - 1);
                    // When "}" is the last or second-to-last character, nothing follows to split,
                    // and null is returned.
                    if (subStrEndIndex + 2 < msg.Length)
                    {
                        string msgAfterFixed = msg.Substring(subStrEndIndex + 2);
                        string[] beforArParam = msgBeforFixed.Split(separator);
                        string[] afterArParam = msgAfterFixed.Split(separator);
                        // One slot for the kept object plus the pieces on either side.
                        arParam = new string[1 + beforArParam.Length + afterArParam.Length];
                        CopyStrToArray(ref beforArParam, ref arParam, 0);
                        arParam[beforArParam.Length] = fixedObj;
                        CopyStrToArray(ref afterArParam, ref arParam, beforArParam.Length + 1);
                    } 
                }
            }
            return arParam;
        }

        private void UpdateGameSessionData(string[] strArray)
        {
            // strArray[1] carries the login code: 1 fills and opens the session, 0 shows
            // "loginsdk_failed", and any other or non-numeric value is ignored.
            if (strArray.Length >= 2)
            {
                int iLoginCode = 0;
                if (int.TryParse(strArray[1], out iLoginCode))
                {
                    if (iLoginCode == 1)
                    {
                        string oldPlatformLoginKey = string.Empty, channelAppId = string.Empty, userName = string.Empty, ext = string.Empty;
                        string oldPlatform_uid = string.Empty, oldPlatform_sid = string.Empty, oldPlatform_user_sign = string.Empty;
						// Oversea payloads are read from indices 2 to 7 with an empty ext; other
						// builds are read from indices 2 to 5, with index 5 as ext.
						if (LuaUtil.IsOverseaVersion ())
						{
							oldPlatformLoginKey = strArray[2];
							channelAppId = strArray[3];
							userName = strArray[4];
							oldPlatform_uid = strArray[5];
							oldPlatform_sid = strArray[6];
							oldPlatform_user_sign = strArray[7];
                            ext = "";
						}
						else
						{
							oldPlatformLoginKey = strArray[2];
							channelAppId = strArray[3];
							userName = strArray[4];
                            ext = strArray[5];
						}



                        LogMan.Logout(LogMan.Tag.Log, "User->Login");

                        // The game-server login record is sent with the user name before the
                        // session is filled.
                        SDKMan.Instance.gameServerLogin(userName);
                        if (Bean<GameSession>.Instance != null)
						{
							GameSession session = Bean<GameSession>.Instance;
							// The SDK code is looked up from the channel name resolved by
							// InitSdkInfoOnBoot.
							session.SDKCode = SDKMan.Instance.GetSDKCode (SDKMan.Instance.ChannelName);
                            session.OldPlatformLoginKey = oldPlatformLoginKey;
							session.IsRegister = false;
							session.Appid = SDKMan.Instance.getAppIdByGameServer();
							session.AppVersion = Bean<AppMananger>.Instance.ResVersion.VersionName;

                            session.Platform = OS;
                            session.Channel = SDKMan.Instance.ChannelName;
                            session.ChannelAppId = channelAppId;
                            session.DeviceId = SDKMan.Instance.GetIMEI();
                            session.DeviceId1 = SDKMan.Instance.GetMacAddr();
                            session.DeviceId2 = SDKMan.Instance.GetAdid();
                            session.UserName = userName;
                            session.Ext = ext;

							// Open is called only after every session field above is assigned; the
							// log line below replaces the login key with "***".
							session.Open ();
                            object[] objParams = new object[] { session.SDKCode, "***", session.Appid, session.AppVersion, session.Platform, session.Channel, session.ChannelAppId, session.DeviceId, session.DeviceId1, session.DeviceId2, session.UserName, session.Ext };
                            LogMan.Logout(LogMan.Tag.Log, String.Format("logining data {0}--{1}--{2}--{3}--{4}--{5}--{6}--{7}--{8}--{9}--{10}--{11}", objParams));
                            object[] objparams = new object[] { null, "link_linking" };
                            Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowModalMessage", objparams);

                        // The floating view is removed only when the user-center setting is off
                        // and SDK login is available, while the float menu is closed in every
                        // case.
                        if(!Bean<Config>.Instance.GameSetting.isOpenSDKUserCenter && SDKMan.Instance.CheckCanLoginBySdk())
                            SDKMan.Instance.RemoveFlowView();

							SDKMan.Instance.closeFloatMenu();
						}
                    }
                    else if (iLoginCode == 0)
                    {
                        object[] objparams = new object[] { null, "loginsdk_failed" };
                        Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowMessage", objparams);
                    }
                }
            }
        }

        /// <summary>
        /// 当从设置界面回到游戏界面时，清空设置的标志位
        /// </summary>
        public void OnEnterForeground()
        {
            // Guards against a call made before Init has created the interface.
            if (sdkInterface != null)
                sdkInterface.SDKOnEnterForeground();
        }

        /************极光推送/android****************/
        public void InitPush()
        {
            // Push is configured on Android only: debug off, statistics on, badge model off and MI
            // badge off.
            if (sdkInterface.IsAndroid)
            {
                enableDebug(false);
                enableStat(true);
                setBadgeModel(false);
                openMIBadge(false);
            }
        }

        public void ReadChannelFile()
        {
            sdkInterface.ReadChannelFile();
        }

        public static string get_uft8(string unicodeString)
        {
            // Encodes to UTF-8 and decodes back, so well-formed text comes back unchanged and
            // unpaired surrogates come back as the replacement character.
            UTF8Encoding utf8 = new UTF8Encoding();
            byte[] bytes = utf8.GetBytes(unicodeString);
            return utf8.GetString(bytes);
        }

        public IEnumerator InitSdkInfoOnBoot()
        {
            if (CheckCanLoginBySdk())
            {
                ChannelName = sdkInterface.GetChannel();
                // Oversea builds replace the channel reported by the SDK with the "AppChannelName"
                // meta value.
                if (LuaUtil.IsOverseaVersion())
                    ChannelName = GetMetaValue("AppChannelName");
            }
            else
            {
                // Without SDK login, either because the debug flag forces it off or because the
                // device is not Android or iOS, the channel is "internal".
                ChannelName = "internal";
            }
            ChannelID = GetMetaValue("AppChannelName");
            if (string.IsNullOrEmpty(ChannelID))
                ChannelID = ChannelName;

            LogMan.Logout(LogMan.Tag.Log, "SDKMan:GetChannelInfo ChannelName:{0}, ChannelID:{1}, force_aurora_login:{2}, CheckCanLoginBySdk:{3}", ChannelName, ChannelID, AppConfig.debug.force_aurora_login, CheckCanLoginBySdk());
            // Crash reporting receives the channel id and resource version before the SDK is set
            // up.
            BuglySetAppChannel(ChannelID);
            BuglySetAppVersion(Bean<AppMananger>.Instance.ResVersion.VersionName);
            Bean<BuglyManager>.Instance.ConfigAutoReportLogLevel((LogSeverity)AppConfig.debug.bugly_level);
            ReadChannelFile();
            // SetupSDK runs as a nested coroutine, so boot waits until SDK init finishes or fails.
            if (CheckCanLoginBySdk())
                yield return SetupSDK();
        }

        private string GetOSInfo()
        {
            if (PlatformInfo.Platform == Platform.ANDROID)
                return OS_ANDROID;
            if (PlatformInfo.Platform == Platform.IOS)
                return OS_IOS;
            // Any platform value other than Android and iOS maps to "windows".
            return OS_WINDOWS;
        }

        public override void Init()
        {
            // The interface and the payment table are created here, so every other member depends
            // on Init having run.
            sdkInterface = new SDKExternInterface();
            MMments = new Dictionary<string, MMment>();
            SkipLoginIfPossible = false;
            // An empty stored preference marks the first launch. The preference is written right
            // away, so only this run counts as the first.
            bFirstOpenApp = PlayerGameSetting.Instance.GetPlayerPref(PlayerGameSetting.SETTING_KEY.FIRSTOPENAPP).Length > 0 ? false : true;
            if (bFirstOpenApp)
            {
                PlayerGameSetting.Instance.SetPlayerPref(PlayerGameSetting.SETTING_KEY.FIRSTOPENAPP, "TRUE");
            }
            OS = GetOSInfo();
            // InitPush uses sdkInterface, so it must stay after the assignment above.
            InitPush();
        }


        public void ChangeRoleLogin()
        {
            // A fresh wait lets OnCallback accept the next "login" message; nothing here waits on
            // it.
            loginWait = new WaitResult<bool>();
            sdkInterface.ChangeRoleLogin();
		}

        public void Quit()
        {
            sdkInterface.Quit();
        }

        /// <summary>
        /// 打开下载的网页
        /// </summary>
        public void OpenClientDownloadURL(string url)
        {
            sdkInterface.SDKOpenClientDownloadURL(url);
        }
        /// <summary>
        /// 初始化SDK失败，点击确认进入客户端选择界面
        /// </summary>
        private IEnumerator SDKInitFail()
        {
            if (Bean<UIManager>.Instance.CurUIDlgMan != null)
            {
                // Both buttons reboot the app; when no dialog manager exists, nothing is shown.
                Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(Bean<Locale>.Instance.GetBaseString("PAY_QUERY_FAILED"), Bean<AppMananger>.Instance.Reboot, Bean<AppMananger>.Instance.Reboot, 0, null);
            }

            yield break;
        }

        public IEnumerator SetupSDK()
        {
			// On other platforms the coroutine ends at once without waiting.
			if (sdkInterface.IsAndroid || sdkInterface.IsIOS) {
				initWait = new WaitResult<bool> ();

				LogMan.Logout (LogMan.Tag.Log, "SDK init");
				try {
					int ret = sdkInterface.Init();
					// A return of 0 ends the coroutine without waiting, and a positive value waits
					// for the "init" callback.
					if (ret == 0) {
						yield break;
					}
                    else if(ret < 0)
                    {
                        // A negative value completes initWait as failed, so the failure dialog
                        // below is shown.
                        initWait.SetFinish(false);
                    }
				} catch (Exception e) {
					// An exception is logged, and the coroutine ends without the failure dialog.
					LogMan.Logout (LogMan.Tag.Error, "SDK Error init : {0}", e.Message);
					yield break;
				}


				yield return initWait.Wait ();
				// A false result comes from a negative init code; SDKInitFail then shows the
				// reboot dialog.
				if (!initWait.Result)
                {
                    yield return SDKInitFail();
                }
			}

		}

        public IEnumerator Login()
        {
            // Replaced on every call, so the Wait below never sees a completion left over from an
            // earlier login.
            loginWait = new WaitResult<bool>();

			LogMan.Logout(LogMan.Tag.Log, "SDK login");
            try
            {
                bool started = sdkInterface.Login(SkipLoginIfPossible);
                // The skip flag is one-shot: it is cleared right after being passed, whether or
                // not login starts.
                SkipLoginIfPossible = false;
                // When the native login does not start, the coroutine ends without waiting.
                if (!started) yield break;
            }
            catch (Exception e)
            {
                LogMan.Logout(LogMan.Tag.Error, "SDK Error login : {0}", e.Message);
                yield break;
            }
			yield return loginWait.Wait();

            if (!loginWait.Result)
            {
                yield return SDKInitFail();
            }
		}

        private void ShowMessage(string msg)
        {
            object[] objparams = new object[] { null, msg };
            Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ShowMessage", objparams);
        }
        /// <summary>
        /// Read and cleared by Login; Init resets it to false.
        /// </summary>
        public bool SkipLoginIfPossible { get; set; }

        #region SDK

        public string GetSDKCode(string channel)
        {
            return sdkInterface.GetChannelCodeByChannelName(channel);
        }
        public void MonyMM(float price, string productId, string productName, string appName, string userId, string userName, string cpInfo, string userLevel, string serverID, string MMExt = "")
        {
            sdkInterface.MonyMM(price, productId, productName, appName, userId, userName, cpInfo, userLevel, serverID, MMExt);
        }

        public void MonyMMInfo(string json)
        {
            sdkInterface.MonyMMInfo(json);
        }

        public void UpdateRoleInfo(string json)
        {
            sdkInterface.UpdateRoleInfo(json);
        }

        public void freeLogin()
        {
            sdkInterface.freeLogin();
        }

        public void showCustom()
        {
            sdkInterface.showCustom();
        }

        public void showFloatMenu()
        {
            sdkInterface.showFloatMenu();
        }

        public void SubmitGameData(string actionType, string roleId, string roleName, string roleLevel, string zoneId, string zoneName, string roleCTime, string roleLevelMTime, string roleExt)
        {
            sdkInterface.SubmitGameData(actionType, roleId, roleName, roleLevel, zoneId, zoneName, roleCTime, roleLevelMTime, roleExt);
        }

        //异步调用sdk初始化游戏配置
        public void InitGameServerConfig()
        {
            sdkInterface.InitGameServerConfig();
        }

        /// <summary>
        /// 判断改渠道是否能使用sdk
        /// </summary>
        public bool CheckCanLoginBySdk()
        {
            //接入Aurora SDK 后，需要每个地方都要检查
			if (AppConfig.debug.force_aurora_login == false)
			{
                // SDK login needs force_aurora_login to be false and an Android or iOS device;
                // every other case returns false.
                bool has_sdk = (sdkInterface.IsAndroid || sdkInterface.IsIOS);
                if (has_sdk)
                {
                    return true;
                }
			}
            return false;
        }

        /// <summary>
        /// 用移动等sdk登录的桌面菜单
        /// </summary>
        public void CreateFlowView(string playerId, string serverID)
        {
            // Skipped when the interface reports that the view cannot be controlled;
            // RemoveFlowView below applies the same check.
            if (IsCanControlFlowView())
                sdkInterface.CreateFlowView( playerId, serverID);
        }

        public bool IsCanControlFlowView()
        {
            return sdkInterface.IsCanControlFlowView();
        }

        public void RemoveFlowView()
        {
            if (IsCanControlFlowView())
                sdkInterface.RemoveFlowView();
        }

        public void closeFloatMenu()
        {
            sdkInterface.closeFloatMenu();
        }

        public bool IsShowUserCenter()
        {
            return sdkInterface.IsShowUserCenter();
        }

        public void EnterUserCenter()
        {
            sdkInterface.EnterUserCenter();
        }
        /// <summary>
        /// 是否存在社区广场
        /// </summary>
        public bool canOpenBBS()
        {
            return sdkInterface.canOpenBBS();
        }

        /// <summary>
        ///社区广场
        /// </summary>
        public void showBBS()
        {
            sdkInterface.showBBS();
        }

        /// <summary>
        /// 是否有V玩的服务器
        /// </summary>
        public bool hasYSDKVPlayer()
        {
            return sdkInterface.hasYSDKVPlayer();
        }

        /// <summary>
        /// VPlayer
        /// </summary>
        public void showYSDKVPlayer()
        {
            sdkInterface.showYSDKVPlayer();
        }

        /// <summary>
        /// 是否存在自己的客服系统
        /// </summary>
        public bool hasGameServerCostomService()
        {
            return sdkInterface.hasGameServerCostomService();
        }

        /// <summary>
        /// 自己的客服系统
        /// </summary>
        public void gameServerCostomService()
        {
            sdkInterface.gameServerCostomService();
        }

        /// <summary>
        /// 启动未提供图标资源的sdk功能
        /// </summary>
        public void Other()
        {
            sdkInterface.Other();
        }

		/// <summary>
		/// 是否有防沉迷接口
		/// </summary>
		/// <returns>The anti addiction query.</returns>
		public bool HasAntiAddictionQuery()
		{
			return sdkInterface.HasAntiAddictionQuery();
		}

		/// <summary>
		/// 防沉迷接口调用
		/// </summary>
		public void AntiAddictionQuery()
		{
			sdkInterface.AntiAddictionQuery();
		}

		/// <summary>
		/// 是否有第三方分享接口
		/// </summary>
		/// <returns>The share.</returns>
		public bool HasShare()
		{
			return sdkInterface.HasShare();
		}

		/// <summary>
		/// 第三方分享接口调用
		/// </summary>
		public void Share()
		{
			sdkInterface.Share();
		}

		/// <summary>
		/// sdk登出
		/// </summary>
		public void LogOut()
		{
			sdkInterface.Logout();
		}

	    public string GetAppID()
	    {
		    return sdkInterface.GetAppID();
	    }

		/// <summary>
		/// 获取手机操作系统版本
		/// </summary>
		public string GetOSVersion()
		{
			return sdkInterface.GetOSVersion();
		}

		/// <summary>
		/// 获取手机语言Lo
		/// </summary>
		/// <returns>The sys language.</returns>
		public string GetSysLanguage()
		{
			return sdkInterface.GetSysLanguage();
		}

		/// <summary>
		/// 获取网络类型名称，进入游戏需要watifi提醒
		/// </summary>
		/// <returns>The network type.</returns>
		public string GetNetworkType()
		{
			return sdkInterface.GetNetworkType();
		}

		/// <summary>
		/// 获取设备DeviceID(IMEI)
		/// </summary>
		/// <returns>The IM.</returns>
		public string GetIMEI()
		{
			return sdkInterface.GetIMEI();
		}

		/// <summary>
		/// 获取设备Devixe MACaddr
		/// </summary>
		/// <returns>The mac address.</returns>

		public string GetMacAddr()
		{
			return sdkInterface.GetMacAddr();
		}

        /// <summary>
        /// 获取设备adid
        /// </summary>
        /// <returns></returns>
        public string GetAdid()
        {
            return sdkInterface.GetAdid();
        }
        /// <summary>
        /// 获取设备ip
        /// </summary>
        /// <returns></returns>
        public string GetIpStr()
        {
            return sdkInterface.GetIpStr();
        }

		/// <summary>
        /// sdk login 登录游戏服务器
		/// </summary>
		/// <param name="gameServerId">Game server identifier.</param>
        public void gameServerLogin(string gameServerId)
        {
            LogMan.Logout(LogMan.Tag.Log, "USer Login: {0}", gameServerId);

            sdkInterface.dataLogin(gameServerId);
        }

		/// <summary>
        /// 创建角色
		/// </summary>
		/// <param name="accountId">Account identifier.</param>
		/// <param name="serverId">Server identifier.</param>
		/// <param name="serverName">Server name.</param>
		/// <param name="roleName">Role name.</param>
        public void roleCreate(string accountId, string serverId, string serverName, string roleName)
        {
            sdkInterface.roleCreate(accountId, serverId, serverName, roleName);
        }

		/// <summary>
        /// 加载角色
		/// </summary>
		/// <param name="accountId">Account identifier.</param>
		/// <param name="serverId">Server identifier.</param>
		/// <param name="level">Level.</param>
		/// <param name="serverName">Server name.</param>
		/// <param name="roleName">Role name.</param>
        public void roleLogin(string accountId, string serverId, string level, string serverName, string roleName)
        {
            sdkInterface.roleLogin(accountId, serverId, level, serverName, roleName);
        }

        /// <summary>
        /// 退出角色
        /// </summary>
        public void roleLogout()
        {
            LogMan.Logout(LogMan.Tag.Log, "user--->roleLogout");
            sdkInterface.roleLogout();
        }

        /// <summary>
        ///sdk 暂时用不到用服务器角色Level作为联运角色等级上传   点击进入游戏时
        /// </summary>
        /// <param name="level">角色等级</param>
        public void setLevel(string level)
        {
            sdkInterface.setLevel(level);
        }

		/// <summary>
		/// Regists the device token.
		/// </summary>
		/// <param name="deviceToken">Device token.</param>
		public void registDeviceToken(string deviceToken)
		{
			sdkInterface.registDeviceToken(deviceToken);
		}


	    private bool CheckCanUseGameServerEvent()
	    {
		    //因为adjust之前断掉过,所以闪退log上来的版本无法区分,关掉以下版本的adjust打点
		    var ver = Application.version;
		    // These exact Application.version strings disable the identifier-and-flag SetEvent;
		    // other versions and the other event methods are unaffected.
		    if (ver == "3.6.3" || ver == "3.8.6" || ver == "3.9.1" || ver == "3.9.7")
		    {
			    LogMan.Logout(LogMan.Tag.Log, "CheckCanUseGameServerEvent: {0}", ver);
			    return false;
		    }
			return true;
	    }

		//打点统计数据
		public void SetEvent(string identifier, int iCheckOneTime = 0)
		{
		    if (!CheckCanUseGameServerEvent())
		        return;

			// Events are sent only during the first launch; see bFirstOpenApp.
			if (!bFirstOpenApp)
				return;
            if (iCheckOneTime == 1)
            {
                // One-shot events are skipped when PlayerGameSetting reports the identifier as
                // already finished.
                if (PlayerGameSetting.Instance.CheckHaveFinishthisEvent(identifier))
                    return;
            }
			sdkInterface.setEvent(identifier);
            LogMan.Logout(LogMan.Tag.Log, "<color=yellow>SetEvent: {0}  {1}</color>", identifier, iCheckOneTime);
		}
		public void SetEvent(GAMESERVER_EVENT et)
		{
			string ids = "";
            int iCheckOneTime = 0;
			// Maps each tracked milestone to its SDK identifier and marks six of them as
			// once-only: jieya1, jiazaiquanju, jinrudenglu, jinruyouxi, guochangdonghua and
			// shougerenwu. Enum values with no case leave ids empty, and nothing is sent.
			switch (et)
			{
			    case GAMESERVER_EVENT.DA_KAI_APP:
				    ids = "dakaiapp";
				    break;
			    case GAMESERVER_EVENT.QUAN_XIAN_QING_QIU:
				    ids = "quanxianqingqiu";
				    break;
			    case GAMESERVER_EVENT.JIE_YA_1:
				    ids = "jieya1";
				    iCheckOneTime = 1;
				    break;
			    case GAMESERVER_EVENT.JIA_ZAI_QUAN_JU:
				    ids = "jiazaiquanju";
				    iCheckOneTime = 1;
				    break;
			    case GAMESERVER_EVENT.PAN_DUAN_GENG_XIN:
				    ids = "panduangengxin";
				    break;
			    case GAMESERVER_EVENT.CHENG_GONG_XIA_ZAI:
				    ids = "chenggongxiazai";
				    break;
			    case GAMESERVER_EVENT.JIE_YA_2:
				    ids = "jieya2";
				    break;
			    case GAMESERVER_EVENT.JIA_ZAI_DI_TU:
				    ids = "jiazaiditu";
				    break;
			    case GAMESERVER_EVENT.JIN_RU_DENG_LU:
				    ids = "jinrudenglu";
				    iCheckOneTime = 1;
				    break;
			    case GAMESERVER_EVENT.TAN_CHU_GONG_GAO:
				    ids = "tanchugonggao";
				    break;
			    case GAMESERVER_EVENT.LIE_BIAO_XUAN_ZE:
				    ids = "liebiaoxuanze";
				    break;
			    case GAMESERVER_EVENT.DIAN_JI_KAI_SHI:
				    ids = "dianjikaishi";
				    break;
			    case GAMESERVER_EVENT.TAN_CHU_SDK:
				    ids = "tanchusdk";
				    break;
			    case GAMESERVER_EVENT.SDK_ZHU_CE:
				    ids = "sdkzhuce";
				    break;
			    case GAMESERVER_EVENT.JUE_SE_CHUANG_JIAN:
				    ids = "juesechuangjian";
				    break;
			    case GAMESERVER_EVENT.JIN_RU_YOU_XI:
				    ids = "jinruyouxi";
				    iCheckOneTime = 1;
				    break;
			    case GAMESERVER_EVENT.GUO_CHANG_DONG_HUA:
				    ids = "guochangdonghua";
				    iCheckOneTime = 1;
				    break;
			    case GAMESERVER_EVENT.SHOU_GE_REN_WU:
				    ids = "shougerenwu";
				    iCheckOneTime = 1;
				    break;
			}
			if (!string.IsNullOrEmpty(ids))
			    SetEvent(ids, iCheckOneTime);
		}

		//打点统计数据
		public void SetEvent(string identifier, string content)
		{
			// This overload applies only the first-launch check, with no version check and no
			// once-only check.
			if (!bFirstOpenApp)
				return;
			
			sdkInterface.setEvent(identifier, content);
		}
		public void setEventWithHashMap(string identifier, string content)
		{
			if (!bFirstOpenApp)
				return;
			
			sdkInterface.setEventWithHashMap(identifier, content);
		}

		/// <summary>
		/// Begins the event.
		/// </summary>
		/// <param name="identifier">Identifier.</param>
        public void beginEvent(string identifier)
        {
			if (!bFirstOpenApp)
				return;
			
            sdkInterface.beginEvent(identifier);
        }

		/// <summary>
		/// Ends the event.
		/// </summary>
		/// <param name="identifier">Identifier.</param>
		/// <param name="content">Content.</param>
        public void endEvent(string identifier, string content)
        {
			if (!bFirstOpenApp)
				return;
			
            sdkInterface.endEvent(identifier, content);
        }	


		/// <summary>
		/// 获取版本名称
		/// </summary>
		/// <returns>The version name.</returns>
	    public string getVersionName()
	    {
		    return sdkInterface.getVersionName();
	    }

		

        /// <summary>
		/// 获取sdk里的渠道名称
		/// </summary>
		/// <returns>The chanel by game server.</returns>
        public string getChannelByGameServer()
        {
            return sdkInterface.getChannelByGameServer();
        }

		/// <summary>
		/// Gets the app identifier by game server.
		/// </summary>
		/// <returns>The app identifier by game server.</returns>
	    public string getAppIdByGameServer()
	    {
		    return sdkInterface.getAppIdByGameServer();
	    }

        #endregion



        public void BuglySetAppChannel(string channelStr)
        {
            sdkInterface.BuglySetAppChannel(channelStr);
        }
        public void BuglySetAppVersion(string verStr)
        {
                sdkInterface.BuglySetAppVersion(verStr);
        }
        public void BuglySetUserId(string userId)
        {
            sdkInterface.BuglySetUserId(userId);
        }
        public void openMIBadge(bool bTrue)
        {
            // The bool wrappers pass true as 1 and false as 0 to the interface.
            sdkInterface.openMIBadge(bTrue ? 1 : 0);
        }
        public void setBadgeModel(bool bTrue)
        {
            sdkInterface.setBadgeModel(bTrue ? 1 : 0);
        }
        public void addTags(string tags)
        {
            sdkInterface.addTags(tags);
        }
        public void deleteTags(string tags)
        {
            sdkInterface.deleteTags(tags);
        }
        public void listTags()
        {
            sdkInterface.listTags();
        }
        public void suspendPush()
        {
            sdkInterface.suspendPush();
        }
        public void resumePush()
        {
            sdkInterface.resumePush();
        }
        public void isSuspended()
        {
            sdkInterface.isSuspended();
        }
        public void enableStat(bool bTrue)
        {
            sdkInterface.enableStat(bTrue ? 1 : 0);
        }
        public void enableDebug(bool bTrue)
        {
            sdkInterface.enableDebug(bTrue ? 1 : 0);
        }
        public void bindAlias(string alias)
        {
            sdkInterface.bindAlias(alias);
        }
        public void unbindAlias(string alias)
        {
            sdkInterface.unbindAlias(alias);
        }

        public void OnSettingsChangeForPush()
        {
            // With the Information setting on, the is_tag value of dynamic tag record 1 is added;
            // otherwise the same value is deleted. A missing record is only logged.
            if (Bean<Config>.Instance.GameSetting.Information)
            {

                DynamicTag tag = DataContainer.Instance.getDynamicTagById(1);
                if (tag != null)
                    Bean<SDKMan>.Instance.addTags(tag.is_tag.ToString());
                else
                    LogMan.Logout(LogMan.Tag.Log, "DynamicTag Record 1 Is Null");
            }
            else
            {
                DynamicTag tag = DataContainer.Instance.getDynamicTagById(1);
                if (tag != null)
                    Bean<SDKMan>.Instance.deleteTags(tag.is_tag.ToString());
                else
                    LogMan.Logout(LogMan.Tag.Log, "DynamicTag Record 1 Is Null");
            }
        }

        public void OnInGame()
        {
        }

        public void OnQuit()
        {
            // Quitting deletes the is_on value of record 1, not the is_tag value that
            // OnSettingsChangeForPush adds.
            DynamicTag tag = DataContainer.Instance.getDynamicTagById(1);
            if (tag != null)
                Bean<SDKMan>.Instance.deleteTags(tag.is_on.ToString());
            else
                LogMan.Logout(LogMan.Tag.Log, "DynamicTag Record 1 Is Null");
            
        }

        //在上新版前先让他们在服务器分组
        public void InitNewPusTags(string serverID,string countryId)
        {
            string nweTag = "";
            // int.Parse throws FormatException for a non-numeric country id, so no tags are sent
            // in that case.
            int country = int.Parse(countryId);
            CountryTag tag = DataContainer.Instance.getCountryTagById(country);
            if(tag == null)
                LogMan.Logout(LogMan.Tag.Warning, "country tag does not find.country id is {0}", country);
            else
            {
                DynamicTag tag2 = DataContainer.Instance.getDynamicTagById(1);

                if (Bean<Config>.Instance.GameSetting.Information)
                {
                    // With Information on, the list is server, country tag, is_tag and is_on:
                    // server "12", country tag "A", is_tag 3 and is_on 4 give "12,A,3,4". With it
                    // off, is_tag is left out, giving "12,A,4".
                    nweTag = string.Format("{0},{1},{2},{3}", serverID, tag.country_tag, tag2.is_tag.ToString(), tag2.is_on.ToString());
                }
                else
                {
                    nweTag = string.Format("{0},{1},{2}", serverID, tag.country_tag, tag2.is_on.ToString());
                }
                LogMan.Logout(LogMan.Tag.Log, "push InitNewPusTags Tag Is {0}", nweTag);
                sdkInterface.InitNewPusTags(nweTag);
            }
        }


	    public string GetMetaValue(string metaKey)
	    {
		    // Used for the "AppChannelName" lookups in InitSdkInfoOnBoot.
		    return sdkInterface.GetMetaValue(metaKey);
	    }
    }
}
