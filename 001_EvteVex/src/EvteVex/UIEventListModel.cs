/*
 * Keeps static tables of game servers, centre servers and regions, filled one entry at a time by
 * the Init* methods and emptied by ClearServerList. Each getter asks Lua to run
 * UIManager.ResetServerSettingMgr when its table is empty. Servers are keyed by mID in the tables,
 * but GetServerDataByServerID searches by mServerID, and regions resolve their servers that way.
 * Servers must therefore be registered before the regions that list them. The last and recent
 * server choices are stored as player prefs holding mID values. The current server is one shared
 * ServerData object that SetCurrentServer overwrites in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Net.NetworkInformation;



   
namespace EvteVex
{
    public class ServerData  {
        public string mID;
        public string mName;
        public string mIp;
        public string mPort;
        public string mServerID;
        public string mStatus;
        public string mOpenTimeData;
        public string mOpenTime;
        public bool mDesc = false;
        public List<string> mPorts = new List<string>();

        /// <summary>
        /// Makes a new System.Random on each call and picks an index in [0, Count). For three ports
        /// the index is 0, 1 or 2. The chosen port also overwrites mPort. With an empty mPorts the
        /// index is 0, and the indexer throws.
        /// </summary>
        public string GetRandomPort()
        {
            System.Random r = new System.Random();
            int index = r.Next(0, mPorts.Count);
            mPort = mPorts[index];
            return mPort;
        }
    }
    public class ServerSettingManager
    {
        /// <summary>
        /// One object for the whole run. GetCurrentServer hands out this same reference, so holders
        /// see every later SetCurrentServer change.
        /// </summary>
        private static ServerData mCurrentServerData = new ServerData();
        private static Dictionary<string, RegoinData> mRegoinList = new Dictionary<string, RegoinData>();
        private static Dictionary<string, ServerData> mServerList = new Dictionary<string, ServerData>();
        private static Dictionary<string, ServerData> mCenterServerList = new Dictionary<string, ServerData>();
        /// <summary>
        /// Copies the ports into the new object's own list. Dictionary.Add throws if another server
        /// already uses the same mID.
        /// </summary>
        public static void InitServerList(string mID, string mName, string mIp, string mPort, string mServerID, string mStatus, string mOpenTimeDta, string mOpenTime, bool mDesc,string[] mPorts)
        {
            ServerData msd = new ServerData();
            msd.mID = mID;
            msd.mName = mName;
            msd.mIp = mIp;
            msd.mPort = mPort;
            msd.mServerID = mServerID;
            msd.mStatus = mStatus;
            msd.mOpenTimeData = mOpenTimeDta ;
            msd.mOpenTime = mOpenTime;
            msd.mDesc = mDesc;
            for (int i = 0; i < mPorts.Length; i++)
            {
                msd.mPorts.Add(mPorts[i]);
            }
            mServerList.Add(msd.mID, msd);
        }
        public static void InitCenterServerList(string mID, string mName, string mIp, string mPort, string mServerID, string mStatus, string mOpenTimeDta, string mOpenTime, bool mDesc, string[] mPorts)
        {
            ServerData msd = new ServerData();
            msd.mID = mID;
            msd.mName = mName;
            msd.mIp = mIp;
            msd.mPort = mPort;
            msd.mServerID = mServerID;
            msd.mStatus = mStatus;
            msd.mOpenTimeData = mOpenTimeDta;
            msd.mOpenTime = mOpenTime;
            msd.mDesc = mDesc;
            for (int i = 0; i < mPorts.Length; i++)
            {
                msd.mPorts.Add(mPorts[i]);
            }
            mCenterServerList.Add(msd.mID, msd);
        }
        /// <summary>
        /// Resolves each id by mServerID through the server tables and skips ids that match
        /// nothing, so a region can end up with fewer servers than ids. The lookup runs twice for
        /// each id found. A repeated region mID makes Add throw.
        /// </summary>
        public static void InitServerRegoinList(string mID, string mName, bool mIsRecommend, string[] mServerIds)
        {
            RegoinData mrd =new RegoinData();
            mrd.mID =mID;
            mrd.mName = mName;
            mrd.mIsRecommend = mIsRecommend;
            for (int i = 0; i < mServerIds.Length; ++i)
			{
                if (GetServerDataByServerID(mServerIds[i]) != null)
                {
                    mrd.mServerData.Add(GetServerDataByServerID(mServerIds[i]));
                }
			}
            mRegoinList.Add(mrd.mID, mrd);
        }
        /// <summary>
        /// Returns the same static dictionary after the Lua call, so whatever that call registers
        /// is already included. The other two getters work the same way.
        /// </summary>
        public static Dictionary<string, ServerData> GetServerList()
        {
            if (mServerList.Count == 0)
            {
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ResetServerSettingMgr");
            }
            return mServerList;
        }
        public static Dictionary<string, RegoinData> GetRegoinList()
        {
            if (mRegoinList.Count == 0)
            {
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ResetServerSettingMgr");
            }
            return mRegoinList;
        }
        public static Dictionary<string, ServerData> GetCenterServerList()
        {
            if (mCenterServerList.Count == 0)
            {
                Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.ResetServerSettingMgr");
            }
            return mCenterServerList;
        }

        /// <summary>
        /// Collects every mServerID except the current one, centre servers first. Each step formats
        /// "{previous},{id}", so the string starts with a comma that Trim removes. For current "2",
        /// centre {"1"} and servers {"2","3"}, it builds ",1" and then ",1,3", which trims to
        /// "1,3". Before any current server is set, the current id is null, so no id is excluded.
        /// </summary>
        public static string GetServerIdStr()
        {
            string mcurId = ServerSettingManager.GetCurrentServer().mServerID;
            string tempStr = "{0},{1}";
             string  retStr = "";
            foreach(KeyValuePair<string, ServerData> cur in GetCenterServerList())
            {
                if (cur.Value.mServerID.Equals(mcurId) == false)
                {
                    retStr = string.Format(tempStr, retStr,cur.Value.mServerID);
                }
            }
            foreach (KeyValuePair<string, ServerData> cur in GetServerList())
            {
                if (cur.Value.mServerID.Equals(mcurId) == false)
                {
                    retStr = string.Format(tempStr, retStr, cur.Value.mServerID);
                }
            }
            return retStr.Trim(new char[1] { ',' });
        }

        /// <summary>
        /// Searches linearly on mServerID, not on the mID key. Ordinary servers are checked before
        /// centre servers, so an id present in both resolves to the ordinary one. Returns null when
        /// neither table has it.
        /// </summary>
        public static ServerData GetServerDataByServerID(string _id)
        {
            if (mServerList.Count == 0)
            {
                GetServerList();
            }
            foreach (KeyValuePair<string, ServerData> pair in mServerList)
            {
                if (pair.Value.mServerID == _id)
                {
                    return pair.Value;
                }
            }
            if (mCenterServerList.Count == 0)
            {
                GetCenterServerList();
            }
            foreach (KeyValuePair<string, ServerData> pair in mCenterServerList)
            {
                if (pair.Value.mServerID == _id)
                {
                    return pair.Value;
                }
            }
            return null;
        }
        /// <summary>
        /// Looks up the saved pref by mID in the ordinary server table only. The initial new
        /// ServerData is replaced by TryGetValue, so a miss returns null.
        /// </summary>
        public static ServerData GetLastServer()
        {
            string lastStr = PlayerGameSetting.Instance.GetPlayerPref(PlayerGameSetting.SETTING_KEY.LASTSERVER);
            Dictionary<string, ServerData> serverList = GetServerList();
            ServerData ret = new ServerData();
            if (serverList.TryGetValue(lastStr, out ret))
            {
                return ret;
            }
            return null;
        }
        /// <summary>
        /// Keeps at most two recent entries: the new name followed by the first earlier entry that
        /// differs from it and isn't empty. With last "5" and recent "5,3", setting "7" stores
        /// "7,5". Setting "5" afterwards stores "5,7". Nothing changes when the name equals the
        /// saved last server.
        /// </summary>
        public static void SetLastServer(string serverName)
        {
            if (PlayerGameSetting.Instance.GetPlayerPref(PlayerGameSetting.SETTING_KEY.LASTSERVER) == serverName)
            {
                return;
            }
            PlayerGameSetting.Instance.SetPlayerPref(PlayerGameSetting.SETTING_KEY.LASTSERVER, serverName);

            string RecentStr = PlayerGameSetting.Instance.GetPlayerPref(PlayerGameSetting.SETTING_KEY.RECENTSERVER);
            string strResult = serverName;
            if (RecentStr.Length != 0)
            {
                string[] arrResult = RecentStr.Split(new char[] { ',' });
                for (int i = 0; i < arrResult.Length; ++i)
                {

                    if ( (arrResult[i] != serverName) && (arrResult[i] != "") )
                    {
                        strResult += ("," + arrResult[i]);
                        break;
                    }
                }
            }
            PlayerGameSetting.Instance.SetPlayerPref(PlayerGameSetting.SETTING_KEY.RECENTSERVER, strResult);
        }
        
        /// <summary>
        /// Counts regions as it enumerates them and acts only on the final one yielded. It returns
        /// that region's first server, or null if the region has none. With no regions the loop
        /// never runs, and the result is null.
        /// </summary>
        public static ServerData GetDefaultServer()
        {
            Dictionary<string, RegoinData> serverList = GetRegoinList();
            int i = 0;
            foreach(KeyValuePair<string,RegoinData> pair in serverList )
            {
                if (++i == serverList.Count)
                {
                    if (pair.Value.mServerData != null && pair.Value.mServerData.Count > 0)
                    {
                        return pair.Value.mServerData[0];
                    }
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// Looks up each comma-separated pref entry by mID and skips entries with no match. Keys
        /// come from the matched server's mID, so a repeated entry would make Add throw.
        /// SetLastServer never writes a name twice.
        /// </summary>
        public static Dictionary<string,ServerData> GetRecentServer()
        {
            Dictionary<string, ServerData> ret = new Dictionary<string, ServerData>();

            string strResult = PlayerGameSetting.Instance.GetPlayerPref(PlayerGameSetting.SETTING_KEY.RECENTSERVER);
            string[] arrResult = strResult.Split(new char[]{','});
            Dictionary<string, ServerData> serverDataList = GetServerList();

            for (int i = 0; i < arrResult.Length; i++)
            {

                ServerData ser = new ServerData();
                if (serverDataList.TryGetValue(arrResult[i], out ser))
                {
                    ret.Add(ser.mID, ser);
                }
            }
            return ret;
        }
        /// <summary>
        /// Flattens the recent servers into an array in the dictionary's enumeration order.
        /// </summary>
        public static ServerData[] GetRecentServer_LUA()
        {
            Dictionary<string, ServerData> serverdataList = GetRecentServer();

            List<ServerData> ReturnList = new List<ServerData>();
            foreach(ServerData item in serverdataList.Values)
            {
                
                ReturnList.Add(item);
            }

            
            return ReturnList.ToArray();
        
        }

        public static ServerData GetCurrentServer()
        {
            return mCurrentServerData;
        }
        /// <summary>
        /// Leaves the current server untouched. The next getter call finds an empty table and
        /// triggers the Lua reset.
        /// </summary>
        public static void ClearServerList()
        {
            mServerList.Clear();
            mRegoinList.Clear();
            mCenterServerList.Clear();
        }
        /// <summary>
        /// Does nothing when the id matches no server.
        /// </summary>
        public static void SetCurrentServerByServerId(string _id)
        {
            if (GetServerDataByServerID(_id) != null)
            {
                SetCurrentServer(GetServerDataByServerID(_id));
            }
        }
        /// <summary>
        /// Ignored entirely while GameSession reports CrossServer. Fields are copied into the
        /// shared object rather than replacing it. The port list is cleared and refilled so it
        /// never aliases data.mPorts.
        /// </summary>
        public static void SetCurrentServer(ServerData data)
        {
            if (!Bean<GameSession>.Instance.CrossServer)
            {
                mCurrentServerData.mID = data.mID;
                mCurrentServerData.mName = data.mName;
                mCurrentServerData.mIp = data.mIp;
                mCurrentServerData.mPort = data.mPort;
                mCurrentServerData.mPorts.Clear();
                mCurrentServerData.mServerID = data.mServerID;
                for (int i = 0; i < data.mPorts.Count; i++)
                {
                    mCurrentServerData.mPorts.Add(data.mPorts[i]);
                }
                mCurrentServerData.mDesc = data.mDesc;
                mCurrentServerData.mStatus = data.mStatus;
                mCurrentServerData.mOpenTime = data.mOpenTime;
                mCurrentServerData.mOpenTimeData = data.mOpenTimeData;
            }
        }

    }
}
