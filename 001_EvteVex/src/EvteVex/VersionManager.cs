/*
 * Reads a version list from a text file and builds the chain of update packages from a client
 * version to the latest. LoadVersions reads a header line (latest version, an integer PID, split
 * version), then one pair per line (from version, to version, package size).
 * BuildVersionUpdatePath repeatedly takes the pair FindVersionPair picks for the current version
 * and moves to that pair's target until it reaches the latest. LoadVersions has to load pairs
 * first; with none, building fails.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace EvteVex
{

    public class VersionManager
    {
        private int mPID;

        private ClientVersion mVerLatest = new ClientVersion();
        private ClientVersion mVerSeperate = new ClientVersion();
        /// <summary>
        /// Pairs accumulate across LoadVersions calls; nothing here clears them.
        /// </summary>
        private List<VersionPair> mVersionPairs = new List<VersionPair>();

        // 需要依次升级的版本
        private List<VersionPair> mVersionUpdatePath = new List<VersionPair>();

        public int PID
        {
            get { return this.mPID; }
        }

        // 最新是版本
        public ClientVersion LastestVersion
        {
            get { return this.mVerLatest; }
        }

        // 分包版本
        public ClientVersion SeperateVersion
        {
            get { return this.mVerSeperate; }
        }

        // 从当前版本到最新版本需要升级的路径
        public List<VersionPair> UpdateTreePath
        {
            get { return this.mVersionUpdatePath; }
        }

        /// <summary>
        /// Returns false for a missing file, a header with fewer than three fields, a latest
        /// version that fails to parse or is zero, a PID that is not an integer, or a split version
        /// that fails to parse. Any exception is logged and also gives false.
        /// </summary>
        public bool LoadVersions(string file)
        {
            try
            {
                if (!File.Exists(file))
                    return false;

                using (StreamReader sr = new StreamReader(file))
                {
                    // 版本号
                    string line = sr.ReadLine();
                    // An empty first line skips the header, keeps the previous header values, and
                    // goes on to read pairs.
                    if (!string.IsNullOrEmpty(line))
                    {
                        char[] line_split = { ' ', '\t' };
                        // Each space or tab splits on its own, so two separators in a row yield an
                        // empty field: "a  b c" gives four fields.
                        string[] kv = line.Split(line_split);
                        if (kv.Length < 3)
                        {
                            return false;
                        }

                        // 第一行里面记录的版本号
                        this.mVerLatest = FileUtils.ParseResVersion(kv[0]);
                        if (this.mVerLatest == null || this.mVerLatest.IsZero())
                        {
                            // 解析版本号失败
                            return false;
                        }

                        if (!int.TryParse(kv[1], out this.mPID))
                        {
                            return false;
                        }

                        this.mVerSeperate = FileUtils.ParseResVersion(kv[2]);
                        if (this.mVerSeperate == null)
                        {
                            // 解析版本号失败
                            return false;
                        }

                        LogMan.Logout(LogMan.Tag.Log, "LoadVersions {0}, {1}, {2}", this.mVerLatest.VersionName, this.mPID, this.mVerSeperate.VersionName);
                    }

                    // Lines with fewer than three fields or versions that fail to parse are
                    // skipped; a size that fails to parse becomes 0 and the line is kept.
                    do
                    {
                        line = sr.ReadLine();
                        if (line == null)
                            break;

                        char[] line_split = { ' ', '\t' };
                        string[] kv = line.Split(line_split);
                        if (kv.Length < 3)
                        {
                            continue;
                        }

                        ClientVersion verFrom = FileUtils.ParseResVersion(kv[0]);
                        if (verFrom == null)
                            continue;

                        ClientVersion verTo = FileUtils.ParseResVersion(kv[1]);
                        if (verTo == null)
                            continue;

                        int packSize = 0;
                        if (!int.TryParse(kv[2], out packSize))
                        {
                            packSize = 0;
                        }

                        // 这里记录的都是从低版本向高版本的升级路径
                        VersionPair pair = new VersionPair();
                        pair.verFrom = verFrom;
                        pair.verTo = verTo;
                        pair.packSize = packSize;
                        this.mVersionPairs.Add(pair);
                    } while (line != null);
                }

                // True even if no pair lines were read.
                return true;
            }
            catch (Exception e)
            {
                LogMan.Logout(LogMan.Tag.Error, "LoadVersions Error: " + e.Message);
            }
            return false;
        }


        /// <summary>
        /// Searches in two passes: first for pairs whose from version matches exactly, then again
        /// with ver2 set to 0. In each pass the pair with the highest target under ClientVersion's
        /// &gt; wins, and the earlier pair is kept on a tie. Example: for (1,2,5) with no exact
        /// match but pairs from (1,2,0) to (1,3,0) and to (1,4,0), the pair to (1,4,0) is returned.
        /// </summary>
        private VersionPair FindVersionPair(ClientVersion verFrom)
        {
            // No loaded pairs, or a version already equal to the latest, gives null.
            if (this.mVersionPairs.Count <= 0 || verFrom == this.mVerLatest)
                return null;

            // A copy, so zeroing ver2 below leaves the caller's version (a pair's target) as it is.
            ClientVersion from = new ClientVersion(verFrom.def, verFrom.ver1, verFrom.ver2);
            List<VersionPair> list = new List<VersionPair>();
            bool success = false;

            // 1: 先找mainver完全相等的结果
            for (int i = 0; i < this.mVersionPairs.Count; ++i)
            {
                if (this.mVersionPairs[i].verFrom == from)
                {
                    success = true;
                    list.Add(this.mVersionPairs[i]);
                }
            }

            // 2: 找到后，选择最高版本号的
            if (success)
            {
                VersionPair ret = list[0];
                for (int i = 1; i < list.Count; i++)
                {
                    if (list[i].verTo > ret.verTo)
                        ret = list[i];
                }

                return ret;
            }


            // 1: 放宽条件，找mainver相等的结果
            from.ver2 = 0;
            // success was false to reach this point, so list is still empty.
            for (int i = 0; i < this.mVersionPairs.Count; ++i)
            {
                if (this.mVersionPairs[i].verFrom == from)
                {
                    success = true;
                    list.Add(this.mVersionPairs[i]);
                }
            }

            // 2: 找到后，选择最高版本号的
            if (success)
            {
                VersionPair ret = list[0];
                for (int i = 1; i < list.Count; i++)
                {
                    if (list[i].verTo > ret.verTo)
                        ret = list[i];
                }

                return ret;
            }

            return null;
        }


        /// <summary>
        /// Fills UpdateTreePath with consecutive pairs from curVersion up to the latest. It fails
        /// if curVersion is above the latest, below the split version, or if any step has no pair
        /// or its pair does not lead above the step's version.
        /// A current version equal to the latest gives an empty path and true.
        /// </summary>
        public bool BuildVersionUpdatePath(ClientVersion curVersion)
        {

            try
            {
                if (this.mVersionPairs.Count <= 0)
                    return false;

                if (curVersion > this.mVerLatest)
                {
                    return false;
                }
                else if (curVersion < this.mVerSeperate)
                {
                    return false;
                }

                // The old path is cleared only after the range checks pass; a failure inside the
                // loop leaves a partial path behind.
                this.mVersionUpdatePath.Clear();
                ClientVersion beginVer = curVersion;
                while (beginVer < this.mVerLatest)
                {
                    VersionPair pair = FindVersionPair(beginVer);
                    // Requiring the target to be above the current version stops a pair from
                    // keeping the loop in place forever.
                    if (beginVer == null || pair == null || !(pair.verTo > beginVer))
                    {
                        return false;
                    }

                    this.mVersionUpdatePath.Add(pair);
                    // Example: current (1,0,0), latest (1,2,0), pairs (1,0,0)→(1,1,0) and
                    // (1,1,0)→(1,2,0) give a path of two entries.
                    beginVer = pair.verTo;
                }

                // Catches a pair that jumps past the latest version: the loop ends, but the
                // versions are not equal.
                if (beginVer != this.mVerLatest)
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                LogMan.Logout(LogMan.Tag.Error, "BuildVersionUpdatePath Error: " + e.Message);
            }

            return false;
        }
    }
}
