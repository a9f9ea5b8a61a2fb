// --------------------------------------
// 资源的依赖
// 动态加载方式，在运行时动态创建
// BundleDependency
// --------------------------------------

using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using System.IO;
using System;

namespace EvteVex
{
    public class BundleDependency : IDisposable
    {
        /// <summary>
        /// Depends only wraps the dependency name array; an entry built for a missing or empty
        /// depend file keeps files as null, and GetDepend hands that null back to the caller.
        /// </summary>
        struct Depends
        {
            public string[] files;
        }

        /// <summary>
        /// Cache keyed by bundle name without extension, filled all at once by InitDependFile or
        /// one entry at a time by GetDepend; SetInfo overwrites, so a later entry for the same key
        /// replaces an earlier one.
        /// </summary>
        readonly Dictionary<string, Depends> dependency = new Dictionary<string, Depends>();


        public void Dispose()
        {
            Clear();
        }

        public void Clear()
        {
            dependency.Clear();
        }

        public string[] GetDepend(string fileNameWithoutExtension, BundleLoader.LOAD_DIR loadDir)
        {
            // On the first request for a name, the per-bundle depend file is read and its result
            // cached even when empty, so a missing file is not checked again until Clear runs.
            if(!HasInfo(fileNameWithoutExtension)) SetInfo(fileNameWithoutExtension, LoadInfo(fileNameWithoutExtension, loadDir));

            return GetInfo(fileNameWithoutExtension).files;
        }
        
        Depends GetInfo(string fileNameWithoutExtension)
        {
            return dependency[fileNameWithoutExtension];
        }


        bool HasInfo(string fileNameWithoutExtension)
        {
            return dependency.ContainsKey(fileNameWithoutExtension);
        }

        #region 依赖文件的加载方式

        /// <summary>
        /// 初始化依赖文件
        /// </summary>
        public void InitDependFile()
        {
            // Clearing first means that a missing merge file leaves the cache empty, and every
            // lookup then falls back to the per-bundle files through LoadInfo.
            Clear();
            bool isLog = LogMan.IS_SHOW_DEBUG;

            var dependMergePath = Util.GetDependMergePath("depend_merge");
            if (!File.Exists(dependMergePath))
            {
                LogMan.Logout(LogMan.Tag.Log, "BundleDepenMergeFile Not Found! Path{0}", dependMergePath);
                return;
            }

            var bundleDependMerge = File.ReadAllText(dependMergePath);
            // Records are separated by '#'; each is a comma list whose first item is the bundle
            // key and whose other items are its dependencies, e.g. "a,b,c#d,e" gives a → [b, c]
            // and d → [e].
            var dependBundleDepenMergeUnit = bundleDependMerge.Split('#');



            for (int i = 0; i < dependBundleDepenMergeUnit.Length; i++)
            {
                if (dependBundleDepenMergeUnit[i] == "") continue;
                // Line breaks are removed so records may sit on separate lines of the file without
                // becoming part of names.
                dependBundleDepenMergeUnit[i] = dependBundleDepenMergeUnit[i].Replace("\r", "").Replace("\n", "");
                var dependBundleDepenFiles = dependBundleDepenMergeUnit[i].Split(',');

                // A record with no comma, or with an empty key, is skipped, so that bundle is
                // loaded later through LoadInfo instead.
                if (dependBundleDepenFiles.Length > 1 && !string.IsNullOrEmpty(dependBundleDepenFiles[0]))
                {
                    var files = new string[dependBundleDepenFiles.Length - 1];
                    var info = new Depends();
                    int fileCacheIndex = 0;

                    for (int j = 1; j < dependBundleDepenFiles.Length; j++)
                    {
                        if (dependBundleDepenFiles[j] == "")
                            continue;

                        files[fileCacheIndex] = dependBundleDepenFiles[j];
                        if (isLog)
                        {
                            LogMan.Logout(LogMan.Tag.Log, "BundleDependency LoadInfo dependMergeFile: " + files[fileCacheIndex]);
                        }
                        fileCacheIndex++;
                    }
                    // Shrinks the array to the names actually copied: "a,b,,c" allocates 3 slots,
                    // fills 2 and ends as [b, c]; "a," caches an empty array for a.
                    Array.Resize(ref files, fileCacheIndex);
                    info.files = files;
                    SetInfo(dependBundleDepenFiles[0], info);
                }
            }
        }


        /// <summary>
        /// 根据名称读取文件的依赖列表并写入到缓存中
        /// </summary>
        /// <param name="fileNameWithoutExtension">文件路径</param>
        /// <param name="loadDir"></param>
        /// <returns></returns>
        private Depends LoadInfo(string fileNameWithoutExtension, BundleLoader.LOAD_DIR loadDir)
        {
            var dependFile = string.Empty;
            // Only PREFAB and SCENE map to a file; for any other loadDir the path stays empty,
            // File.Exists is false and files stays null.
            if (loadDir == BundleLoader.LOAD_DIR.PREFAB)
            {
                dependFile = AppConfig.path.GetPrefabDependFile(fileNameWithoutExtension);
            }
            else if (loadDir == BundleLoader.LOAD_DIR.SCENE)
            {
                dependFile = AppConfig.path.GetSceneDependFile(fileNameWithoutExtension);
            }
            bool isLog = false;
            if (isLog)
            {
                LogMan.Logout(LogMan.Tag.Log, "BundleDependency LoadInfo : " + dependFile);
            }
            var info = new Depends();
            if (File.Exists(dependFile))
            {
                if (isLog)
                {
                    LogMan.Logout(LogMan.Tag.Log, "BundleDependency LoadInfo dependFile: " + dependFile);
                }
                // Each line is taken as one dependency name as written; unlike the merge parsing,
                // blank lines are not filtered, and an empty file leaves files null.
                var files = File.ReadAllLines(dependFile);
                if (files.Length > 0)
                {
                    info.files = files;
                    if (isLog)
                    {
                        for (int i = 0; i < files.Length; i++)
                        {
                            LogMan.Logout(LogMan.Tag.Log, "BundleDependency LoadInfo enum : " + files[i]);
                        }
                    }
                }
            }

            return info;
        }
        
        #endregion

        void SetInfo(string fileNameWithoutExtension, Depends info)
        {
            dependency[fileNameWithoutExtension] = info;
        }
    }
}
