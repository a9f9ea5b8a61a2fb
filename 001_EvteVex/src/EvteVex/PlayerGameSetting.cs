/*
 * Wraps Unity PlayerPrefs for local client settings. A lazily created shared instance maps each
 * SETTING_KEY to a fixed storage key string. Its methods store flags as 1/0 ints, plain strings,
 * or string lists packed with three-digit length prefixes. The list methods pair up: Set encodes,
 * Get parses the same encoding back and returns an empty array on any parse failure, and the
 * delete helpers read, filter and rewrite. Per-player values are kept apart by suffixing the key
 * with the host player's CID, and a one-shot event flag marks an identifier as seen on its first
 * check.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace EvteVex
{
    public class PlayerGameSetting
    {
        private static PlayerGameSetting instance;

        /// <summary>
        /// Created on first access and kept for the rest of the process; the constructor is public,
        /// so other instances with their own key maps can still be made.
        /// </summary>
        public static PlayerGameSetting Instance
        {
            get
            {
                if (instance == null)
                    instance = new PlayerGameSetting();
                return instance;
            }
        }

        /// <summary>
        /// Logical setting names; only members registered in the constructor's map resolve to a
        /// storage key.
        /// </summary>
        public enum SETTING_KEY
        {
            LASTSERVER,     // last server choosed
            RECENTSERVER,   // servers choosed recently
            LINE,           // line chosen of each server
            SERVER_USERNAME_PASSWORD,   // username and password of server
            NEWCREATEDROLE,       // flag identify that the role playerid has HAVE completed order
            UNCOMPLETEORDER,      // flag identify that the role playerid DONOT complete order
            CONSUMEWORLDCHATITEM, // flag identify that consume worldchatitem when sending message on worldchat...
            TALENTSKILLGROUP1,      // group 1 of talentskill, which is showed on main interface 
            TALENTSKILLGROUP2,      // group 2 of talentskill, which is showed on main interface
            TALENTSKILLGROUP3,      // group 3 of talentskill, which is showed on main interface
            AUCTIONOCCUPATION,    // current occupation in auction interface
            BOOTUP_CG,          // Whether or not to show cg when booting up
            OPERATE_DATA,       // the infomation of hall supermarket,like the max item kinds,for provid local data
            GAMESETTING,    //the setting of volume (music,sound),control the date access to a file
            FIRSTOPENAPP,       // first open app
        }

        /// <summary>
        /// Maps each SETTING_KEY to the string actually passed to PlayerPrefs, filled once by the
        /// constructor. LINE has no entry, so every TryGetValue-based method here treats it as
        /// unknown: reads give an empty result and writes do nothing.
        /// </summary>
        Dictionary<SETTING_KEY, string> mSettingKeyValue = new Dictionary<SETTING_KEY, string>();

        public PlayerGameSetting()
        {
            // Dictionary.Add throws on a repeated key, so each SETTING_KEY may appear only once in
            // this list.
            mSettingKeyValue.Add(SETTING_KEY.LASTSERVER, "lastserver");
            mSettingKeyValue.Add(SETTING_KEY.RECENTSERVER, "recentserver");
            mSettingKeyValue.Add(SETTING_KEY.SERVER_USERNAME_PASSWORD, "server_username_password");
            mSettingKeyValue.Add(SETTING_KEY.NEWCREATEDROLE, "firstentergame_after_createrole");
            mSettingKeyValue.Add(SETTING_KEY.UNCOMPLETEORDER, "uncompleted_order");
            mSettingKeyValue.Add(SETTING_KEY.CONSUMEWORLDCHATITEM, "consume_item_worldchat");
            mSettingKeyValue.Add(SETTING_KEY.TALENTSKILLGROUP1, "talentskill_group1");
            mSettingKeyValue.Add(SETTING_KEY.TALENTSKILLGROUP2, "talentskill_group2");
            mSettingKeyValue.Add(SETTING_KEY.TALENTSKILLGROUP3, "talentskill_group3");
            mSettingKeyValue.Add(SETTING_KEY.AUCTIONOCCUPATION, "auctionoccupation");
            mSettingKeyValue.Add(SETTING_KEY.BOOTUP_CG, "bootup_cg");
            mSettingKeyValue.Add(SETTING_KEY.OPERATE_DATA, "operate_data");
            mSettingKeyValue.Add(SETTING_KEY.GAMESETTING, "gamesetting");
            mSettingKeyValue.Add(SETTING_KEY.FIRSTOPENAPP, "firstopenapp");
        }

        /// <summary>
        /// Removes every PlayerPrefs entry, not only those named in the map, so per-player values
        /// and event flags written below are cleared too.
        /// </summary>
        public void DeletePlayerSettings()
        {
            PlayerPrefs.DeleteAll();
        }

        #region global setting
        // only save in local machine
        public void SetWorldChatItemConsumeTip(bool value)
        { 
            // Stored as 1 or 0; PlayerPrefs.GetInt returns 0 for a missing key, so the getter
            // reads false until this is first called.
            PlayerPrefs.SetInt(mSettingKeyValue[SETTING_KEY.CONSUMEWORLDCHATITEM], value ? 1 : 0);
        }
        public bool GetWorldChatItemConsumeTip()
        {
            return PlayerPrefs.GetInt(mSettingKeyValue[SETTING_KEY.CONSUMEWORLDCHATITEM]) == 1;
        }

        public void SetBootUpCG(bool value) //control cg of booting up
        {
            PlayerPrefs.SetInt(mSettingKeyValue[SETTING_KEY.BOOTUP_CG], value ? 1 : 0);
        }
        /// <summary>
        /// A never-written key reads as 0, so the boot-up flag defaults to false.
        /// </summary>
        public bool GetBootUpCG()    //Whether you need to show cg of booting up
        {
            return PlayerPrefs.GetInt(mSettingKeyValue[SETTING_KEY.BOOTUP_CG]) == 1;
        }

        /// <summary>
        /// These overloads and the matching getters pass the caller's key straight to PlayerPrefs
        /// without the SETTING_KEY map, so they share one namespace with every other entry; the
        /// getters return 0, 0f or an empty string for a key never written.
        /// </summary>
        public void SetPlayerGameSkill(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public void SetPlayerGameSkill(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public void SetPlayerGameSkill(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public int GetPlayerGameSkillToInt(string key)
        {
            return PlayerPrefs.GetInt(key);
        }

        public float GetPlayerGameSkillToFloat(string key)
        {
            return PlayerPrefs.GetFloat(key);
        }

        public string GetPlayerGameSkillToString(string key)
        {
            return PlayerPrefs.GetString(key);
        }
        #endregion

        #region SETTING_KEY value with "|"
        /// <summary>
        /// Returns an empty string both when the key is unmapped and when nothing is stored, so
        /// callers cannot tell unset from a stored empty value.
        /// </summary>
        public string GetPlayerPref(SETTING_KEY key)
        {
            string realKey;
            if (mSettingKeyValue.TryGetValue(key, out realKey) && PlayerPrefs.HasKey(realKey))
            {
                return PlayerPrefs.GetString(realKey);
            }

            return "";
        }

        /// <summary>
        /// An unmapped key is ignored and nothing is written.
        /// </summary>
        public void SetPlayerPref(SETTING_KEY key, string value)
        {
            string realKey;
            if (mSettingKeyValue.TryGetValue(key, out realKey))
            {
                PlayerPrefs.SetString(realKey, value);
            }
        }
        #endregion

        #region SETTING_KEY value - string[] _value, can not include "|"
        /*format:
         *      value: "xxx|xxx|xxx|xxx|xxx"
         */
        public void SetPlayerPrefDict(SETTING_KEY _type, string[] _value)
        {
            string realKey;
            if (mSettingKeyValue.TryGetValue(_type, out realKey))
            {
                // Each element is written as its length in exactly three digits followed by its
                // text, e.g. {"ab","cde"} becomes "002ab003cde"; an empty array stores an empty
                // string.
                string strRealValue = "";
                for (int i = 0; i < _value.Length; i++)
                {
                    string v = _value[i];
                    // Three digits cap an element at 998 characters; an empty or over-long element
                    // aborts the whole call before anything is stored, so the previous value stays
                    // intact.
                    if (string.IsNullOrEmpty(v) || v.Length >= 999)
                    {
                        LogMan.Logout(LogMan.Tag.Warning
                                , "SetPlayerPrefDict error key: _type-{0}, _key-{1}"
                                , _type, string.IsNullOrEmpty(v) ? "null" : v);

                        return;
                    }

                    strRealValue += v.Length.ToString("D3") + v;
                }

                PlayerPrefs.SetString(realKey, strRealValue);
            }
        }

        /// <summary>
        /// Decodes the format written by SetPlayerPrefDict; a missing key reads as an empty string
        /// and yields an empty array.
        /// </summary>
        public string[] GetPlayerPrefDict(SETTING_KEY _type)
        {
            List<string> _value = new List<string>();
            string realKey;
            if (mSettingKeyValue.TryGetValue(_type, out realKey))
            {
                string strRealValue = PlayerPrefs.GetString(realKey);
                try
                {
                    int skip = 0;
                    int len = 0;
                    // Trace for "002ab003cde": skip 0 reads "002" and takes "ab" (skip 5), then
                    // reads "003" and takes "cde" (skip 11), which equals the length and ends the
                    // loop.
                    while (skip < strRealValue.Length)
                    {
                        string lenString = strRealValue.Substring(skip, 3);
                        skip += 3;
                        len = int.Parse(lenString);
                        string s = strRealValue.Substring(skip, len);
                        skip += s.Length;

                        _value.Add(s);
                    };
                }
                catch (Exception ex)
                {
                    // A truncated or non-numeric prefix makes Substring or int.Parse throw; the
                    // partial result is discarded so callers get either the full list or nothing.
                    LogMan.Logout(LogMan.Tag.Error
                        , "GetPlayerPrefDict exception:  _type-{0}, strRealValue-{1}, {2}"
                        , _type, strRealValue, ex.Message);
                    _value.Clear();
                }
            }

            return _value.ToArray();
        }

        /// <summary>
        /// Removes _value from a stored list by decoding it, filtering and re-encoding the
        /// remainder.
        /// </summary>
        public void DeletePlayerPrefDict(SETTING_KEY _key, string _value)
        {            
            string realKey;
            if (mSettingKeyValue.TryGetValue(_key, out realKey))
            {
                string[] keys = GetPlayerPrefDict(_key);
                int oldcount = keys.Length;
                // With no stored element, or when _value is the only stored element, the key is
                // deleted outright.
                if (oldcount == 0 || (oldcount == 1 && keys[0] == _value))
                {
                    PlayerPrefs.DeleteKey(realKey);
                    return;
                }

                // A value not in the list leaves storage untouched.
                if (Array.IndexOf(keys, _value) < 0)
                    return;

                // The remaining elements are copied in their original order.
                string[] newkeys = new string[oldcount - 1];
                int index = 0;
                for (int i = 0; i < keys.Length; i++)
                {
                    if (keys[i] != _value)
                    {
                        newkeys[index++] = keys[i];
                    }
                }

                // The old entry is deleted before the shorter list is re-encoded under the same
                // key.
                PlayerPrefs.DeleteKey(realKey);
                SetPlayerPrefDict(_key, newkeys);
            }
        }

        /// <summary>
        /// Each removal decodes and rewrites the stored list again, so n values cost n full rounds.
        /// </summary>
        public void DeletePlayerPrefDict(SETTING_KEY _key, string[] _values)
        {
            for (int i = 0; i < _values.Length; i++)
            {
                DeletePlayerPrefDict(_key, _values[i]);
            }
        }
        #endregion

        #region SETTING_KEY value - format:
        /* key = |SETTING_KEY len|SETTING_KEY|key0 len|key0|key1 len|key1|...
         * value = |SETTING_KEY value len|SETTING_KEY value|value0 len|value0|value1 len|value1|...
         */
        public void SetPlayerPrefArrary(SETTING_KEY _type, string[] _key, string[] _value)
        {
            string realKey;
            if (mSettingKeyValue.TryGetValue(_type, out realKey))
            {
                // The composite storage key length-prefixes the mapped name and then each sub-key:
                // AUCTIONOCCUPATION with sub-key "7" becomes "017auctionoccupation0017", so one
                // SETTING_KEY can hold many independent lists.
                string strRealKey = realKey.Length.ToString("D3") + realKey;
                for (int i = 0; i < _key.Length; i++)
                {
                    string k = _key[i];
                    // Sub-keys follow the same 1 to 998 character rule as values; one bad sub-key
                    // or value cancels the write with a warning, and all are checked before
                    // PlayerPrefs is touched.
                    if (string.IsNullOrEmpty(k) || k.Length >= 999)
                    {
                        LogMan.Logout(LogMan.Tag.Warning
                                , "SetPlayerPrefArrary error key: _type-{0}, _key-{1}"
                                , _type, string.IsNullOrEmpty(k) ? "null" : k);

                        return;
                    }

                    strRealKey += k.Length.ToString("D3") + k;
                }

                // Values use the same length-prefixed encoding as SetPlayerPrefDict, so
                // GetPlayerPrefArrary parses them with the same loop.
                string strRealValue = "";
                for (int i = 0; i < _value.Length; i++)
                {
                    string v = _value[i];
                    if (string.IsNullOrEmpty(v) || v.Length >= 999)
                    {
                        LogMan.Logout(LogMan.Tag.Warning
                                , "SetPlayerPrefArrary error value: _type-{0}, _value-{1}"
                                , _type, string.IsNullOrEmpty(v) ? "null" : v);

                        return;
                    }

                    strRealValue += v.Length.ToString("D3") + v;
                }

                if (LogMan.IS_SHOW_DEBUG)
                    LogMan.Logout(LogMan.Tag.Debug, "SetPlayerPrefArrary key-{0}, value-{1}", strRealKey, strRealValue);
                PlayerPrefs.SetString(strRealKey, strRealValue);
            }
        }

        /// <summary>
        /// Must be given the same sub-keys, in the same order, as the matching Set call, since
        /// their order is part of the composite key.
        /// </summary>
        public string[] GetPlayerPrefArrary(SETTING_KEY _type, params string[] _key)
        {
            List<string> _value = new List<string>();
            string realKey;
            if (mSettingKeyValue.TryGetValue(_type, out realKey))
            {
                string strRealKey = realKey.Length.ToString("D3") + realKey;
                for (int i = 0; i < _key.Length; i++)
                {
                    string k = _key[i];
                    if (string.IsNullOrEmpty(k) || k.Length >= 999)
                    {
                        LogMan.Logout(LogMan.Tag.Warning
                                , "GetPlayerPrefArrary error key: _type-{0}, _key-{1}"
                                , _type, string.IsNullOrEmpty(k) ? "null" : k);

                        // An invalid sub-key returns an empty array, the same result as a missing
                        // entry.
                        return _value.ToArray();
                    }

                    strRealKey += k.Length.ToString("D3") + k;
                }

                string strRealValue = PlayerPrefs.GetString(strRealKey);
                if (LogMan.IS_SHOW_DEBUG)
                    LogMan.Logout(LogMan.Tag.Debug, "GetPlayerPrefArrary key-{0}, value-{1}", strRealKey, strRealValue);
                try
                {
                    int skip = 0;
                    int len = 0;
                    while (skip < strRealValue.Length)
                    {
                        string lenString = strRealValue.Substring(skip, 3);
                        skip += 3;
                        len = int.Parse(lenString);
                        string s = strRealValue.Substring(skip, len);
                        skip += s.Length;

                        _value.Add(s);
                    };
                }
                catch (Exception ex)
                {
                    LogMan.Logout(LogMan.Tag.Error
                        , "GetPlayerPrefArrary exception:  _type-{0}, realKey-{1}, strRealValue-{2}, {3}"
                        , _type, strRealKey, strRealValue, ex.Message);
                    // As in GetPlayerPrefDict, a parse failure yields an empty array rather than a
                    // partial one.
                    _value.Clear();
                }
            }

            return _value.ToArray();
        }

        /// <summary>
        /// Rebuilds the same composite key as Set and Get and deletes only that entry; other
        /// sub-key combinations under the same SETTING_KEY remain.
        /// </summary>
        public void DeletePlayerPrefArrary(SETTING_KEY _type, string[] _key)
        {
            string realKey;
            if (mSettingKeyValue.TryGetValue(_type, out realKey))
            {
                string strRealKey = realKey.Length.ToString("D3") + realKey;
                for (int i = 0; i < _key.Length; i++)
                {
                    string k = _key[i];
                    if (string.IsNullOrEmpty(k) || k.Length >= 999)
                    {
                        LogMan.Logout(LogMan.Tag.Warning
                                , "DeletePlayerPrefArrary error key: _type-{0}, _key-{1}"
                                , _type, string.IsNullOrEmpty(k) ? "null" : k);

                        return;
                    }

                    strRealKey += k.Length.ToString("D3") + k;
                }

                PlayerPrefs.DeleteKey(strRealKey);
            }
        }
        #endregion

        #region Player Independent KeyValue

        // Because K-V in Unity are stored locally, Using GetString or GetInt (), the GetPlayerPref are not bind with player'ID.
        // So, if you want to Get and Save Player constant data, you should modify  GetPlayerPrefXXX or SetPlayerPrefXXX to bind 
        // PlayerID.
        // And these codes below are for reference.

        public void SetPlayerIndependentKV(string key, string v)
        {
            // Values are stored under key_CID of the current host player, URL-escaped, and flushed
            // to disk at once; with no host player nothing is written.
            var player = Singleton<Game>.Instance.GetHostPlayer();
            if (player != null)
            {
                PlayerPrefs.SetString(string.Format("{0}_{1}", key, player.CID), WWW.EscapeURL(v));
                PlayerPrefs.Save();
            }
        }
        public string GetPlayerIndependentKV(string key)
        {
            var player = Singleton<Game>.Instance.GetHostPlayer();
            if (player != null)
            {
                // With no host player the result is null; for an existing host a missing entry
                // goes through PlayerPrefs' empty-string default before unescaping.
                return WWW.UnEscapeURL(PlayerPrefs.GetString(string.Format("{0}_{1}", key, player.CID)));
            }
            return null;
        }
        #endregion

        #region Event

        /// <summary>
        /// Returns false exactly once per identifier: the first call records 1 and saves, every
        /// later call finds it and returns true. The flag uses the raw identifier, so it is shared
        /// by all players on the device and cleared by DeletePlayerSettings.
        /// </summary>
        public bool CheckHaveFinishthisEvent(string identify)
        {
            if (PlayerPrefs.GetInt(identify, 0) == 0)
            {
                PlayerPrefs.SetInt(identify, 1);
                PlayerPrefs.Save();
                return false;
            }
            return true;
        }

        #endregion
    }
}
