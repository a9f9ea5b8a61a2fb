/*
 * Loads key and value string tables from locale text files and serves lookups through
 * Locale.Instance. InitBoot fills the boot and loading-tip tables, trying a compatible path when
 * the main path fails. InitLocal fills the base and UI first-level tables from the main path only.
 * Lookups return null for an empty or missing key, and ConfDownload is a plain holder whose fields
 * start as empty strings.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
    public class ConfDownload
    {
        public string appid = string.Empty;
        public string OldPlatformKey = string.Empty;
        public string platform = string.Empty;
    }
    // 用于记录除语言资源外的初始字符
    public class Locale : Bean<Locale> 
    {
        // Attribute
        private Dictionary<string, string> mBootDic = new Dictionary<string, string>();
        /// <summary>
        /// Each table is filled only by LoadStrings, which clears it first, so reloading replaces
        /// its contents rather than merging into them.
        /// </summary>
        private Dictionary<string, string> mBaseStringDic = new Dictionary<string, string>();
        private Dictionary<string, string> mLoadingTextDic = new Dictionary<string, string>();
        private Dictionary<string, string> mUIFirstLevelDic = new Dictionary<string, string>();
        private ConfDownload mConfDownload = new ConfDownload();

        // Property
        public Dictionary<string, string> UIFirstLevelDic
        {
            get { return mUIFirstLevelDic; }
        }
        public ConfDownload downloadConfig
        {
            get { return mConfDownload; }
        }
        /// <summary>
        /// Empties the string tables but leaves the download config as it is.
        /// </summary>
        public void Clear()
        {
            if (mBootDic != null)
            {
                mBootDic.Clear();
            }
            if (mBaseStringDic != null)
            {
                mBaseStringDic.Clear();
            }
            if (mLoadingTextDic != null)
            {
                mLoadingTextDic.Clear();
            }
            if(mUIFirstLevelDic != null)
            {
                mUIFirstLevelDic.Clear();   
            }
        }
        public bool InitDownloadConfig()
        {
            return true;
        }

        // 加载本地相关
        public bool InitBoot()
        {
            // The compatible path is tried only if the first load fails. Because LoadStrings
            // clears the table before reading, lines from a half-read first file do not stay in
            // the result.
            if (!LoadStrings(AppConfig.path.GetLocaleFile("boot.txt"), ref mBootDic) && !LoadStrings(AppConfig.path.GetLocaleFileCompatible("boot.txt"), ref mBootDic))
            {
                return false;
            }

            if (!LoadStrings(AppConfig.path.GetLocaleFile("loading_text.txt"), ref mLoadingTextDic) && !LoadStrings(AppConfig.path.GetLocaleFileCompatible("loading_text.txt"), ref mLoadingTextDic))
            {
                return false;
            }

            return true;
        }

        // 加载本地相关
        public bool InitLocal()
        {
            // There is no compatible-path fallback here, unlike InitBoot. A failed base_string
            // load also skips ui_first_level entirely.
            if (!LoadStrings(AppConfig.path.GetLocaleFile("base_string.txt"), ref mBaseStringDic))
            { 
                return false;
            }

            if (!LoadStrings(AppConfig.path.GetLocaleFile("ui_first_level.txt"), ref mUIFirstLevelDic))
            {
                return false;
            }

            return true;
        }

        private bool LoadStrings(string path, ref Dictionary<string, string> dic)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            if (dic == null)
            {
                return false;
            }

            dic.Clear();
            try
            {
                char[] delimiters = new[] { ' ', '\t' };
                using (StreamReader fs = new StreamReader(path))
                {
                    string line;
                    while ((line = fs.ReadLine()) != null)
                    {
                        // Splits only on the first space or tab, so values keep their later
                        // spaces. For example, "TITLE Hello world" maps TITLE to
                        // StringUtil.Translate("Hello world"). Lines with no separator are
                        // skipped, and a repeated key keeps its last value.
                        string[] words = line.Split(delimiters, 2);
                        if (words != null && words.Length >= 2)
                        {
                            dic[words[0]] = StringUtil.Translate(words[1]);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any read error, including a missing file, is logged and returns false. Lines
                // read before the error stay in the table.
                LogMan.Logout(LogMan.Tag.Error, "LoadStrings Failed : {0}, {1}", path, e.Message);
                return false;
            }


            return true;
        }

        
        public string GetBootString(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            else if (mBootDic.ContainsKey(key))
            {
                return mBootDic[key];
            }
            else
            {
                return null;
            }
        }


        public string GetBaseString(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            else if (mBaseStringDic.ContainsKey(key))
            {
                return mBaseStringDic[key];
            }
            else
            {
                return null;
            }
        }

        public string GetRandomLoadingTextString()
        {
            int cnt = mLoadingTextDic.Count;
            if(cnt <= 0)
            {
                return string.Empty;
            }

            // The upper bound of Next is exclusive, so n ranges from 1 to cnt. With 3 entries and
            // n = 2, the loop returns the second value in the dictionary's enumeration order.
            int n = new System.Random().Next(1, cnt + 1);
            int i = 1;

            foreach(KeyValuePair<string, string> item in mLoadingTextDic)
            {
                if(i++ == n)
                {
                    return item.Value;
                }
            }

            return "";
        }
    }
}
