/*
 * Bridges game code to a native Android layer. Most methods put their arguments, in order, into an
 * object array and pass it with a method name to AndroidCaller, but only when IsAndroid holds,
 * which excludes the editor. On iOS, in the editor and on other platforms most calls do nothing,
 * and most queries return false, an empty string or a fixed value. Some members act on every
 * platform: the channel table read from a local CSV into a static dictionary, URL opening, the
 * system language, the app id, the host IP and, off device, a network adapter address. Yes/no
 * queries compare the native string reply with "TRUE".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// SDKExtern的实现接口
    /// </summary> 
    public class SDKExternInterface
    {

        /// <summary>
        /// Static, so every instance reads and writes one table. ReadChannelFile fills it from the
        /// first two CSV columns. GetChannelCodeByChannelName searches it by value, which makes
        /// keys the codes and values the names.
        /// </summary>
        public static Dictionary<string, string> mChannelDic = new Dictionary<string, string>();
        public const string CHANNEL_FILE_NAME = "channel.csv";

        /// <summary>
        /// 读取本地渠道文件 
        /// </summary> 
        public void ReadChannelFile()
        {
            // Cleared before reading, so a second call replaces the table instead of merging into
            // it. Because the table is static, this empties it for every instance, and an
            // exception partway through leaves it empty or only partly filled.
            mChannelDic.Clear();
            try
            {
                // A missing or unreadable file throws here and goes straight to the catch, which
                // leaves the table empty.
                StreamReader sr = new StreamReader(Util.GetLocalFilePath(CHANNEL_FILE_NAME));
                var result = sr.ReadToEnd();
                // Split on '\n' only, so a CRLF file leaves '\r' at the end of each line. As long
                // as the line has a second comma, the '\r' falls after it and is dropped along
                // with the rest of the line.
                string[] tmpData = result.Split('\n');
                int tmpCount = tmpData.Length;
                string tmpStr = null;
                int index = 0;
                string key = null;
                string value = null;
                for (int i = 0; i < tmpCount; ++i)
                {
                    tmpStr = tmpData[i];
                    // Empty strings, such as the one after a trailing newline, are skipped. A line
                    // of only spaces is not skipped, and with no comma it fails in the parsing
                    // below.
                    if (tmpStr != null && tmpStr.Length > 0)
                    {
                        // Each line needs at least two commas: "101,Alpha,x" gives key "101" and
                        // value "Alpha". With fewer commas IndexOf returns -1, Substring throws,
                        // and the catch ends the whole read, so no later line is loaded.
                        index = tmpStr.IndexOf(',');
                        key = tmpStr.Substring(0, index);
                        value = tmpStr.Substring(index + 1);
                        value = value.Substring(0, value.IndexOf(','));
                        // For a repeated key the first line's value is kept; later lines with that
                        // key are logged as errors and dropped.
                        if (!mChannelDic.ContainsKey(key))
                        {
                            mChannelDic.Add(key, value);
                        }
                        else
                        {
                            LogMan.Logout(LogMan.Tag.Error, string.Format("{0} hava exists!", key));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged and the method returns normally, so a caller cannot
                // tell a failed read from an empty file.
                LogMan.Logout(LogMan.Tag.Exception, ex.ToString());
            }

        }

        /// <summary>
        /// 通过渠道名获取渠道编号
        /// </summary>
        /// <param name="channelName"> .</param>
        /// <returns></returns>
        public string GetChannelCodeByChannelName(string channelName)
        {
            // Returned when nothing matches, which includes an empty table because ReadChannelFile
            // has not run or did not finish.
            string channelCode = "unknow";
            var enumerator = mChannelDic.GetEnumerator();
            // Linear search by value. If two codes share a name, the first in Dictionary
            // enumeration order wins, and the Dictionary type does not promise that this is file
            // order.
            while (enumerator.MoveNext())
            {
                // string.Equals is ordinal and case-sensitive, so "alpha" does not match "Alpha";
                // a null channelName matches nothing and yields "unknow".
                if (enumerator.Current.Value.Equals(channelName))
                {
                    channelCode = enumerator.Current.Key;
                    break;
                }
            }
            enumerator.Dispose();
            LogMan.Logout(LogMan.Tag.Log, string.Format("{0} code:{1}", channelName, channelCode));
            return channelCode;
        }

        /// <summary>
        /// Taken once in the constructor from Bean&lt;SDKMan&gt;.Instance and used only by MonyMM,
        /// to record an order before any native payment call.
        /// </summary>
        private SDKMan man;
        public SDKExternInterface()
        {
            man = Bean<SDKMan>.Instance;
        }
        /// <summary>
        /// Joins UserID and TimeMan.CurrentTime with '_'; for example, user 42 at time 9000 gives
        /// "42_9000".
        /// </summary>
        private string GenerateOrderSerial()
        {
            return Bean<GameSession>.Instance.UserID + "_" + TimeMan.CurrentTime;
        }

        /// <summary>
        /// Native yes/no queries answer with strings. Only an exact, case-sensitive "TRUE" counts
        /// as yes, so "true", an empty string or null all read as false.
        /// </summary>
        private const string TRUE_STRING = "TRUE";

        /// <summary>
        /// Returns 1 only on an Android device, after registering the callback receiver. iOS, the
        /// editor and other platforms return 0 with no native setup at all.
        /// </summary>
        public int Init()
        {
            if (IsAndroid)
            {
                // Passes the native side the PatcherMain object and its ExternCallback method as
                // the callback receiver, with "FALSE" as the third value, in that order.
                InitCallBackFuncInfo("PatcherMain",
                                       "ExternCallback",
                                             "FALSE");
                return 1;
            }
            else if (IsIOS)
            {
                return 0;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns false on every path, so the value never reports a login. On Android it logs,
        /// then fires the native Login call with no arguments.
        /// </summary>
        public bool Login(bool skipIfPossible)
        {
            if (IsAndroid)
            {
                LogMan.Logout(LogMan.Tag.Log, "SDKExternInterface:login");
                AndroidCaller.Call("Login");
            }
            else if (IsIOS)
            {
            }
            else
            {
                return false;
            }

            return false;
        }

        ///SDK登出
        public void Logout()
        {
            // The native method is named "LogOut", which differs in case from this method's name.
            if (IsAndroid)
            {
                AndroidCaller.Call("LogOut");
            }
            else if (IsIOS)
            {
                
            }
            else
            {
                
            }
        }

        public void Quit()
        {
            // Sends ExitGame to the native side; on iOS, in the editor and on other platforms
            // nothing happens.
            if (IsAndroid)
            {
                AndroidCaller.Call("ExitGame");
            }
            else if (IsIOS)
            {
                
            }
            else
            {
                
            }
        }


        /// <summary>
        /// Not gated by platform: the URL is logged, then handed to Unity's Application.OpenURL
        /// everywhere, including the editor.
        /// </summary>
        public void SDKOpenClientDownloadURL(string url)
        {
            LogMan.Logout(LogMan.Tag.Log, "SDK OpenURL:" + url);

            Application.OpenURL(url);
        }

       

        /// <summary>
        /// 程序进入前台
        /// </summary>
        public void SDKOnEnterForeground()
        {
            try
            {
                if (IsIOS)
                {
                }
                else 
                {
                    //do nothing
                }
            }
            catch (Exception ex)
            {
                LogMan.Logout(LogMan.Tag.Error, "SDK Error OnEnterForeground: {0}", ex.Message);
            }
        }

        /// <summary>
        /// 是否为android平台
        /// </summary>
        public bool IsAndroid
        {
            // False in the editor even with an Android build target, so editor play mode takes the
            // non-native branch in every platform-checked method of this class.
            get
            {
                return (PlatformInfo.Platform == Platform.ANDROID &&
                        !PlatformInfo.IsEditor);
            }
        }

        /// <summary>
        /// 是否为IOS平台
        /// </summary>
        public bool IsIOS
        {
            // Uses the same editor exclusion as IsAndroid. No iOS branch in this class makes a
            // native call, so on iOS queries return their defaults and actions do nothing.
            get
            {
                return (PlatformInfo.Platform == Platform.IOS &&
                        !PlatformInfo.IsEditor);
            }
        }

        /// <summary>
        /// 切换用户
        /// </summary>
        public void ChangeRoleLogin()
        {
            // Failures in the native account switch are caught and logged by message only, so the
            // caller cannot tell whether the switch happened.
            try
            {
                if (IsAndroid)
                {
                    AndroidCaller.Call("SwitchAccount");
                }
                else if (IsIOS)
                {
                    
                }
                else
                {
                    
                }
            }
            catch (Exception ex)
            {
                LogMan.Logout(LogMan.Tag.Error, "SDK Error SwitchUser: {0}", ex.Message);
            }
        }

        /// <summary>
        /// price is divided by 100 for the native call but stored as a whole number for the order
        /// record: 650 is stored as 650 and sent natively as "6.5", while 650.7 would also be
        /// stored as 650, because the cast truncates.
        /// </summary>
        public void MonyMM(float price, String productId, String productName, String appName,
                                    String userId, String userName, String cpInfo, String userLevel, String serverID, string MMExt)
        {
            var orderSerial = GenerateOrderSerial();
            int transmitPrice = (int)price;
            // Recorded before the platform check, so an order exists on every platform, even where
            // no native payment starts.
            man.CreateMonyment(orderSerial, transmitPrice, MMExt);

            if (IsAndroid)
            {
                price = price / 100.0f;
                object[] tmpData = new object[]{
                                price, productId, productName, appName, userId, userName, cpInfo, userLevel, serverID, MMExt
                };

                // tmpData only feeds this log line; the native call gets the formatted price
                // string, not the float.
                LogMan.Logout(LogMan.Tag.Log, "SDK MMExt:{0}:{1}:{2}:{3}:{4}:{5}:{6}:{7}:{8}:{9}", tmpData);
                // InvariantCulture keeps '.' as the decimal separator, so 6.5 becomes "6.5" and
                // not "6,5" on devices with a comma-decimal locale.
                string priceStr = price.ToString(System.Globalization.CultureInfo.InvariantCulture);
                AndroidMM(priceStr, productId, productName, appName, userId, userName, cpInfo, userLevel, serverID, MMExt);
            }
            else if (IsIOS)
            {
            }
            else
            {
                
            }
        }

        /// <summary>
        /// Passes the JSON text unchanged, as the only argument, to the native PayByOrderInfo.
        /// Unlike MonyMM, it records no order through SDKMan.
        /// </summary>
        public void MonyMMInfo(String json)
        {
            if (IsAndroid)
            {
                LogMan.Logout(LogMan.Tag.Log, string.Format("PayByOrderInfo: {0}", json));
                object[] tmpData = new object[]{json};
                AndroidCaller.Call("PayByOrderInfo", tmpData);
            }
            else if (IsIOS)
            {
               
            }
            else
            {
            }
        }

        /// <summary>
        /// Forwards the JSON as a single argument to the native UpdateRoleInfo, in the same way as
        /// MonyMMInfo, and logs only on Android.
        /// </summary>
        public void UpdateRoleInfo(String json)
        {
            if (IsAndroid)
            {
                LogMan.Logout(LogMan.Tag.Log, string.Format("UpdateRoleInfo: {0}", json));
                object[] tmpData = new object[]{json};
                AndroidCaller.Call("UpdateRoleInfo", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {
            }
        }

        /// <summary>
        /// An Android-only native call with no arguments. showCustom, showFloatMenu and
        /// closeFloatMenu below have the same shape, each sending its own method name.
        /// </summary>
        public void freeLogin()
        {
            if (IsAndroid)
            {
                AndroidCaller.Call("freeLogin");
            }
            else if (IsIOS)
            {
                
            }
            else
            {
                
            }


        }

        public void showCustom()
        {
            if (IsAndroid)
            {
                AndroidCaller.Call("showCustom");
            }
            else if (IsIOS)
            {
            }
            else
            {

            }
        }

        public void showFloatMenu()
        {
            if (IsAndroid)
            {
                AndroidCaller.Call("showFloatMenu");
            }
            else if (IsIOS)
            {
            }
            else
            {

            }


        }

        public void closeFloatMenu()
        {
            if (IsAndroid)
            {
                AndroidCaller.Call("closeFloatMenu");
            }
            else if (IsIOS)
            {
            }
            else
            {

            }


        }

        #region SubmitGameData
        /// <summary>
        /// Forwards its nine strings in the same order to AndroidSubmitExtendData, which packs them
        /// by position, so reordering the parameters in either method changes what the native side
        /// receives.
        /// </summary>
        public void SubmitGameData(
            string actionType,
            string roleId,
            string roleName,
            string roleLevel,
            string zoneId,
            string zoneName,
            string roleCTime,
            string roleLevelMTime,
            string roleExt)
        {
            if (IsAndroid)
            {
                AndroidSubmitExtendData(actionType,
                     roleId,
                     roleName,
                     roleLevel,
                     zoneId,
                     zoneName,
                     roleCTime,
                     roleLevelMTime,
                     roleExt);

            }
            else if (IsIOS)
            {
            }
            else
            {

            }
        }
        #endregion

        /// <summary>
        /// Unlike most members, it does not check IsAndroid itself; Init calls it only inside its
        /// Android branch.
        /// </summary>
        public void InitCallBackFuncInfo(string objName, string funcName, string openStr)
        {
            object[] tmpData = new object[]{
            objName, funcName, openStr//OPEN
            };
            AndroidCaller.Call("InitCallBackFuncInfo", tmpData);
        }

        /// <summary>
        /// Sends the native Share call with no argument array; on iOS, in the editor and on other
        /// platforms nothing happens.
        /// </summary>
        public void Share()
        {
            if (IsAndroid)
            {
                AndroidCaller.Call("Share");
            }
            else if (IsIOS)
            {

            }
            else
            {

            }


        }

        /// <summary>
        /// Asks a native method whose name differs from this one's. Only an exact "TRUE" reply
        /// gives true, and non-Android platforms return false without calling anything.
        /// </summary>
        public bool HasShare()
        {
            object[] tmpData = new object[]{

            };
            if (IsAndroid)
            {
                return TRUE_STRING == AndroidCaller.Call<string>("HasHjShare", tmpData);
            }
            else if (IsIOS)
            {
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends an explicit empty argument array, while other no-argument calls such as Share pass
        /// none.
        /// </summary>
        public void EnterUserCenter()
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]{

                };
                AndroidCaller.Call("EnterUserCenter", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        /// <summary>
        /// An Android-only query. showBBS calls it first, so showing makes two native calls when
        /// the answer is yes.
        /// </summary>
        public bool canOpenBBS()
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]{ };
                return TRUE_STRING == AndroidCaller.Call<string>("canOpenBBS", tmpData);
            }
            else if (IsIOS)
            {
                return false;
            }
            else
            {
                return false;
            }
        }

        public void showBBS()
        {
            if (IsAndroid)
            {
                // Does nothing when the native answer is anything other than "TRUE", and leaves no
                // log or return value to show that.
                if (canOpenBBS())
                {
                    AndroidCaller.Call("showBBS");
                }
            }
            else if (IsIOS)
            {
            }
            else
            {

            }
        }

        /// <summary>
        /// Has the same query shape as canOpenBBS, and the show method below checks it before
        /// opening anything.
        /// </summary>
        public bool hasYSDKVPlayer()
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[] { };
                return TRUE_STRING == AndroidCaller.Call<string>("hasYSDKVPlayer", tmpData);
            }
            else if (IsIOS)
            {
                return false;
            }
            else
            {
                return false;
            }
        }

        public void showYSDKVPlayer()
        {
            if (IsAndroid)
            {
                // Gated on the query above, like showBBS, so a reply other than "TRUE" leaves
                // nothing shown.
                if (hasYSDKVPlayer())
                {
                    AndroidCaller.Call("showYSDKVPlayer");
                }
            }
            else if (IsIOS)
            {
            }
            else
            {

            }
        }

        /// <summary>
        /// The native names used here and in gameServerCostomService differ from the C# method
        /// names, so a search for these methods' own names will not find the native counterparts.
        /// </summary>
        public bool hasGameServerCostomService()
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[] { };
                return TRUE_STRING == AndroidCaller.Call<string>("hasGaeaCostomService", tmpData);
            }
            else if (IsIOS)
            {
                return false;
            }
            else
            {
                return false;
            }

        }

        public void gameServerCostomService()
        {
            if (IsAndroid)
            {
                // Opens nothing unless the query above returns exactly "TRUE".
                if (hasGameServerCostomService())
                {
                    AndroidCaller.Call("gaeaCostomService");
                }
            }
            else if (IsIOS)
            {
            }
            else
            {

            }
        }

        /// <summary>
        /// Packs the nine values in parameter order. It does not check the platform itself, so
        /// SubmitGameData calls it only on Android.
        /// </summary>
        public void AndroidSubmitExtendData(string actionType,
            string roleId,
            string roleName,
            string roleLevel,
            string zoneId,
            string zoneName,
            string roleCTime,
            string roleLevelMTime,
            string roleExt)
        {
            object[] tmpData = new object[]{
                actionType, roleId, roleName, roleLevel, zoneId, zoneName, roleCTime, roleLevelMTime, roleExt
            };
            AndroidCaller.Call("SubmitExtendData", tmpData);
        }

        public bool HasAntiAddictionQuery()
        {
            if (IsAndroid)
            {
                // Called with no argument array, unlike HasShare, which passes an empty one.
                return TRUE_STRING == AndroidCaller.Call<string>("HasAntiAddictionQuery");
            }
            else if (IsIOS)
            {

                return false;
            }
            else
            {

                return false;
            }
        }

        public void AntiAddictionQuery()
        {
            if (IsAndroid)
            {
                // Fires the native query and returns nothing, so no answer comes back through this
                // method.
                AndroidCaller.Call("AntiAddictionQuery");
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }
        public void Other()
        {
            if (IsAndroid)
            {
                // Forwards a native method whose name is literally "Other", with no arguments.
                AndroidCaller.Call("Other");
            }
            else if (IsIOS)
            {
            }
            else
            {

            }
        }

        public bool IsShowUserCenter()
        {
            if (IsAndroid)
            {
                // False off Android and in the editor, whatever the native configuration says.
                return TRUE_STRING == AndroidCaller.Call<string>("IsShowUserCenter");
            }
            else if (IsIOS)
            {

                return false;
            }
            else
            {

                return false;
            }
        }

        /// <summary>
        /// 初始化GameServerConfig信息
        /// </summary>
        public void InitGameServerConfig()
        {
            if (IsAndroid)
            {
                // The native method name differs from this method's name; no arguments are sent.
                AndroidCaller.Call("InitGAEAConfig");
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        /// <summary>
        /// Off Android, including the editor, returns the fixed string "test"; on Android it
        /// returns whatever the native GetChannel gives back.
        /// </summary>
        public string GetChannel()
        {
            if (IsAndroid)
            {
                return AndroidCaller.Call<string>("GetChannel");
            }
            else if (IsIOS)
            {
                return "test";
            }
            else
            {
                return "test";
            }
        }

        /// <summary>
        /// Checks IsAndroid again although MonyMM already did. The ten strings go by position to
        /// the native Pay method, so their order must match.
        /// </summary>
        public void AndroidMM(string moneyAmount, string productId, string productName, string appName, string userId, string userName, string cpInfo, string userLevel, string serverID, string payExt)
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]{
                            moneyAmount, productId, productName, appName, userId, userName, cpInfo, userLevel, serverID, payExt
                };
                AndroidCaller.Call("Pay", tmpData);
            }
        }

        public void CreateFlowView(String playerId, String serverID)
        {
            if (IsAndroid)
            {
                AndroidCaller.Call("CreateFlowView");
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        /// <summary>
        /// Falls through to false on every non-Android path and on any native reply other than
        /// "TRUE".
        /// </summary>
        public bool IsCanControlFlowView()
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]{

                };
                return TRUE_STRING == AndroidCaller.Call<string>("IsCanControlFlowView", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }

            return false;
        }

        public void RemoveFlowView()
        {
            if (IsAndroid)
            {
                AndroidCaller.Call("RemoveFlowView");
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }


        /// <summary>
        /// Read from Bean&lt;Locale&gt;.Instance.downloadConfig on every platform with no native
        /// call, unlike getAppIdByGameServer, which asks the native side.
        /// </summary>
        public string GetAppID()
        {
            return Bean<Locale>.Instance.downloadConfig.appid;
           
        }

        public string GetOSVersion()
        {
            // Stays empty on iOS, in the editor and on other platforms; on Android it holds the
            // native reply.
            string s = "";
            if (IsAndroid)
            {
                s = AndroidCaller.Call<string>("GetOSVersion");
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
            return s;
        }

        public string GetSysLanguage()
        {
            // The name of Unity's SystemLanguage value, for example "English" or
            // "ChineseSimplified", on every platform.
            return Application.systemLanguage.ToString();
        }

        public string GetNetworkType()
        {
            // Empty unless an Android device answers the native GetNetworkType call.
            string s = "";
            if (IsAndroid)
            {
                s = AndroidCaller.Call<string>("GetNetworkType");
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
            return s;
        }


        public string GetIMEI()
        {
            // Returned empty on every platform.
            string s = "";

            if (IsAndroid)
            {
                return s; //android该方法并未调用
            }
            else if (IsIOS)
            {
                
            }

            return s;
        }

        /// <summary>
        /// Only runs that are neither Android nor iOS devices read an adapter address, which
        /// includes the editor on any host; Android and iOS devices get an empty string.
        /// </summary>
        public string GetMacAddr()
        {
            string s = "";
            if (IsAndroid)
            {
                return s;
            }
            else if (IsIOS)
            {

            }
            else
            {
                s = GetFirstMacAddress();
            }

            return s;
        }

        /// <summary>
        /// Takes the first interface, in GetAllNetworkInterfaces order, whose status is Up, formats
        /// its address as colon-separated pairs and stops; that interface may be loopback or
        /// virtual.
        /// </summary>
        public string GetFirstMacAddress()
        {
            StringBuilder sMac = new StringBuilder();

            try
            {
                foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (nic.OperationalStatus == OperationalStatus.Up)
                    {
                        // PhysicalAddress.ToString gives uppercase hex with no separators, for
                        // example "001A2B3C4D5E", which the loop turns into "00:1A:2B:3C:4D:5E".
                        string sTemp = nic.GetPhysicalAddress().ToString();
                        // count is the number of two-character pairs, and no colon follows the
                        // last pair. An empty address, which loopback can have, leaves the builder
                        // empty.
                        for (int i = 0, count = sTemp.Length / 2; i < count; i++)
                        {
                            sMac.Append(sTemp.Substring(i * 2, 2));
                            if (i != count - 1)
                                sMac.Append(":");
                        }
                        // Stops at the first Up interface even if its address was empty, so the
                        // result can be an empty string.
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception discards the text built so far and returns "unknown" instead.
                sMac.Remove(0, sMac.Length);
                sMac.Append("unknown");
                LogMan.Logout(LogMan.Tag.Warning, e.Message);
            }
            return sMac.ToString();
        }

        public string GetAdid()
        {
            string Adid = "";
            if (IsAndroid)
            {
                object[] tmpData = new object[] { };
                // Empty off Android; on Android, the native reply to GetAdid, sent with an empty
                // argument array.
                Adid = AndroidCaller.Call<string>("GetAdid", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }

            return Adid;


        }

        /// <summary>
        /// Resolves this machine's own host name through DNS and returns the first IPv4 or IPv6
        /// address in list order, or "unkown" when there is none. DNS exceptions are not caught
        /// here and reach the caller.
        /// </summary>
        public string GetIpStr()
        {
            string ipStr = "unkown";
            IPHostEntry host;
            string localIP = "";
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork
                    || ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {

                    localIP = ip.ToString();
                    ipStr = localIP;
                    break;
                }
            }
            return ipStr;
        }

        public void dataLogin(string gameServerId)
        {
            if (IsAndroid)
            {
                // Native failures are caught and logged by message only, so the caller gets no
                // sign that the call failed.
                try
                {
                    object[] tmpData = new object[]
                    {
                        gameServerId
                    };
                    AndroidCaller.Call("gaeaLogin", tmpData);
                }
                catch (Exception ex)
                {
                    LogMan.Logout(LogMan.Tag.Exception, "{0}", ex.Message);
                }
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        public void roleCreate(string accountId, string serverId, string serverName, string roleName)
        {
            if (IsAndroid)
            {
                // Forwards accountId, then serverId, as a two-element array ordered by position.
                object[] tmpData = new object[]
                {
                    accountId,
                    serverId
                };
                AndroidCaller.Call("roleCreate", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        public void roleLogin(string accountId, string serverId, string level, string serverName, string roleName)
        {
            if (IsAndroid)
            {
                // Forwards accountId, serverId and level, in that order.
                object[] tmpData = new object[]
                {
                    accountId,
                    serverId,
                    level
                };
                AndroidCaller.Call("roleLogin", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        public void roleLogout()
        {
            if (IsAndroid)
            {
                // Android-only native call with no arguments, which pairs with roleLogin above.
                AndroidCaller.Call("roleLogout");
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        public void setLevel(string level)
        {
            if (IsAndroid)
            {
                // The level string is the single argument.
                object[] tmpData = new object[]
                {
                    level
                };
                AndroidCaller.Call("setLevel", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }


        public void registDeviceToken(String deviceToken)
        {
            if (IsAndroid)
            {
                // The token is forwarded unchanged as the only argument, on Android only.
                object[] tmpData = new object[]
                        {
                            deviceToken
                        };
                AndroidCaller.Call("registDeviceToken", tmpData);
            }
            else if (IsIOS)
            {
               
            }
            else
            {

            }
        }

        /// <summary>
        /// Both setEvent overloads use the same native name and differ only in array length: one
        /// element here, two in the overload below.
        /// </summary>
        public void setEvent(string identifier)
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    identifier
                };
                AndroidCaller.Call("setEvent", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        public void setEvent(string identifier, string content)
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    identifier, content
                };
                AndroidCaller.Call("setEvent", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        /// <summary>
        /// content is sent as a plain string; nothing here builds a map from it.
        /// </summary>
        public void setEventWithHashMap(string identifier, string content)
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    identifier, content
                };
                AndroidCaller.Call("setEventWithHashMap", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        /// <summary>
        /// beginEvent sends only the identifier, while endEvent below sends the identifier and
        /// content.
        /// </summary>
        public void beginEvent(string identifier)
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    identifier
                };
                AndroidCaller.Call("beginEvent", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        public void endEvent(string identifier, string content)
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    identifier, content
                };
                AndroidCaller.Call("endEvent", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        public string getVersionName()
        {
            // Empty string off Android; on Android, the native reply as it comes.
            if (IsAndroid)
            {
                return AndroidCaller.Call<string>("getVersionName");
            }
            else if (IsIOS)
            {
                
            }
            else
            {

            }
            return "";
        }

        /// <summary>
        /// Gets the channel from a different native method than GetChannel, and falls back to an
        /// empty string off Android instead of "test".
        /// </summary>
        public string getChannelByGameServer()
        {
            if (IsAndroid)
            {
                return AndroidCaller.Call<string>("getChannelByGaea");
            }
            else if (IsIOS)
            {
            }
            else
            {

            }
            return "";
        }

        /// <summary>
        /// Empty off Android; GetAppID reads a config value instead of asking the native side.
        /// </summary>
        public string getAppIdByGameServer()
        {
            if (IsAndroid)
            {
                return AndroidCaller.Call<string>("getAppIdByGaea");
            }
            else if (IsIOS)
            {
            }
            else
            {

            }
            return "";
        }

        /// <summary>
        /// 设置渠道信息
        /// </summary>
        /// <param name="channelStr"></param>
        public void BuglySetAppChannel(string channelStr)
        {
            // Forwards to the native SetAppChannel. The next two methods follow the same
            // single-string pattern, calling SetAppVersion and SetUserId.
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    channelStr
                };

                AndroidCaller.Call("SetAppChannel", tmpData);
            }
            else if (IsIOS)
            {
               
            }
            else
            {

            }
        }

        /// <summary>
        /// 设置开发版本号
        /// </summary>
        public void BuglySetAppVersion(string verStr)
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    verStr
                };
                AndroidCaller.Call("SetAppVersion", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }
        /// <summary>
        /// 设置用户账号
        /// </summary>
        /// <param name="userId"></param>
        public void BuglySetUserId(string userId)
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    userId
                };
                AndroidCaller.Call("SetUserId", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }

        }


        //================================================角标功能
        /// <summary>
        /// 清除角标
        /// </summary>
        public void openMIBadge(int code)
        {
            // The int code is boxed and sent as the single array element.
            if (IsAndroid)
            {

                object[] tmpData = new object[]
                {
                    code
                };
                AndroidCaller.Call("openMIBadge", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        /// <summary>
        /// 设置角标,启动模式，数据模式
        /// </summary>
        /// <param name="code"></param>
        public void setBadgeModel(int code)
        {
            // The code is sent as one boxed int; the platform gating is the same as in
            // openMIBadge.
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    code
                };
                AndroidCaller.Call("setBadgeModel", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        //================================================推送相关
        /// <summary>
        /// 设置标签
        /// </summary>
        /// <param name="tags"> 设置标签,多个标签用|分割 </param>
        public void addTags(string tags)
        {
            // Logged on every platform, before the platform check, with Unity rich-text colour
            // markup. The '|'-joined string is sent as one argument and not split here.
            LogMan.Logout(LogMan.Tag.Log, "<color=#00FF7F>push addTags {0}</color>", tags);
            

            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    tags
                };

                AndroidCaller.Call("addTags", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        /// <summary>
        /// 清除之前的标签
        /// </summary>
        /// <param name="tags">清除指定标签,多个标签用|分割</param>
        public void deleteTags(string tags)
        {
            LogMan.Logout(LogMan.Tag.Log, "<color=#00FF7F>push deleteTags {0}</color>", tags);
            // The log and argument handling are the same as in addTags: the whole '|'-joined
            // string is sent as a single value.
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    tags
                };

                AndroidCaller.Call("deleteTags", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        public void InitNewPusTags(String tags)
        {
            // Unlike addTags and deleteTags, it logs only on Android.
            if (IsAndroid)
            {
                LogMan.Logout(LogMan.Tag.Log, "Call InitNewPusTags {0}", tags);
                object[] tmpData = new object[]
                {
                    tags
                };
                AndroidCaller.Call("InitNewPusTags", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {
                
            }
        }

        /// <summary>
        /// 获取标签
        /// </summary>
        public void listTags()
        {
            // Any tag list produced on the native side is not read back here; the method returns
            // nothing.
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {

                };

                AndroidCaller.Call("listTags", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }



        /// <summary>
        /// 暂停推送
        /// </summary>
        public void suspendPush()
        {
            // Pairs with resumePush below; both send an empty argument array and return nothing.
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {

                };
                AndroidCaller.Call("suspendPush", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }


        /// <summary>
        /// 恢复推送
        /// </summary>
        public void resumePush()
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {

                };
                AndroidCaller.Call("resumePush", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }


        /// <summary>
        /// 是否为继承推送
        /// </summary>
        public void isSuspended()
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {

                };
                AndroidCaller.Call("isSuspended", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }


        /// <summary>
        ///  开启服务器调试模式
        /// </summary>
        /// <param name="code"></param>
        public void enableStat(int code)
        {
            // The int code is boxed as the only argument, in the same way as enableDebug below.
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    code
                };
                AndroidCaller.Call("enableStat", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }


        /// <summary>
        ///  开启客户端日志
        /// </summary>
        /// <param name="code"></param>
        public void enableDebug(int code)
        {

            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    code
                };
                AndroidCaller.Call("enableDebug", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }


        /// <summary>
        /// 绑定别名
        /// </summary>
        /// <param name="alias"></param>
        public void bindAlias(string alias)
        {
            // bindAlias and unbindAlias each send the alias as a single string argument, on
            // Android only.
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    alias
                };
                AndroidCaller.Call("bindAlias", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
        }

        /// <summary>
        /// 解绑别名
        /// </summary>
        /// <param name="alias"></param>
        public void unbindAlias(string alias)
        {
            if (IsAndroid)
            {
                object[] tmpData = new object[]
                {
                    alias
                };
                AndroidCaller.Call("unbindAlias", tmpData);
            }
            else if (IsIOS)
            {

            }
            else
            {

            }

        }

        /// <summary>
        /// 获取渠道配置信息
        /// </summary>
        /// <param name="metaKey"></param>
        /// <returns></returns>
        public string GetMetaValue(string metaKey)
        {
            // Stays empty after any failed step, a missing key, an exception, or a non-Android
            // platform.
            string metaStr = "";
            if (IsAndroid)
            {
                try
                {
                    // Walks Java objects through Unity's JNI wrappers: the package name, then the
                    // package manager, then this package's application info, then its metaData
                    // bundle. Each null link stops the walk with metaStr still empty.
                    var packageName = AndroidCaller.Call<string>("getPackageName");
                    AndroidJavaObject packageManager = AndroidCaller.Call<AndroidJavaObject>("getPackageManager");
                    if (null != packageManager)
                    {
                        // Android fills ApplicationInfo.metaData only when the GET_META_DATA flag
                        // is passed to getApplicationInfo; without it, metaData comes back null.
                        var getMetaData = packageManager.GetStatic<int>("GET_META_DATA");
                        AndroidJavaObject applicationInfo = packageManager.Call<AndroidJavaObject>("getApplicationInfo", packageName, getMetaData);
                        if (null != applicationInfo)
                        {
                            AndroidJavaObject metaData = applicationInfo.Get<AndroidJavaObject>("metaData");
                            if (null != metaData)
                            {
                                AndroidJavaObject metaObj = metaData.Call<AndroidJavaObject>("get", metaKey);
                                // Bundle.get returns any object, so toString turns numbers or
                                // booleans into text; for example, an integer 5 becomes "5". A
                                // missing key gives null, and so an empty string.
                                metaStr = null != metaObj ? metaObj.Call<string>("toString") : "";
                                LogMan.Logout(LogMan.Tag.Debug, "GetMetaValue==>metaValue:{0}", metaStr);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any Java or lookup exception is logged with the key and the message, then
                    // swallowed, leaving the empty result.
                    LogMan.Logout(LogMan.Tag.Exception, "GetMetaValue metaKey:{0} Message:{1}", metaKey, ex.Message);
                }
            }
            else if (IsIOS)
            {

            }
            else
            {

            }
            return metaStr;
        }

    }
}
