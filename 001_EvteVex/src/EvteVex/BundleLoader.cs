/*
 * Keeps a registry of loaded Unity asset bundles keyed by file, with one reference-counted load
 * request per file that is served either synchronously or by a pool of looping worker coroutines.
 * RequestLoadRes adds or bumps a ResRequest in mLoadRequests. Each worker in LoadCoroutine takes
 * the first request still in None state, marks it Loading, runs LoadBundleImpl, then sets Loaded
 * or Failed by whether the file ended up in the bundles map. Callers wait with WaitResource and
 * read assets through Get, CloneLoaded or LoadMainAssetInBundle, which load a bundle's assets once
 * and cache them on the request. RemoveLoadRequest unloads a bundle when its count reaches zero,
 * while loadingBundles and bundlesCR stop two loads of one file from overlapping and let an
 * interrupted file load be picked up again.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace EvteVex
{
    /// <summary>
    /// All state below is per instance except the static WaitCaching. The synchronous path and the
    /// coroutine path write to the same bundles map, so whichever stores a file first makes it
    /// count as loaded for every request on that file.
    /// </summary>
    public class BundleLoader : Bean<BundleLoader>
    {
        //调试参数 输出加载时候eptstats信息
        public bool debugLoadTime = false;
        /// <summary>
        /// Read only on the WWWW path off Windows and outside the editor. When true the loader
        /// yields each frame until Caching.ready. When false it stops waiting on the first
        /// not-ready frame and calls LoadFromCacheOrDownload at once.
        /// </summary>
        public static bool WaitCaching = true;

        /// <summary>
        /// Selects how a bundle is read. WWWW goes through the WWW class, LOADFROMFILE uses
        /// AssetBundle.LoadFromFileAsync, and IMMEDIAT makes RequestLoadRes call
        /// LoadBundleFromFileImmediat. If NONE reaches LoadBundleImpl with no override, neither
        /// branch runs, nothing is stored and the request ends Failed.
        /// </summary>
        public enum LOAD_TYPE
        {
            NONE,
            WWWW,
            LOADFROMFILE,
            IMMEDIAT,
        }

        /// <summary>
        /// Only WWWW or LOADFROMFILE here replace the request's type inside LoadBundleImpl; NONE
        /// and IMMEDIAT leave it alone. The immediate branch of RequestLoadRes tests the caller's
        /// argument, so this setting never turns it on or off.
        /// </summary>
        public LOAD_TYPE ForceLoadType = BundleLoader.LOAD_TYPE.NONE;
        /// <summary>
        /// Target number of worker coroutines. Raising it starts the missing workers at once
        /// through UpdateWorkingCoCount. Lowering it stops none, because that helper only ever
        /// adds.
        /// </summary>
        public int CoCount
        {
            get { return mCoCount; }
            set
            {
                if (mCoCount != value)
                {
                    mCoCount = value;
                    UpdateWorkingCoCount();

                    LogMan.Logout(LogMan.Tag.Log, "Set BundleLoader CoCount: {0}", mCoCount);
                }
            }
        }

        /// <summary>
        /// Counts workers started so far. This class never removes entries from
        /// mWorkingCoroutineLst, so the value only grows.
        /// </summary>
        public int WorkingCoCount
        {
            get { return mWorkingCoroutineLst.Count; }
        }

        /// <summary>
        /// Builds a new array of the map's keys on every read.
        /// </summary>
        public string[] LoadedFiles
        {
            get { return bundles.Keys.ToArray(); }
        }

        /// <summary>
        /// Counts every live request whatever its status, not only those still waiting to load.
        /// </summary>
        public int LoadingQueueCount
        {
            get { return mLoadRequests.Count; }
        }

        /// <summary>
        /// Requests go first, breaking their loads and unloading their bundles with all objects.
        /// The sweep after that catches bundles stored without a request and finished create
        /// requests left in bundlesCR.
        /// </summary>
        public void Clear()
        {
            RemoveAllRequest();

            //强制卸载全部
            UnloadAllBundles();
        }

        /// <summary>
        /// Tops the worker list up to mCoCount; for example, with mCoCount 3 and one worker it
        /// starts two more. Each worker loops forever in LoadCoroutine, so this does nothing once
        /// the count is reached. It runs on every non-immediate request, which is also when the
        /// first worker starts.
        /// </summary>
        void UpdateWorkingCoCount()
        {
            while (mWorkingCoroutineLst.Count < mCoCount)
            {
                Coroutine co = Co.Start(LoadCoroutine(), null, Co.Reason.LoadBundle, "");
                mWorkingCoroutineLst.Add(co);
            }
        }

        /// <summary>
        /// The presence of a key here is the whole meaning of IsLoaded, and it decides Loaded
        /// versus Failed in both load paths.
        /// </summary>
        private readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
        /// <summary>
        /// Holds pending LoadFromFileAsync requests by file. An entry can outlive an interrupted
        /// LoadBundleImpl, so a later attempt on the same file awaits the same request instead of
        /// opening the file again.
        /// </summary>
        private readonly Dictionary<string, AssetBundleCreateRequest> bundlesCR = new Dictionary<string, AssetBundleCreateRequest>();
        /// <summary>
        /// Keeps the stats of requests dropped by RemoveLoadRequest so LogoutLoadInfo can still
        /// print them. A later drop of the same file overwrites the entry.
        /// </summary>
        private Dictionary<string, LoadStats> loadedStats = new Dictionary<string, LoadStats>();
        /// <summary>
        /// Holds the files whose LoadBundleImpl is inside its try block. Another LoadBundleImpl for
        /// the same file yields frame by frame until the entry is removed in that finally.
        /// </summary>
        private List<string> loadingBundles = new List<string>();

        /// <summary>
        /// Holds the time marks LogoutLoadInfo turns into millisecond intervals. A field that is
        /// never stamped keeps default(DateTime), whose Ticks are zero.
        /// </summary>
        public class LoadStats
        {
            public LOAD_TYPE loadType;

            public int waitingReq;              //同时请求加载，还在等待加载队列的请求

            public DateTime reqTime;            //请求时刻, 记录此时间开始其他时间点
            public DateTime coBeginTime;        //成功开始CO加载的时刻

            public DateTime beginTime;          //LoadBundleImpl开始时刻
            public DateTime fileTime;           //读取到文件的时刻
            public DateTime assetBundleTime;    //生成AssetBundle的时刻

            public DateTime loadAllBeginTime;   //开始调用全加载
            public DateTime loadAllEndTime;     //完成全加载

        }

        /// <summary>
        /// One entry per distinct file. counts is the number of RequestLoadRes calls not yet
        /// matched by RemoveLoadRequest. st goes None, Loading, then Loaded or Failed in
        /// LoadCoroutine, or straight to Loaded or Failed on the immediate path.
        /// </summary>
        public class ResRequest
        {
            public string file;
            public LOAD_DIR loadDir;
            public int counts;
            /// <summary>
            /// Passed with the worker's run of LoadBundleImpl. Break() is called on it when the
            /// request is dropped, when all requests are cleared, or when an immediate load takes
            /// over a running one.
            /// </summary>
            public Co.Breaker breaker;
            public Status st;
            public LoadStats loadStats;
            /// <summary>
            /// RequestLoadRes always overwrites this default with the caller's type.
            /// </summary>
            public LOAD_TYPE loadType = LOAD_TYPE.WWWW;

            public bool assetsLoaded = false;       // 标记 objs 只加载一次
            /// <summary>
            /// Filled once, synchronously by CloneLoaded and LoadMainAssetInBundle or
            /// asynchronously by WaitResource. Index 0 is treated as the bundle's main asset.
            /// </summary>
            public UnityEngine.Object[] objs;
        }
        /// <summary>
        /// List order is load order, because FindNoneLoadedRequest takes the first None entry. The
        /// list is public, so outside code can change it too.
        /// </summary>
        public List<ResRequest> mLoadRequests = new List<ResRequest>();
        List<Coroutine> mWorkingCoroutineLst = new List<Coroutine>();

        /// <summary>
        /// Linear search by string equality. RequestLoadRes never adds a second entry for a file it
        /// finds here, so at most one entry matches through that path.
        /// </summary>
        public ResRequest GetRequest(string file)
        {
            for (int i = 0; i < mLoadRequests.Count; i++)
            {
                if (mLoadRequests[i].file == file)
                {
                    return mLoadRequests[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Default of one worker. No worker exists until the first non-immediate request or a
        /// CoCount change.
        /// </summary>
        int mCoCount = 1;

        /// <summary>
        /// 当请求加载时，继续加入后未加载的资源队列，并开始可能的加载流程
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public void RequestLoadRes(string file, LOAD_DIR loadDir, LOAD_TYPE loadType, bool forceDownLoad = false)
        {
            if (string.IsNullOrEmpty(file))
            {
                return;
            }

            ResRequest req = GetRequest(file);
            if (req != null)
            {
                req.counts++;
            }
            else
            {
                req = new ResRequest();
                req.file = file;
                req.loadDir = loadDir;
                req.counts = 1;
                req.breaker = new Co.Breaker();
                req.loadType = loadType;

                if (debugLoadTime)
                {
                    req.loadStats = new LoadStats();
                    req.loadStats.reqTime = System.DateTime.Now;
                    // Records how many queued requests are still None before this one is appended,
                    // which is its place in the wait.
                    req.loadStats.waitingReq = this.NoneLoadedRequestCount;
                }

                // Appended at the end, so workers serve it after every earlier None request.
                mLoadRequests.Add(req);
            }

            if (LogMan.IS_SHOW_DEBUG)
            {
                LogMan.Logout(LogMan.Tag.Debug, "BundleLoader.RequestLoadRes : file-{0}, ref-{1}", file, req.counts);
            }

            // if immediat load, try stop co. and load directly
            if (LOAD_TYPE.IMMEDIAT == loadType)
            {
                // A worker is loading it, so that load is broken and the status reset to None,
                // which lets the synchronous load below run now.
                if (req.st == Status.Loading)
                {
                    req.breaker.Break();
                    req.st = Status.None;
                }

                // Loaded or Failed requests skip the load. LoadBundleFromFileImmediat also returns
                // early if the bundle is already present.
                if (req.st == Status.None)
                {
                    LoadBundleFromFileImmediat(file, loadDir);
                }

                //fix change state
                if (!IsLoaded(file))
                {
                    // The status is recomputed from the bundles map. A Failed request whose file
                    // was stored some other way becomes Loaded, and a Loaded one whose bundle was
                    // unloaded becomes Failed.
                    req.st = Status.Failed;
                }
                else
                {
                    req.st = Status.Loaded;
                }
            }
            else
            {
                //调用线程加载
                UpdateWorkingCoCount();
            }
        }

        /// <summary>
        /// 当不再需要某个资源时，移除请求
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public bool RemoveLoadRequest(string file, bool unloadAllLoadedObjects)
        {
            for (int i = 0; i < mLoadRequests.Count; i++)
            {
                ResRequest req = mLoadRequests[i];
                if (req.file == file)
                {
                    req.counts--;

                    if (LogMan.IS_SHOW_DEBUG)
                    {
                        LogMan.Logout(LogMan.Tag.Debug, "BundleLoader.RemoveLoadRequest : file-{0}, ref-{1}", file, req.counts);
                    }

                    if (req.counts <= 0)
                    {
                        req.breaker.Break();

                        if (req.loadStats != null)
                        {
                            loadedStats[file] = req.loadStats;
                        }

                        // Returning right after RemoveAt means the shifted indices are never read.
                        mLoadRequests.RemoveAt(i);
                        UnloadBundle(req.file, unloadAllLoadedObjects);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 强制清除所有请求
        /// </summary>
        /// <returns></returns>
        public bool RemoveAllRequest()
        {
            for (int i = 0; i < mLoadRequests.Count; i++)
            {
                ResRequest req = mLoadRequests[i];
                req.breaker.Break();
                UnloadBundle(req.file, true);
            }

            // Cleared after the loop, because the loop reads the list.
            mLoadRequests.Clear();
            return true;
        }

        /// <summary>
        /// The request is looked up once. If none exists the coroutine ends at once and does not
        /// start a load. It polls every frame until the status is Loaded or Failed. Contains
        /// compares references, so it also ends when the request was dropped, even if a new request
        /// for the same file was added meanwhile.
        /// </summary>
        public IEnumerator WaitResource(string file, bool doLoadAllAssets)
        {
            ResRequest req = GetRequest(file);
            // Yields every frame until the request reaches a final state. If the request is
            // removed in the meantime, the wait ends.
            while (req != null)
            {
                if (!mLoadRequests.Contains(req))
                {
                    yield break;
                }

                if (req.st == Status.Loaded || req.st == Status.Failed)
                {
                    break;
                }
                yield return null;
            }

            if (req == null)
            {
                yield break;
            }

            // A Failed request has no bundle and ends here. This path does not check assetsLoaded,
            // so each call with doLoadAllAssets issues a fresh LoadAllAssetsAsync and replaces
            // objs.
            if (doLoadAllAssets)
            {
                AssetBundle ab = Get(file);
                if (ab == null)
                {
                    yield break;
                }

                LoadStats loadStat = null;
                // Stats are stamped only if debugLoadTime is still on when the wait ends.
                if (debugLoadTime)
                {
                    loadStat = req.loadStats;
                }
                if (loadStat != null)
                {
                    loadStat.loadAllBeginTime = System.DateTime.Now;
                }

                AssetBundleRequest loadReq = ab.LoadAllAssetsAsync();
                yield return loadReq;

                req.objs = loadReq.allAssets;
                req.assetsLoaded = true;

                if (loadStat != null)
                {
                    loadStat.loadAllEndTime = System.DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Returns the first None request in list order. A Failed request is never None again on
        /// this path, so workers do not retry it.
        /// </summary>
        ResRequest FindNoneLoadedRequest()
        {
            //按顺序准备加载
            for (int i = 0; i < mLoadRequests.Count; i++)
            {
                if (Status.None == mLoadRequests[i].st)
                {
                    return mLoadRequests[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Counted by a full scan on each read. It feeds waitingReq and the debug dump in
        /// LoadBundleImpl.
        /// </summary>
        public int NoneLoadedRequestCount
        {
            get
            {
                int iCnt = 0;
                for (int i = 0; i < mLoadRequests.Count; i++)
                {
                    if (Status.None == mLoadRequests[i].st)
                    {
                        iCnt++;
                    }
                }

                return iCnt;
            }
        }

        /// <summary>
        /// Runs once per worker and never returns. Each pass waits while the SceneLoader instance
        /// reports IsLoading, so no new load starts during a scene load. It then takes one None
        /// request, or idles a frame when there is none.
        /// </summary>
        IEnumerator LoadCoroutine()
        {
            // Created once per worker and passed to every run. Its exception field is checked
            // after each load.
            Co.InnerException e = new Co.InnerException();
            while (true)
            {
                while (Bean<SceneLoader>.Instance.IsLoading)
                {
                    yield return null;
                }

                ResRequest req = FindNoneLoadedRequest();
                if (req != null)
                {
                    // Set before the first yield, so another worker scanning the list skips this
                    // request.
                    req.st = Status.Loading;

                    try
                    {
                        // The file is recorded with ResourceMan before loading, whether or not the
                        // load later succeeds.
                        Bean<ResourceMan>.Instance.AddRecordRes(req.loadDir, req.file);

                        if (req.loadStats != null)
                        {
                            req.loadStats.coBeginTime = System.DateTime.Now;
                        }

                        yield return Co.RecersivePerformTask(LoadBundleImpl(req.file, req.loadDir, req.loadType), req.breaker, e);
                        if (e.exception != null)
                        {
                            LogMan.Logout(LogMan.Tag.Error, "BundleLoader exception : {0},{1}", e.exception.ToString(), req.file);
                        }
                    }
                    finally
                    {
                        // The outcome comes only from the bundles map. An exception, a break or a
                        // missing file all end as Failed, and a file stored by another path ends
                        // as Loaded.
                        if (!IsLoaded(req.file))
                        {
                            req.st = Status.Failed;
                        }
                        else
                        {
                            req.st = Status.Loaded;
                        }
                    }
                }
                else
                {
                    // With nothing to load, the worker waits a frame instead of rescanning in the
                    // same frame.
                    yield return null;
                }

                req = null;
            }
        }

        /// <summary>
        /// 复制出特定类型组件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T CastOrGetComponent<T>(UnityEngine.Object obj) where T : UnityEngine.Object
        {
            if (typeof(T).IsSubclassOf(typeof(Component))
                && obj is GameObject)
            {
                return (obj as GameObject).GetComponent(typeof(T)) as T;
            }
            else if (obj is T)
            {
                return obj as T;
            }
            return null;
        }

        /// <summary>
        /// 复制第一个资源引用
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="file"></param>
        /// <returns></returns>
        public T CloneLoaded<T>(string file) where T : UnityEngine.Object
        {
            if (!IsLoaded(file))
            {
                return null;
            }

            AssetBundle ab = Get(file);
            var req = GetRequest(file);
            if (null != ab && req != null)
            {
                //record stats
                LoadStats loadStat = null;
                if (debugLoadTime)
                {
                    loadStat = req.loadStats;
                }

                //load objs
                UnityEngine.Object[] objs = null;
                if (req.assetsLoaded)
                {
                    objs = req.objs;
                }
                else
                {
                    //record stats
                    if (loadStat != null)
                    {
                        loadStat.loadAllBeginTime = System.DateTime.Now;
                    }

                    req.objs = ab.LoadAllAssets();              //直接强制加载所有资源,取第一个显示
                    req.assetsLoaded = true;
                    objs = req.objs;

                    //record stats
                    if (loadStat != null)
                    {
                        loadStat.loadAllEndTime = System.DateTime.Now;
                    }
                }

                if (null != objs && objs.Length > 0)
                {
                    UnityEngine.Object obj = UnityEngine.GameObject.Instantiate(objs[0]) as UnityEngine.Object;
                    T refObj = CastOrGetComponent<T>(obj);
                    if (refObj == null)
                    {
                        LogMan.Logout(LogMan.Tag.Error, "CloneLoaded {0} fail: can not cast or get component from {1} to {2}", file, obj.name, typeof(T).Name);
                        GameObject.Destroy(obj);
                        return null;
                    }

                    return refObj;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when there is no key. UnloadBundle depends on this, so unloading an unknown
        /// file does nothing.
        /// </summary>
        public AssetBundle Get(string file)
        {
            if (!IsLoaded(file))
            {
                return null;
            }
            return bundles[file];
        }

        public bool IsLoaded(string file)
        {
            return bundles.ContainsKey(file);
        }

        /// <summary>
        /// Loads without yielding. When stats exist, every early time mark is stamped with the same
        /// moment, so the logged wait and file intervals come out near zero. It does not read
        /// ForceLoadType, loadingBundles or bundlesCR, so it can run while an async load of the
        /// same file is still pending. Exceptions are logged as warnings and not rethrown.
        /// </summary>
        public void LoadBundleFromFileImmediat(string file, LOAD_DIR loadDir)
        {
            LoadStats loadStats = null;
            if (debugLoadTime)
            {
                ResRequest req = this.GetRequest(file);
                if (req != null)
                {
                    loadStats = req.loadStats;
                }
            }

            try
            {
                if (loadStats != null)
                {
                    loadStats.loadType = LOAD_TYPE.IMMEDIAT;
                    loadStats.coBeginTime = System.DateTime.Now;
                    loadStats.beginTime = System.DateTime.Now;
                    loadStats.fileTime = System.DateTime.Now;
                }

                //不再重复加载
                if (IsLoaded(file))
                {
                    // The early return also skips the later stat stamps.
                    return;
                }

                string path = string.Empty;
                // GLOBAL treats the file itself as the path. PREFAB and SCENE resolve it through
                // AppConfig.path.GetPrefabFile. An empty result skips the load, so the file stays
                // absent and the caller marks the request Failed.
                if (loadDir == LOAD_DIR.GLOBAL)
                {
                    path = file;
                }
                else if (loadDir == LOAD_DIR.PREFAB
                        || loadDir == LOAD_DIR.SCENE)
                {
                    AppConfig.path.GetPrefabFile(file, out path);
                }

                //load bundle file
                AssetBundle bundleLoaded = null;
                if (!string.IsNullOrEmpty(path))
                {
                    bundleLoaded = AssetBundle.LoadFromFile(path);
                }

                if (bundles.ContainsKey(file) && bundles[file] != null)
                {
                    LogMan.Logout(LogMan.Tag.Error, "Override bundle file {0}, without unload", file);
                    bundles[file].Unload(false);
                }

                //success
                if (bundleLoaded != null)
                {
                    // A failed load leaves the map untouched, so the file still reads as not
                    // loaded.
                    bundles[file] = bundleLoaded;
                    if (LogMan.IS_SHOW_DEBUG)
                    {                    
                        LogMan.Logout(LogMan.Tag.Debug, "LoadBundleFromFileImmediat assetbundle: {0}", file);
                    }
                }

                //record stats
                if (loadStats != null)
                {
                    loadStats.assetBundleTime = System.DateTime.Now;
                    loadStats.loadAllBeginTime = System.DateTime.Now;
                    loadStats.loadAllEndTime = System.DateTime.Now;
                }
            }
            catch (Exception e)
            {
                LogMan.Logout(LogMan.Tag.Warning, "LoadBundleFromFileImmediat Exception : {0}, {1}", file, e.Message);
            }
        }

        /// <summary>
        /// The worker's loading step. It returns early if the file is already present, waits while
        /// another run handles the same file, and checks again. It then resolves the path and cache
        /// version, which may involve an addon download. Next it reads the bundle through WWW or
        /// LoadFromFileAsync and stores it in bundles. The finally block releases the file in
        /// loadingBundles and decides what to do with any pending create request.
        /// </summary>
        public IEnumerator LoadBundleImpl(string file, LOAD_DIR loadDir, LOAD_TYPE loadType)
        {
            LoadStats loadStats = null;
            if (debugLoadTime)
            {
                ResRequest req = this.GetRequest(file);
                if (req != null)
                {
                    loadStats = req.loadStats;
                }
            }

            bool bDebug = LogMan.IS_SHOW_DEBUG;
            if (bDebug)
            {
                LogMan.Logout(LogMan.Tag.Log, "LoadBundleImpl begin : {0}, type : {1}", file, loadType);
            }

            if (IsLoaded(file))
            {
                yield break;
            }

            // LoadBundleImpl is public and can also be started outside the workers. This wait
            // keeps concurrent runs for one file to a single load.
            while (loadingBundles.Contains(file))
            {
                yield return null;
            }

            //不再重复加载
            if (IsLoaded(file))
            {
                yield break;
            }

            // Also set true when the attempt ends for a known reason, such as an empty path or a
            // WWW error. It stays false if the body is left by an escaping exception or by the
            // enumerator being disposed while suspended. The finally block reads it to decide
            // whether to keep a pending create request.
            bool finish = false;     //加载是否结束
            // The version given to LoadFromCacheOrDownload. It stays 0 for GLOBAL files and for
            // path types the switch does not list.
            int iVersion = 0;

            try
            {
                // Added inside the try, so the finally always removes it, even when the run is cut
                // short.
                loadingBundles.Add(file);

                if (ForceLoadType != LOAD_TYPE.NONE
                    && ForceLoadType != LOAD_TYPE.IMMEDIAT)
                {
                    loadType = ForceLoadType;
                }

                if (loadStats != null)
                {
                    loadStats.loadType = loadType;
                    loadStats.beginTime = System.DateTime.Now;
                }

                // This default is used only inside the PREFAB and SCENE branch, where
                // GetPrefabFile replaces it.
                ConfPath.PATH_TYPE pathType = ConfPath.PATH_TYPE.INIT_APP;
                string path = string.Empty;
                if (loadDir == LOAD_DIR.GLOBAL)
                {
                    path = file;
                }
                else if (loadDir == LOAD_DIR.PREFAB
                            || loadDir == LOAD_DIR.SCENE)
                {
                    pathType = AppConfig.path.GetPrefabFile(file, out path);

                    // When the resolver reports the addon file as absent and addon splitting is
                    // on, the run waits for that prefab's addon download. It then uses the
                    // download location. If a file exists there, the path type becomes
                    // EXTERNAL_ADDON_DOWNLOAD so the addon version applies.
                    if (pathType == ConfPath.PATH_TYPE.ADDON_NONE
                        && ResourceAddonMan.AddonSplit)
                    {
                        yield return Bean<ResourceAddonMan>.Instance.DownloadPrefab(file);

                        path = AppConfig.path.GetPrefabFile_AddonDownload(file);
                        if (System.IO.File.Exists(path))
                        {
                            pathType = ConfPath.PATH_TYPE.EXTERNAL_ADDON_DOWNLOAD;
                        }
                    }

                    if (bDebug)
                    {
                        LogMan.Logout(LogMan.Tag.Log, "LoadBundleImpl GetPrefabFile : {0}, pathType : {1}, filePath : {2}", file, pathType, path);
                    }

                    //determine the version of bundled assets
                    switch (pathType)
                    {
                        // Unity's cache keys a bundle by URL and version, and this version changes
                        // with where the file lives. App-bundled files use the app version,
                        // external files the resource version, and both addon kinds the addon
                        // resource version.
                        case ConfPath.PATH_TYPE.INIT_APP:
                            {
                                iVersion = Bean<AppMananger>.Instance.AppVersion.IndentifyVersion;
                                break;
                            }
                        case ConfPath.PATH_TYPE.EXTERNAL:
                            {
                                iVersion = Bean<AppMananger>.Instance.ResVersion.IndentifyVersion;
                                break;
                            }
                        case ConfPath.PATH_TYPE.EXTERNAL_ADDON:
                        case ConfPath.PATH_TYPE.EXTERNAL_ADDON_DOWNLOAD:
                            {
                                //当前下载的ADDON包版本使用此版本
                                iVersion = Bean<AppMananger>.Instance.ResAddonVersion.IndentifyVersion;
                                break;
                            }

                        default:
                            iVersion = 0;
                            break;
                    }

                    // With no path there is nothing to read. finish is set so the finally drops
                    // any stale create request, and the request ends Failed.
                    if (string.IsNullOrEmpty(path))
                    {
                        finish = true;
                        yield break;
                    }
                }

                if (loadType == LOAD_TYPE.WWWW)
                {
                    WWW wwwRequest = null;
                    // On Windows and in the editor a plain WWW reads the path with no cache or
                    // version. Other platforms use the versioned cache and first wait for it to be
                    // ready.
                    if (Platform.Win == PlatformInfo.Platform || PlatformInfo.IsEditor)
                    {
                        wwwRequest = new WWW(Util.FormatAssetbundleFullPath(path));
                    }
                    else
                    {
                        //must use caching.ready for assetbundle
                        while (!Caching.ready)
                        {
                            if (bDebug)
                            {
                                LogMan.Logout(LogMan.Tag.Debug, "LoadBundleImpl Caching not ready, {0}", file);
                            }

                            if (!WaitCaching)
                            {
                                // Leaves the wait on the first frame the cache is not ready; the
                                // download below then starts anyway.
                                break;
                            }

                            yield return null;
                        }

                        // Checked again because the frames spent waiting give another path time to
                        // store the file.
                        if (IsLoaded(file))
                        {
                            yield break;
                        }
                        else
                        {
                            if (LogMan.IS_SHOW_DEBUG)
                            {                                
                                LogMan.Logout(LogMan.Tag.Debug, "LoadBundleImpl {0}--{1}: abVersion-{2}, CacheReady-{3}", file, AppPathInit.InitDataFolder, iVersion, Caching.ready);
                            }

                            // Loads from the cache if this URL is cached at iVersion; otherwise it
                            // downloads and caches the file.
                            wwwRequest = WWW.LoadFromCacheOrDownload(Util.FormatAssetbundleFullPath(path), iVersion);
                        }
                    }

                    // Unlike finish, ended only feeds the debug dump in the finally below.
                    bool ended = false;     //只有已经完成的请求，才能取值进行处理
                    try
                    {
                        if (bDebug)
                        {
                            LogMan.Logout(LogMan.Tag.Log, "LoadBundleImpl wait www : " + file);
                        }

                        // The WWW result is polled once per frame.
                        while (!wwwRequest.isDone)
                        {
                            yield return null;
                        }

                        if (wwwRequest.error != null)
                        {
                            // On error nothing is stored, so the request ends Failed. The IsLoaded
                            // check only notes that another path stored the file in the meantime.
                            LogMan.Logout(LogMan.Tag.Warning, "LoadBundleImpl: LoadAssetBundle fail. {0} {1}", file, wwwRequest.error);

                            if (IsLoaded(file))
                            {
                                LogMan.Logout(LogMan.Tag.Warning, "LoadBundleImpl: LoadAssetBundle fail, repeat load {0}", file);
                            }

                            finish = true;
                        }
                        else
                        {
                            if (loadStats != null)
                            {
                                loadStats.fileTime = System.DateTime.Now;
                            }

                            if (bDebug)
                            {
                                LogMan.Logout(LogMan.Tag.Log, "LoadBundleImpl finish www {0}, CacheReady-{1}", file, Caching.ready);
                            }

                            //最好前面有判断和处理逻辑
                            if (bundles.ContainsKey(file) && bundles[file] != null)
                            {
                                // Reached when another path stored this file while the WWW was in
                                // flight. The older bundle is unloaded with false, so objects
                                // already taken from it stay alive, and the new bundle replaces it
                                // below.
                                LogMan.Logout(LogMan.Tag.Error, "LoadBundleImpl Override {0}, without unload", file);
                                bundles[file].Unload(false);
                            }                        

                            //load bundle
                            try
                            {
                                // Reading assetBundle can throw, hence the inner try. A failure is
                                // logged and the run goes on, so the WWW is still disposed in the
                                // finally.
                                if (wwwRequest.assetBundle != null)
                                {
                                    bundles[file] = wwwRequest.assetBundle;

                                    if (LogMan.IS_SHOW_DEBUG)
                                    {                                    
                                        LogMan.Logout(LogMan.Tag.Debug, "LoadBundleImpl www.assetbundle: {0}, CacheReady-{1}", file, Caching.ready);
                                    }
                                }
                                else
                                {
                                    LogMan.Logout(LogMan.Tag.Error, "LoadBundleImpl www.assetBundle is null {0}, CacheReady-{1}", file, Caching.ready);
                                }
                            }
                            catch (Exception e)
                            {
                                LogMan.Logout(LogMan.Tag.Exception, "LoadBundleImpl www.assetBundle Exception {0}, {1}, CacheReady-{2}", file, e.Message, Caching.ready);
                            }

                            if (loadStats != null)
                            {
                                loadStats.assetBundleTime = System.DateTime.Now;
                                loadStats.loadAllBeginTime = System.DateTime.Now;
                                loadStats.loadAllEndTime = System.DateTime.Now;
                            }

                            ended = true;       //结束判断置位，因为ebundle还未加载就切换场景，会导致score丢失文件
                            if (bDebug)
                            {
                                LogMan.Logout(LogMan.Tag.Log, "LoadBundleImpl finished. {0}, CacheReady-{1}", file, Caching.ready);
                            }
                        }
                    }
                    finally
                    {
                        // The dump shows this loader's counters next to other loaders' counters,
                        // to show what was busy when a WWW load did not finish.
                        if (bDebug && !ended)
                        {
                            LogMan.Logout(LogMan.Tag.Debug, "LoadBundleImpl not ended {9}, loading: BundleLoader {0}-{1}-{2}-{3}, LoadingCo {4}-{5}-{6}, RunningCo-{7}, CoRe-{8}",
                                                Bean<BundleLoader>.Instance.CoCount,
                                                Bean<BundleLoader>.Instance.WorkingCoCount,
                                                Bean<BundleLoader>.Instance.LoadingQueueCount,
                                                Bean<BundleLoader>.Instance.NoneLoadedRequestCount,
                                                LoadingCoroutine.CoCount,
                                                LoadingCoroutine.WorkingCoCount,
                                                LoadingCoroutine.LoadingQueueCount,
                                                Singleton<AppCoroutineHost>.Instance.TaskCount,
                                                Co.RunningCoroutine,
                                                file
                                );
                        }

                        // The WWW is disposed on success, on error, and when the run is cut short
                        // while suspended.
                        if (wwwRequest != null)
                        {
                            if (bDebug)
                            {
                                LogMan.Logout(LogMan.Tag.Debug, "LoadBundleImpl WWW.Dispose. ended-{0}, file-{1}, isDone-{2}", ended, file, wwwRequest.isDone);
                                LogMan.Logout(LogMan.Tag.Debug, "LoadBundleImpl Caching : enable-{0}, ready-{1}, spaceFree-{2}, spaceOccupied-{3}", Caching.enabled, Caching.ready, Caching.spaceFree, Caching.spaceOccupied);
                            }

                            wwwRequest.Dispose();

                            if (bDebug)
                            {
                                LogMan.Logout(LogMan.Tag.Debug, "LoadBundleImpl WWW.Dispose after. file-{0}", file);
                            }

                            wwwRequest = null;
                        }
                    }
                }
                else if (loadType == LOAD_TYPE.LOADFROMFILE)
                {
                    if (bDebug)
                    {
                        LogMan.Logout(LogMan.Tag.Log, "LoadBundleImpl wait bundleLoadRequest : " + file);
                    }
                    AssetBundleCreateRequest bundleLoadReq = null;
                    // Reuses a create request left by an earlier interrupted attempt, so the file
                    // is not opened a second time.
                    if (bundlesCR.ContainsKey(file))
                    {
                        bundleLoadReq = bundlesCR[file];
                    }
                    else
                    {
                        bundleLoadReq = AssetBundle.LoadFromFileAsync(path);
                        bundlesCR[file] = bundleLoadReq;
                    }
                    while (bundleLoadReq != null && !bundleLoadReq.isDone)
                    {
                        yield return null;
                    }

                    if (loadStats != null)
                    {
                        loadStats.fileTime = System.DateTime.Now;
                    }

                    if (bDebug)
                    {
                        LogMan.Logout(LogMan.Tag.Log, "LoadBundleImpl finish bundleLoadRequest : " + file);
                    }

                    //最好前面有判断和处理逻辑
                    if (bundles.ContainsKey(file) && bundles[file] != null)
                    {
                        LogMan.Logout(LogMan.Tag.Error, "LoadBundleImpl Override {0}, without unload", file);
                        bundles[file].Unload(false);
                    }

                    // A null result stores nothing and logs nothing here, and the worker then
                    // marks the request Failed.
                    if (bundleLoadReq.assetBundle != null)
                    {
                        bundles[file] = bundleLoadReq.assetBundle;

                        if (LogMan.IS_SHOW_DEBUG)
                        {
                            LogMan.Logout(LogMan.Tag.Debug, "LoadBundleImpl bundleLoadRequest.assetbundle: {0}", file);
                        }
                    }

                    if (loadStats != null)
                    {
                        loadStats.assetBundleTime = System.DateTime.Now;
                        loadStats.loadAllBeginTime = System.DateTime.Now;
                        loadStats.loadAllEndTime = System.DateTime.Now;
                    }

                    if (bDebug)
                    {
                        LogMan.Logout(LogMan.Tag.Log, "LoadBundleImpl finished. {0}", file);
                    }

                    bundleLoadReq = null;
                }

                // Reached only when either branch, or neither, ran to its end without leaving
                // early.
                finish = true;
                path = null;
            }
            finally
            {
                // Removing the file here releases any other run waiting on it.
                loadingBundles.Remove(file);

                // The saved create request is dropped when it is null, when the attempt finished,
                // or when the file is already loaded. After an interruption, a request that
                // already produced a bundle has it unloaded fully and is dropped. One not yet done
                // is kept. For example, if a request is removed during LoadFromFileAsync and the
                // file is requested again later, that new run awaits the same create request.
                if (bundlesCR.ContainsKey(file))
                {
                    var cr = bundlesCR[file];
                    if (cr == null
                        || finish
                        || IsLoaded(file))
                    {
                        bundlesCR.Remove(file);
                    }
                    else
                    {
                        if (cr.assetBundle != null)
                        {
                            cr.assetBundle.Unload(true);    //强制卸载

                            bundlesCR.Remove(file);

                            LogMan.Logout(LogMan.Tag.Log, "LoadBundleImpl finally assetBundle.Unload: {0}", file);
                        }
                        else
                        {
                            LogMan.Logout(LogMan.Tag.Log, "LoadBundleImpl finally breaked : {0}, save AssetBundleCreateRequest", file);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Strips directory and extension, so a key such as a/b.unity3d prints as b, one per line
        /// after the count. LoadedFiles builds a new array on each access inside the loop.
        /// </summary>
        public string GetFormatLoadedAB()
        {
            string[] fileLen = new string[LoadedFiles.Length];
            for (int i = 0; i < fileLen.Length; i++)
            {
                fileLen[i] = Path.GetFileNameWithoutExtension(LoadedFiles[i]);
            }
            string format = string.Format("Loaded AB: {0} \n{1}", fileLen.Length, string.Join("\n", fileLen));
            return format;
        }

        /// <summary>
        /// One line per request as [count][status]: name-number of cached assets; for example
        /// [2][Loaded]: hero-5. A null entry leaves an empty line.
        /// </summary>
        public string GetFormatRequestAB()
        {
            List<ResRequest> reqLst = mLoadRequests;

            string[] format = new string[reqLst.Count];
            for (int i = 0; i < reqLst.Count; ++i)
            {
                ResRequest req = reqLst[i];
                if (req != null)
                {
                    format[i] = string.Format("[{0}][{1}]: {2}-{3}", req.counts, req.st.ToString(), Path.GetFileNameWithoutExtension(req.file), req.objs != null ? req.objs.Length : 0);
                }
            }
            return string.Format("Reqed AB: {0} \n{1}", mLoadRequests.Count, string.Join("\n", format));
        }


        /// <summary>
        /// Logs the two summaries, then a timing line for each Loaded request that has stats, then
        /// one for each dropped request kept in loadedStats. The intervals are: wait1 from request
        /// to worker start, wait2 from worker start to load start, file, ab, loadAsset, and all
        /// from request to the end of the asset load. The first set prints the full file key; the
        /// second prints only the name.
        /// </summary>
        public void LogoutLoadInfo()
        {
            LogMan.Logout(LogMan.Tag.Info, GetFormatLoadedAB());
            LogMan.Logout(LogMan.Tag.Info, GetFormatRequestAB());

            for (int i = 0; i < mLoadRequests.Count; ++i)
            {
                ResRequest req = mLoadRequests[i];
                if (req != null && req.st == Status.Loaded)
                {
                    var sts = req.loadStats;
                    if (sts != null)
                    {
                        string file = req.file;

                        LogMan.Logout(LogMan.Tag.Log, "AB_Save req={0:H:mm:ss.ff}\t wait1={1:f0}\t wait2={2:f0}\t file={3:f0}\t ab={4:f0}\t loadAsset={5:f0}\t all={6:f0}\t loadType={7}\t queue={8}\t {9}",
                                                sts.reqTime,
                                                (new TimeSpan(sts.coBeginTime.Ticks - sts.reqTime.Ticks)).TotalMilliseconds,
                                                (new TimeSpan(sts.beginTime.Ticks - sts.coBeginTime.Ticks)).TotalMilliseconds,
                                                (new TimeSpan(sts.fileTime.Ticks - sts.beginTime.Ticks)).TotalMilliseconds,
                                                (new TimeSpan(sts.assetBundleTime.Ticks - sts.fileTime.Ticks)).TotalMilliseconds,
                                                (new TimeSpan(sts.loadAllEndTime.Ticks - sts.loadAllBeginTime.Ticks)).TotalMilliseconds,
                                                (new TimeSpan(sts.loadAllEndTime.Ticks - sts.reqTime.Ticks)).TotalMilliseconds,
                                                sts.loadType.ToString(), sts.waitingReq, file
                            );
                    }
                }
            }

            foreach (var item in loadedStats)
            {
                if (item.Value != null)
                {
                    var file = Path.GetFileNameWithoutExtension(item.Key);
                    var sts = item.Value;

                    LogMan.Logout(LogMan.Tag.Log, "AB_Save req={0:H:mm:ss.ff}\t wait1={1:f0}\t wait2={2:f0}\t file={3:f0}\t ab={4:f0}\t loadAsset={5:f0}\t all={6:f0}\t loadType={7}\t queue={8}\t {9}",
                                                sts.reqTime,
                                                (new TimeSpan(sts.coBeginTime.Ticks - sts.reqTime.Ticks)).TotalMilliseconds,
                                                (new TimeSpan(sts.beginTime.Ticks - sts.coBeginTime.Ticks)).TotalMilliseconds,
                                                (new TimeSpan(sts.fileTime.Ticks - sts.beginTime.Ticks)).TotalMilliseconds,
                                                (new TimeSpan(sts.assetBundleTime.Ticks - sts.fileTime.Ticks)).TotalMilliseconds,
                                                (new TimeSpan(sts.loadAllEndTime.Ticks - sts.loadAllBeginTime.Ticks)).TotalMilliseconds,
                                                (new TimeSpan(sts.loadAllEndTime.Ticks - sts.reqTime.Ticks)).TotalMilliseconds,
                                                sts.loadType.ToString(), sts.waitingReq, file
                            );
                }
            }
        }

        /// <summary>
        /// Works like CloneLoaded and shares its asset cache, but returns objs[0] itself without
        /// instantiating it. The result is null if the bundle is missing, there is no request, or
        /// the bundle has no assets.
        /// </summary>
        public UnityEngine.Object LoadMainAssetInBundle(string file)
        {
            if (!IsLoaded(file))
            {
                return null;
            }

            AssetBundle ab = Get(file);
            var req = GetRequest(file);
            if (null != ab && req != null)
            {
                //record stats
                LoadStats loadStat = null;
                if (debugLoadTime)
                {
                    loadStat = req.loadStats;
                }

                //load objs
                UnityEngine.Object[] objs = null;
                if (req.assetsLoaded)
                {
                    objs = req.objs;
                }
                else
                {
                    //record stats
                    if (loadStat != null)
                    {
                        loadStat.loadAllBeginTime = System.DateTime.Now;
                    }

                    req.objs = ab.LoadAllAssets();              //直接强制加载所有资源,取第一个显示
                    req.assetsLoaded = true;
                    objs = req.objs;

                    //record stats
                    if (loadStat != null)
                    {
                        loadStat.loadAllEndTime = System.DateTime.Now;
                    }
                }

                if (null != objs && objs.Length > 0)
                {
                    return objs[0];
                }
            }
            return null;
        }

        /// <summary>
        /// Every loaded bundle is unloaded with true, destroying its objects, and the map is
        /// cleared. Create requests still in bundlesCR are those kept after an interruption. A
        /// finished one has its bundle unloaded too, with `if (ab)` using Unity's object test to
        /// skip destroyed bundles. Unfinished ones are simply dropped from the map.
        /// </summary>
        public void UnloadAllBundles()
        {
            foreach (AssetBundle ab in bundles.Values)
            {
                if (LogMan.IS_SHOW_DEBUG)
                {
                    LogMan.Logout(LogMan.Tag.Debug, "UnloadAllBundles UnloadBundle Unload : {0}", ab.name);
                }
                ab.Unload(true);
            }
            bundles.Clear();

            foreach (AssetBundleCreateRequest createReq in bundlesCR.Values)
            {
                if (createReq != null && createReq.isDone)
                {
                    AssetBundle ab = createReq.assetBundle;
                    if (ab)
                    {
                        if (LogMan.IS_SHOW_DEBUG)
                        {                            
                            LogMan.Logout(LogMan.Tag.Debug, "UnloadAllBundles AssetBundleCreateRequest.assetbundle Unload : {0}", ab.name);
                        }
                        ab.Unload(true);
                    }
                }
            }
            bundlesCR.Clear();
        }

        /// <summary>
        /// The path argument is the same key used in bundles. A failed Unload is logged and the key
        /// is removed anyway. Requests are not touched, so one can still read Loaded while Get
        /// returns null for its file.
        /// </summary>
        public void UnloadBundle(string path, bool unloadAllLoadedObjects)
        {
            AssetBundle assetBundle = Get(path);
            if (assetBundle != null)
            {
                if (LogMan.IS_SHOW_DEBUG)
                {
                    LogMan.Logout(LogMan.Tag.Debug, "UnloadBundle Unload : {0} unloadAllLoadedObjects : {1}", path, unloadAllLoadedObjects);
                }

                try
                {
                    assetBundle.Unload(unloadAllLoadedObjects);
                }
                catch (System.Exception e)
                {
                    LogMan.Logout(LogMan.Tag.Exception, "UnloadBundle Exception : {0}, {1}", path, e.Message);
                }
                
                bundles.Remove(path);
            }
        }

        /// <summary>
        /// GLOBAL uses the file string directly as the path. PREFAB and SCENE are resolved the same
        /// way through AppConfig.path.GetPrefabFile in both load paths.
        /// </summary>
        public enum LOAD_DIR
        {
            PREFAB,
            GLOBAL,
            SCENE,
        }

    }
}
