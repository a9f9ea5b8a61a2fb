/*
 * Keeps one inactive template object per asset-bundle file and hands out live copies of it,
 * counting the live copies so that idle templates and their bundle requests can be released later.
 * A load coroutine finds or creates the file's RefReason entry and waits if another caller is
 * already loading that file. Otherwise it asks BundleLoader for the bundle and its dependencies,
 * clones the main asset into a template parked under a hidden holder, and instantiates the
 * caller's copy tagged with an ObjectTracer key. OnDestroyGameObj lowers the count, and Update
 * periodically runs ClearCache, which destroys templates left unused longer than the
 * memory-dependent cache time and releases their requests. A DFObjectsPool is checked before
 * bundle work, and a startup coroutine loads global shaders, a shader warm-up, the main camera and
 * persistent HUD templates; Init must run first for the dependency and pool features to do
 * anything.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace EvteVex
{
    /// <summary>
    /// Singleton reached as Bean&lt;ResourceMan&gt;.Instance; the cache list, the pool and the
    /// globally loaded objects below are shared by every loading coroutine that runs on it.
    /// </summary>
    public class ResourceMan : Bean<ResourceMan>
    {
        /// <summary>
        /// Bookkeeping for one bundle file in the template cache; entries are looked up by file,
        /// and RequestLoadRes adds one only when none is found.
        /// </summary>
        public sealed class RefReason
        {
            /// <summary>
            /// Lookup key, also used for BundleLoader requests and as the ObjectTracer key written
            /// on every copy.
            /// </summary>
            public string  file;
            /// <summary>
            /// Live copies counted by the loaders, CloneGameObj and GameObjectInstantiate, and
            /// lowered by OnDestroyGameObj; ClearCache removes the entry only at zero or below.
            /// </summary>
            public int counts;
            /// <summary>
            /// Set to the creation time, then reset whenever counts drops to zero or below;
            /// ClearCache measures idle time from it.
            /// </summary>
            public float lastOptTime;
            /// <summary>
            /// Loading makes later requesters poll until it changes; Loaded means gameObj holds the
            /// template; Failed makes further requests get null until ClearCache drops the entry;
            /// UnLoad lets the next request retry.
            /// </summary>
            public Status st;
            /// <summary>
            /// Inactive template kept under CachContainer; callers receive instances of it, never
            /// the template itself.
            /// </summary>
            public GameObject gameObj;
            public bool isUIItem;
            /// <summary>
            /// Bone names read from a skin bundle's StringHolder; only LoadSkin sets them.
            /// </summary>
            public string[] bones;
            /// <summary>
            /// ClearCache skips entries with this flag, so their templates stay until Clear; set
            /// only when the entry is first created.
            /// </summary>
            public bool persistent;
        }

        /// <summary>
        /// Searched linearly by file name; ClearCache and RemoveCachedGameObj remove entries from
        /// it.
        /// </summary>
        private List<RefReason> cachedGameObjs = new List<RefReason>();
        /// <summary>
        /// When false, CacheTime reports 0 so idle templates go on the next clear, and recycled
        /// objects are destroyed or disposed instead of pooled; OnEnterGameWorld sets it back to
        /// true.
        /// </summary>
        public bool Cache = true;
        /// <summary>
        /// Filled from the first global asset bundle by ReadGlobalAssets and read through
        /// FindShader.
        /// </summary>
        public Dictionary<string, Shader> DicShaders = new Dictionary<string, Shader>();
        /// <summary>
        /// Time of the last periodic ClearCache run in Update.
        /// </summary>
        private float mLastClearCacheTime = 0.0f;
        /// <summary>
        /// Time of the last unused-asset unload; both the cooldown in UnloadUnused and the periodic
        /// check in Update measure from it.
        /// </summary>
        private float mLastUnloadTime = 0.0f;
        private const string SHADER_VARIANT_FILE = "shader_variant";
        public const string MAIN_CAMERA_FILE = "util_main_cam";
        /// <summary>
        /// Supplies a bundle's dependency list; while null, before Init, every dependent request,
        /// wait and release is skipped.
        /// </summary>
        BundleDependency bundleDependency;
        public int externalResCopied = 0;
        public int externalResSum = 0;

        private GameObject mPateTop;
        private GameObject mPateAttack;
        private GameObject mPateCrit;
        private GameObject mPateCrue;
        private GameObject mPateSelfAttack;
        private GameObject mPateSelfEffect;
        private GameObject mPateEffect;
        private GameObject mPateSelfCrit;
        private GameObject mMainCamera;
        /// <summary>
        /// Checked before any bundle load and fed by RecycleObject and RecycleDisposable; null
        /// until Init.
        /// </summary>
        public DFObjectsPool mCachedPool;
        /// <summary>
        /// Backing field for CachContainer; Clear resets it to null so a new holder is made on
        /// demand.
        /// </summary>
        private GameObject cachContainer;
        public GameObject MainCamera
        {
            get
            { return mMainCamera; }
        }
        /// <summary>
        /// Seconds an unreferenced template may stay cached, read from the constant config for the
        /// device's memory tier; 0 when Cache is off or no tier matches, which lets ClearCache drop
        /// idle entries at once.
        /// </summary>
        public int CacheTime
        {
            get 
            {
                if (Cache == true)
                {
                    if (DFSystemInfo.IsHighMemory)
                    {
                        return DataContainer.Instance.getConstCfg().CachTimeHigh;
                    }
                    else if (DFSystemInfo.IsMidMemory)
                    {
                        return DataContainer.Instance.getConstCfg().CachTimeMid;
                    }
                    else if (DFSystemInfo.IsLowMemory)
                    {
                        return DataContainer.Instance.getConstCfg().CachTimeLow;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Created on first use, so loads after Clear rebuild it; templates are parented here while
        /// inactive.
        /// </summary>
        private GameObject CachContainer
        {
            get
            {
                if (cachContainer == null)
                {
                    cachContainer = Util.CreateGameObject("CachContainer", 0, 0, true);
                }
                return cachContainer;
            }
        }

        /// <summary>
        /// Yields BundleLoader's wait for the file, passing doLoadAllAssets through; LoadSkin
        /// passes false because it loads the assets itself.
        /// </summary>
        public IEnumerator WaitRes(string file, bool doLoadAllAssets)
        {
            yield return Bean<BundleLoader>.Instance.WaitResource(file, doLoadAllAssets);
        }
        /// <summary>
        /// Waits for each dependency in turn; a missing dependency helper or a null list ends at
        /// once.
        /// </summary>
        public IEnumerator WaitDependentRes(string fileNameWithoutExtension, BundleLoader.LOAD_DIR loadDir = BundleLoader.LOAD_DIR.PREFAB)
        {
            if (bundleDependency == null)
            { yield break; }
			string[] arr = bundleDependency.GetDepend(fileNameWithoutExtension, loadDir);
			if (arr != null)
			{
                for (int i = 0; i < arr.Length; i++)
				{
				    yield return Bean<BundleLoader>.Instance.WaitResource(arr[i], false);
				}
			}
        }
		/// <summary>
		/// Registers a bundle request with BundleLoader without waiting; each call is paired with a
		/// MarkDelloc for the same file when the request is no longer needed.
		/// </summary>
		public void MarkAlloc(string file, BundleLoader.LOAD_DIR loadDir = BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE loadType =  BundleLoader.LOAD_TYPE.WWWW)
        {
            Bean<BundleLoader>.Instance.RequestLoadRes(file, loadDir, loadType, false);
        }
		/// <summary>
		/// Requests every listed dependency with the same directory and load type as the main file.
		/// </summary>
		public void MarkAllocDependent(string file, BundleLoader.LOAD_DIR loadDir = BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE loadType =  BundleLoader.LOAD_TYPE.WWWW)
        {
            if (bundleDependency == null)
            { return; }
			string[] arr = bundleDependency.GetDepend(file, loadDir);
            if (arr != null)
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    MarkAlloc(arr[i], loadDir, loadType);
                }
            }
        }
		/// <summary>
		/// Removes the file's load request from BundleLoader, passing unloadAllLoadedObjects
		/// through unchanged.
		/// </summary>
		public void MarkDelloc(string file, bool unloadAllLoadedObjects = true)
        {
            Bean<BundleLoader>.Instance.RemoveLoadRequest(file, unloadAllLoadedObjects);
        }
		/// <summary>
		/// Releases each dependency with unloadAllLoadedObjects true, mirroring MarkAllocDependent.
		/// </summary>
		public void MarkDellocDependent(string file, BundleLoader.LOAD_DIR loadDir = BundleLoader.LOAD_DIR.PREFAB)
        {
            if (bundleDependency == null)
            { return; }
			string[] arr = bundleDependency.GetDepend(file, loadDir);
            if (arr != null)
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    MarkDelloc(arr[i], true);
                }
            }
        }
        /// <summary>
        /// Tears everything down whatever the counts or persistence: camera, HUD templates, pool,
        /// every cached template with its bundle requests, the holder object and the dependency
        /// data.
        /// </summary>
        public void Clear()
        {
            if (mMainCamera)
            {
                GameObject.Destroy(mMainCamera);
                mMainCamera = null;
            }

            if (mPateTop)
            {
                GameObject.Destroy(mPateTop);
                mPateTop = null;
            }

            if (mPateAttack)
            {
                GameObject.Destroy(mPateAttack);
                mPateAttack = null;
            }

            if (mPateCrit)
            {
                GameObject.Destroy(mPateCrit);
                mPateCrit = null;
            }

            if (mPateCrue)
            {
                GameObject.Destroy(mPateCrue);
                mPateCrue = null;
            }

            if (mPateEffect)
            {
                GameObject.Destroy(mPateEffect);
                mPateEffect = null;
            }

            if (mPateSelfAttack)
            {
                GameObject.Destroy(mPateSelfAttack);
                mPateSelfAttack = null;
            }

            if (mPateSelfEffect)
            {
                GameObject.Destroy(mPateSelfEffect);
                mPateSelfEffect = null;
            }

            if (mPateSelfCrit)
            {
                GameObject.Destroy(mPateSelfCrit);
                mPateSelfCrit = null;
            }

            if (mCachedPool != null)
            {
                mCachedPool.Clear();
            }
            // Only Loaded entries still hold bundle requests; a failed or interrupted load already
            // released them in its finally block.
            for (int i = 0; i < cachedGameObjs.Count; i++)
            {
                if (cachedGameObjs[i] != null)
                {
                    if (cachedGameObjs[i].st == Status.Loaded)
                    {
                        MarkDelloc(cachedGameObjs[i].file, true);
                        MarkDellocDependent(cachedGameObjs[i].file, BundleLoader.LOAD_DIR.PREFAB);
                    }
                    if (cachedGameObjs[i].gameObj)
                    {
                        GameObject.Destroy(cachedGameObjs[i].gameObj);
                    }
                }
            }

            // Emptied only after the loop, so indices stay valid while it runs.
            cachedGameObjs.Clear();

            if (cachContainer)
            {
                GameObject.Destroy(cachContainer);
                cachContainer = null;
            }
            if (bundleDependency != null)
            {
                bundleDependency.Clear();
            }
        }

        /// <summary>
        /// Must run before InitDependFile, which calls into bundleDependency without a null check.
        /// </summary>
        public override void Init()
        {
            bundleDependency = new BundleDependency();
            mCachedPool = new DFObjectsPool();
        }

        public void InitDependFile()
        {
            bundleDependency.InitDependFile();
        }

        /// <summary>
        /// Returns null for an empty name or for one that ReadGlobalAssets did not register.
        /// </summary>
        public Shader FindShader(string name)
        {
            if (string.IsNullOrEmpty(name) || DicShaders == null)
            { return null; }

            if (DicShaders.ContainsKey(name) == false)
            {
                return null;
            }
            return DicShaders[name];
        }


        /// <summary>
        /// Loads the global font bundle from the GLOBAL directory and waits for it; the request is
        /// not released here, so the bundle stays requested.
        /// </summary>
        public IEnumerator ReadGlobalFont()
        {
            using (OProfiler profiler = new OProfiler ("ReadGlobalFont load"))
            {
                string globalFontFile = AppConfig.path.GetGlobalFontFile();
                if (!string.IsNullOrEmpty(globalFontFile))
                {
                    Bean<ResourceMan>.Instance.MarkAlloc(globalFontFile, BundleLoader.LOAD_DIR.GLOBAL);
                    yield return Bean<ResourceMan>.Instance.WaitRes(globalFontFile, false);
                }
            }
        }

        /// <summary>
        /// Startup coroutine whose stages run strictly in order, so callers wait for it to end
        /// before using MainCamera or the HUD templates; objects from an earlier run are destroyed
        /// before being replaced, so it can run again.
        /// </summary>
        public IEnumerator ReadGlobalAssets()
        {
            using (OProfiler profiler = new OProfiler ("ReadGlobalAssets load"))
            {
                string[] globalRes = AppConfig.path.GetGlobalAssetFiles();
                // Each global file is requested and waited for in turn; empty entries are skipped
                // but keep their index.
                for (int i = 0; i < globalRes.Length; ++i)
                {
                    if (!string.IsNullOrEmpty(globalRes[i]))
                    {
                        Bean<ResourceMan>.Instance.MarkAlloc(globalRes[i], BundleLoader.LOAD_DIR.GLOBAL);
                        yield return Bean<ResourceMan>.Instance.WaitRes(globalRes[i], false);
                        // Only the first global bundle is scanned for shaders.
                        if (i == 0)
                        {
                            AssetBundle bundle = Bean<BundleLoader>.Instance.Get(globalRes[i]);
                            if (bundle != null)
                            {
                                // Cleared first so shaders from an earlier run do not linger; when
                                // two shaders share a name, the later one wins.
                                DicShaders.Clear();
                                AssetBundleRequest loadReq = bundle.LoadAllAssetsAsync();
                                yield return loadReq;
                                UnityEngine.Object[] arrAssset = loadReq.allAssets;
                                // A null asset array gives a loop count of zero.
                                for (int u = 0; u < (arrAssset != null ? arrAssset.Length : 0); ++u)
                                {
                                    Shader sd = arrAssset[u] ? arrAssset[u] as Shader : null;
                                    if (sd)
                                    {
                                        DicShaders[arrAssset[u].name] = sd;
                                        // Unsupported shaders stay registered and are only logged
                                        // as errors.
                                        if (!sd.isSupported)
                                        {
                                            LogMan.Logout(LogMan.Tag.Error, "Global shaders not support----{0}  {1}  {2}", u, sd.isSupported, arrAssset[u].name);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

            }

            // The shader variant bundle is loaded with all assets, its main asset warmed up if it
            // is a ShaderVariantCollection, and its request released straight away.
            using (OProfiler profiler = new OProfiler("ReadGlobalAssets shader warmup"))
            {
                MarkAlloc(SHADER_VARIANT_FILE, BundleLoader.LOAD_DIR.PREFAB);
                yield return WaitRes(SHADER_VARIANT_FILE, true);
                if (Bean<BundleLoader>.Instance.IsLoaded(SHADER_VARIANT_FILE) == true)
                {
                    ShaderVariantCollection collection = Bean<BundleLoader>.Instance.LoadMainAssetInBundle(SHADER_VARIANT_FILE) as ShaderVariantCollection;
                    if (collection != null)
                    {
                        collection.WarmUp();
                    }
                }
                // Released whether or not loading succeeded, so the request from MarkAlloc does
                // not stay open.
                MarkDelloc(SHADER_VARIANT_FILE, false);
            }

            // An earlier camera is destroyed first so a rerun does not leave two.
            if (mMainCamera)
            {
                GameObject.Destroy(mMainCamera);
                mMainCamera = null;
            }
            using (OProfiler profiler = new OProfiler("ReadGlobalAssets mainCamera"))
            {
                MarkAlloc(MAIN_CAMERA_FILE, BundleLoader.LOAD_DIR.PREFAB);
                yield return WaitRes(MAIN_CAMERA_FILE, true);
                // The clone is what is kept; the bundle request is released below with
                // unloadAllLoadedObjects false.
                mMainCamera = Bean<BundleLoader>.Instance.CloneLoaded<GameObject>(MAIN_CAMERA_FILE);
                if (mMainCamera)
                {
                    // Autoplay is turned off and any playing clip stopped, and the camera is left
                    // inactive for later activation.
                    Animation animation = mMainCamera.GetComponent<Animation>();
                    if (animation)
                    {
                        animation.playAutomatically = false;
                        animation.Stop();
                    }
                    mMainCamera.SetActive(false);
                }
                MarkDelloc(MAIN_CAMERA_FILE, false);
            }

            // HUD templates from an earlier run are destroyed before reloading.
            if (mPateTop)
            {
                GameObject.Destroy(mPateTop);
                mPateTop = null;
            }

            if (mPateAttack)
            {
                GameObject.Destroy(mPateAttack);
                mPateAttack = null;
            }

            if (mPateCrit)
            {
                GameObject.Destroy(mPateCrit);
                mPateCrit = null;
            }

            if (mPateCrue)
            {
                GameObject.Destroy(mPateCrue);
                mPateCrue = null;
            }

            if (mPateEffect)
            {
                GameObject.Destroy(mPateEffect);
                mPateEffect = null;
            }

            if (mPateSelfAttack)
            {
                GameObject.Destroy(mPateSelfAttack);
                mPateSelfAttack = null;
            }

            if (mPateSelfEffect)
            {
                GameObject.Destroy(mPateSelfEffect);
                mPateSelfEffect = null;
            }

            if (mPateSelfCrit)
            {
                GameObject.Destroy(mPateSelfCrit);
                mPateSelfCrit = null;
            }
            
            // Each HUD object goes through LoadUIGameObj with persistent true so its cache entry
            // survives ClearCache; the copy is hidden, moved under the HUD container, and its
            // bundle request released with unloadAllLoadedObjects false.
            using (OProfiler profiler = new OProfiler("ReadGlobalAssets ui_pate*"))
            {
                // The callback assigns the field, so the check after the yield finds an object
                // only if LoadUIGameObj produced one; the field was nulled above otherwise.
                yield return Bean<ResourceMan>.Instance.LoadUIGameObj("pate_top", (GameObject obj) =>
                {
                        mPateTop = obj;
                }, true);
                if (mPateTop)
                {
                    if (mPateTop.activeSelf)
                    {
                        mPateTop.SetActive(false);
                    }
                    // Assigning transform.parent keeps the world position; the object stays
                    // inactive until used.
                    mPateTop.transform.parent = GUIHudObject.HudContainer.transform;
                }
                MarkDelloc("pate_top", false);

                yield return Bean<ResourceMan>.Instance.LoadUIGameObj("pate_attacknormal", (GameObject obj) =>
                {
                        mPateAttack = obj;
                }, true);
                if (mPateAttack)
                {
                    if (mPateAttack.activeSelf)
                    {
                        mPateAttack.SetActive(false);
                    }
                    mPateAttack.transform.parent = GUIHudObject.HudContainer.transform;
                }
                MarkDelloc("pate_attacknormal", false);

                yield return Bean<ResourceMan>.Instance.LoadUIGameObj("pate_attackcrit", (GameObject obj) =>
                {
                        mPateCrit = obj;
                }, true);
                if (mPateCrit)
                {
                    if (mPateCrit.activeSelf)
                    {
                        mPateCrit.SetActive(false);
                    }
                    mPateCrit.transform.parent = GUIHudObject.HudContainer.transform;
                }
                MarkDelloc("pate_attackcrit", false);

                yield return Bean<ResourceMan>.Instance.LoadUIGameObj("pate_cure", (GameObject obj) =>
                {
                        mPateCrue = obj;
                }, true);
                if (mPateCrue)
                {
                    if (mPateCrue.activeSelf)
                    {
                        mPateCrue.SetActive(false);
                    }
                    mPateCrue.transform.parent = GUIHudObject.HudContainer.transform;
                }
                MarkDelloc("pate_cure", false);

                yield return Bean<ResourceMan>.Instance.LoadUIGameObj("pate_attacknormaleffect", (GameObject obj) =>
                {
                    mPateEffect = obj;
                }, true);
                if (mPateEffect)
                {
                    if (mPateEffect.activeSelf)
                    {
                        mPateEffect.SetActive(false);
                    }
                    mPateEffect.transform.parent = GUIHudObject.HudContainer.transform;
                }
                MarkDelloc("pate_attacknormaleffect", false);

                yield return Bean<ResourceMan>.Instance.LoadUIGameObj("pate_attackbruise", (GameObject obj) =>
                {
                        mPateSelfAttack = obj;
                }, true);
                if (mPateSelfAttack)
                {
                    if (mPateSelfAttack.activeSelf)
                    {
                        mPateSelfAttack.SetActive(false);
                    }
                    mPateSelfAttack.transform.parent = GUIHudObject.HudContainer.transform;
                }
                MarkDelloc("pate_attackbruise", false);

                yield return Bean<ResourceMan>.Instance.LoadUIGameObj("pate_attackbruiseeffect", (GameObject obj) =>
                {
                        mPateSelfEffect = obj;
                }, true);
                if (mPateSelfEffect)
                {
                    if (mPateSelfEffect.activeSelf)
                    {
                        mPateSelfEffect.SetActive(false);
                    }
                    mPateSelfEffect.transform.parent = GUIHudObject.HudContainer.transform;
                }
                MarkDelloc("pate_attackbruiseeffect", false);


                yield return Bean<ResourceMan>.Instance.LoadUIGameObj("pate_attackbruisecrit", (GameObject obj) =>
                {
                        mPateSelfCrit = obj;
                }, true);
                if (mPateSelfCrit)
                {
                    // Unlike the others, this one is deactivated without checking activeSelf
                    // first; the result is the same.
                    mPateSelfCrit.SetActive(false);
                    mPateSelfCrit.transform.parent = GUIHudObject.HudContainer.transform;
                }
                MarkDelloc("pate_attackbruisecrit", false);
            }

            // Icon loading is the last stage and is waited for before the coroutine ends.
            using (OProfiler profiler = new OProfiler("ReadGlobalAssets LoadIconAsset"))
            {
                yield return Bean<AtlasManager>.Instance.LoadIconAsset();
            }
        }

        /// <summary>
        /// Loads a named asset from the fourth global asset bundle, which must already be loaded;
        /// returns null for an empty name or when that bundle is not available.
        /// </summary>
        public T LoadObjectFromGlobalRes<T>(string resName) where T : UnityEngine.Object
        {
            if (string.IsNullOrEmpty(resName)) { return default(T); }
            string[] globalRes = AppConfig.path.GetGlobalAssetFiles();
            // Throws if the global file list has fewer than four entries.
            AssetBundle bundle = Bean<BundleLoader>.Instance.Get(globalRes[3]);
            if (bundle != null)
            {
                return bundle.LoadAsset<T>(resName);
            }
            return default (T);
        }

        /// <summary>
        /// Restarts the unload timer, postponing both Update's periodic unload and the cooldown in
        /// UnloadUnused.
        /// </summary>
        public void ClearUnloadTime()
        {
            mLastUnloadTime = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// With force, the pool cache, the template cache and the sound cache are first emptied
        /// with a zero cache time; the unused-asset unload itself runs only once the cooldown has
        /// passed, forced or not.
        /// </summary>
        public void UnloadUnused(bool force = false)
        {
            if (force)
            {
                if (mCachedPool != null)
                {
                    mCachedPool.ClearCache(0, force);
                }
                ClearCache(0);
                Bean<SoundLoader>.Instance.ClearCache(0);
            }

            // Example: with UnloadCoolDown 5 and the last unload at 100, a call at 103 skips the
            // unload and one at 106 starts it and moves the timer to 106.
            if (Time.realtimeSinceStartup - mLastUnloadTime > DataContainer.Instance.getConstCfg().UnloadCoolDown)
            {
                LogMan.Logout(LogMan.Tag.Log, "Excute UnloadUnused Action: {0}", force);
                mLastUnloadTime = Time.realtimeSinceStartup;
                Co.Start(Bean<ResourceReleaseMan>.Instance.UnloadUnusedAssets(), null, Co.Reason.UnloadUnused);
            }
        }

        /// <summary>
        /// Instantiates any object and adds one to a cached file's count for each ObjectTracer on
        /// the copy or its children whose key matches an entry, so copies of tracked objects are
        /// released through OnDestroyGameObj like loaded ones.
        /// </summary>
        public GameObject GameObjectInstantiate(GameObject target)
        {
            if (!target) { return null; }
            GameObject prefab = UnityEngine.Object.Instantiate(target) as GameObject;
            if (prefab)
            {
                // A copy holding three tracers with the same key raises that file's count by
                // three.
                ObjectTracer []arrTracer = prefab.GetComponentsInChildren<ObjectTracer>();
                if (arrTracer != null)
                {
                    for (int i = 0; i < arrTracer.Length; ++i)
                    {
                        if (arrTracer[i] != null)
                        {
                            RefReason refReason = GetRefReason(arrTracer[i].key);
                            if (refReason != null)
                            {
                                refReason.counts += 1;
                                if (LogMan.IS_SHOW_DEBUG)
                                {
                                    LogMan.Logout(LogMan.Tag.Debug, "ResourceMan.GameObjectInstantiate : file-{0}, ref-{1}",
                                           refReason.file,
                                           refReason.counts);
                                }
                            }
                        }
                    }
                }
            }
            return prefab;
        }

        /// <summary>
        /// Loads or reuses the cached template for a prefab bundle and passes one new copy to
        /// onComplete; the copy is marked DontDestroyOnLoad and tagged with the file as its
        /// ObjectTracer key.
        /// </summary>
        public IEnumerator LoadGameObj(string file, Action<GameObject> onComplete)
        {
            // A pooled object is handed back without touching counts or bundle requests.
            if (mCachedPool != null && mCachedPool.ContainsUnUsedObject(file))
            {
                GameObject InGameObj = mCachedPool.GetObject(file, true);
                onComplete(InGameObj);
                yield break;
            }
            GameObject prefab = null;
            // Creates the entry on first request; a null entry comes only from an empty file name.
            ResourceMan.RefReason refReason = RequestLoadRes(file, false, false);
            if (refReason == null)
            {
                onComplete(null);
                yield break;
            }
            // Another coroutine is loading the same file; polling each frame lets both share the
            // one template it makes.
            while (refReason.st == Status.Loading) { yield return null; }
            if (refReason.st == Status.Loaded)
            {
                prefab = refReason.gameObj;
            }
            else if (refReason.st != Status.Failed)
            {
                // Stays true unless the try completes; if an exception escapes or the iterator is
                // disposed while suspended, the finally marks the entry UnLoad so a later request
                // retries rather than treating it as Failed.
                bool beBreaked = true;
                try
                {
                    // Set before the first yield so concurrent callers wait in the loop above
                    // instead of starting a second load.
                    refReason.st = Status.Loading;
                    
                    // Dependencies are requested and waited for before the main bundle, since
                    // Unity resolves references from a bundle's assets only when the bundles they
                    // depend on are loaded.
                    MarkAllocDependent(file);
                    MarkAlloc(file);
                    yield return WaitDependentRes(file);

                    // The main bundle may be ready by the time the dependencies are; otherwise
                    // wait for it with all assets loaded.
                    if (!Bean<BundleLoader>.Instance.IsLoaded(file))
                    {
                        yield return Bean<ResourceMan>.Instance.WaitRes(file, true);
                    }
                    if (Bean<BundleLoader>.Instance.IsLoaded(file))
                    {
                        prefab = Bean<BundleLoader>.Instance.CloneLoaded<GameObject>(file);
                        if (prefab)
                        {
                            prefab.SetActive(false);
                            // Kept inactive so the template never runs while cached, and grouped
                            // under the holder that Clear destroys.
                            prefab.transform.parent = CachContainer.transform;
                            refReason.gameObj = prefab;
                            refReason.st = Status.Loaded;
                        }
                    }
                    beBreaked = false;
                }
                finally
                {
                    // Any outcome other than Loaded releases the requests made above, so the entry
                    // never holds bundles without a template.
                    if (refReason.st != Status.Loaded)
                    {
                        // A load that completed without a template becomes Failed, and later
                        // requests get null immediately until ClearCache removes the idle entry.
                        refReason.st = beBreaked ? Status.UnLoad : Status.Failed;
                        MarkDelloc(file);
                        MarkDellocDependent(file);

                    }
                }
            }
            if (prefab)
            {
                // Renaming the template makes copies carry the file name followed by Unity's
                // "(Clone)" suffix.
                prefab.name = file;
                GameObject InGameObj = null;
                bool clearInGameObjOnException = true;
                try
                { 
                    // The template is inactive, so the copy starts inactive too.
                    InGameObj = GameObject.Instantiate(prefab) as GameObject;
                    UnityEngine.Object.DontDestroyOnLoad(InGameObj);
                    if (InGameObj)
                    {
                        if (!InGameObj.activeSelf)
                        {
                            // Activated here so the copy is handed out active.
                            InGameObj.SetActive(true);
                        }
                        // A tracer already on the template is reused; its key ties the copy back
                        // to this entry for OnDestroyGameObj and GameObjectInstantiate.
                        ObjectTracer objTracer = InGameObj.GetComponent<ObjectTracer>();
                        if (objTracer == null)
                        {
                            objTracer = InGameObj.AddComponent<ObjectTracer>();
                        }
                        if (objTracer)
                        {
                            objTracer.key = file;
                        }
                        if (!InGameObj.activeSelf)
                        {
                            InGameObj.SetActive(false);
                        }
                        // Counted only when a copy exists.
                        ++refReason.counts;
                    }
                    clearInGameObjOnException = false;
                }
                finally
                {
                    // If anything after instantiation throws, the half-prepared copy is destroyed
                    // and onComplete still receives null before the exception propagates.
                    if (clearInGameObjOnException && InGameObj != null)
                    {
                        UnityEngine.Object.Destroy(InGameObj);
                        InGameObj = null;
                    }
                    if (onComplete != null)
                    {
                        onComplete(InGameObj);
                    }
                }
            }
            else
            {
                // Reached when this load produced no template or the entry was already Failed.
                if (onComplete != null)
                {
                    onComplete(null);
                }
            }
        }

        /// <summary>
        /// Like LoadGameObj, but for skin bundles holding exactly two assets, a StringHolder of
        /// bone names at index 0 and the object at index 1; onComplete receives the copy and the
        /// bone names.
        /// </summary>
        public IEnumerator LoadSkin(string file, Action<GameObject, string[]> onComplete)
        {
            // A pooled SkinCoreData serves the request with its object and bone names, bypassing
            // the cache entry and counts.
            Character.SkinCoreData csd = Bean<ResourceMan>.Instance.GetDisposable<Character.SkinCoreData>(file);
            if (csd != null)
            {
                onComplete(csd.SkinObj, csd.BoneNames);
                yield break;
            }

            bool debug = false;
            if (debug)
            {
                LogMan.Logout(LogMan.Tag.Log, "ResourceMan.LoadSkin : {0}", file);
            }
            GameObject prefab = null;
            string[] bones = null;
            ResourceMan.RefReason refReason = RequestLoadRes(file, false, false);
            if (refReason == null)
            {
                onComplete(null, null);
                yield break;
            }
            while (refReason.st == Status.Loading) { yield return null; }
            if (refReason.st == Status.Loaded)
            {
                prefab = refReason.gameObj;
                bones = refReason.bones;
                if (debug)
                {
                    LogMan.Logout(LogMan.Tag.Log, "ResourceMan.LoadSkin find cach");
                }
            }
            else if (refReason.st != Status.Failed)
            {
                bool beBreaked = true;
                try
                {
                    refReason.st = Status.Loading;

                    MarkAllocDependent(file);
                    MarkAlloc(file);
                    yield return WaitDependentRes(file);

                    if (!Bean<BundleLoader>.Instance.IsLoaded(file))
                    {
                        // Waited without loading all assets, because LoadAllAssetsAsync below does
                        // that.
                        yield return Bean<ResourceMan>.Instance.WaitRes(file, false);
                    }
                    AssetBundle bundle = Bean<BundleLoader>.Instance.Get(file);
                    if (bundle != null)
                    {
                        AssetBundleRequest loadReq = bundle.LoadAllAssetsAsync();
                        yield return loadReq;
                        UnityEngine.Object[] objs = loadReq.allAssets;

                        // Any other asset count leaves prefab null and the entry ends as Failed.
                        if (objs != null && objs.Length == 2)
                        {
                            if (objs[1] != null)
                            {
                                // The template is an instance of the asset itself; a null object
                                // at index 1 also ends as Failed.
                                prefab = GameObject.Instantiate(objs[1]) as GameObject;
                            }
                            // A missing or differently typed first asset gives null bones but does
                            // not stop success.
                            StringHolder stHolder = objs[0] as StringHolder;
                            bones = stHolder != null ? stHolder.content : null;
                        }
                    }

                    if (prefab)
                    {
                        prefab.SetActive(false);
                        prefab.transform.parent = CachContainer.transform;
                        refReason.gameObj = prefab;
                        // Bones are cached with the template so later requests for the file reuse
                        // them.
                        refReason.bones = bones;
                        refReason.st = Status.Loaded;
                    }
                    beBreaked = false;
                }
                finally
                {
                    if (refReason.st != Status.Loaded)
                    {
                        refReason.st = beBreaked ? Status.UnLoad : Status.Failed;
                        MarkDelloc(file);
                        MarkDellocDependent(file);
                    }
                }
            }
            if (prefab)
            {
                // Skin templates get a skin_ prefix, so copies are named skin_ plus the file plus
                // "(Clone)".
                prefab.name = "skin_" + file;
                GameObject InGameObj = null;
                bool clearInGameObjOnException = true;
                try
                {
                    InGameObj = GameObject.Instantiate(prefab) as GameObject;
                    UnityEngine.Object.DontDestroyOnLoad(InGameObj);
                    if (InGameObj)
                    {
                        if (!InGameObj.activeSelf)
                        {
                            InGameObj.SetActive(true);
                        }
                        ObjectTracer objTracer = InGameObj.GetComponent<ObjectTracer>();
                        if (objTracer == null)
                        {
                            objTracer = InGameObj.AddComponent<ObjectTracer>();
                        }
                        if (objTracer)
                        {
                            objTracer.key = file;
                        }
                        if (!InGameObj.activeSelf)
                        {
                            InGameObj.SetActive(false);
                        }
                        ++refReason.counts;
                    }
                    clearInGameObjOnException = false;
                }
                finally
                {
                    if (clearInGameObjOnException && InGameObj != null)
                    {
                        UnityEngine.Object.Destroy(InGameObj);
                        InGameObj = null;
                    }
                    if (onComplete != null)
                    {
                        // bones comes from this load or from the cached entry.
                        onComplete(InGameObj, bones);
                    }
                }
            }
            if (debug)
            {
                LogMan.Logout(LogMan.Tag.Log, "ResourceMan.LoadSkin End : {0}", file);
            }
        }

        /// <summary>
        /// Synchronous copy that works only from the pool or from an already Loaded entry and never
        /// starts a load, returning null otherwise; unlike the coroutines it does not mark the copy
        /// DontDestroyOnLoad.
        /// </summary>
        public GameObject CloneGameObj(string file, bool bUIItem)
        {
            if (mCachedPool != null && mCachedPool.ContainsUnUsedObject(file))
            {
                GameObject InGameObj = mCachedPool.GetObject(file, false);
                return InGameObj;
            }
            GameObject fgrd = null;
            ResourceMan.RefReason refReason = GetRefReason(file);
            if (refReason != null && refReason.st == Status.Loaded)
            {
                if (refReason.gameObj)
                {
                    fgrd = GameObject.Instantiate(refReason.gameObj) as GameObject;
                    if (fgrd)
                    {
                        if (!fgrd.activeSelf)
                        {
                            fgrd.SetActive(true);
                        }
                        ObjectTracer objTracer = fgrd.GetComponent<ObjectTracer>();
                        if (objTracer == null)
                        {
                            objTracer = fgrd.AddComponent<ObjectTracer>();
                        }
                        if (objTracer)
                        {
                            objTracer.key = file;
                        }
                        // Counted like coroutine copies, so the copy is released through
                        // OnDestroyGameObj too.
                        refReason.counts += 1;
                    }
                }
            }
            return fgrd;
        }

        /// <summary>
        /// Same flow as LoadGameObj for UI prefabs, except that the pool is not consulted and the
        /// entry is created with isUIItem true and the given persistent flag; ReadGlobalAssets
        /// relies on persistent true to keep HUD templates.
        /// </summary>
        public IEnumerator LoadUIGameObj(string fileNameWithoutExtension, Action<GameObject> onComplete, bool persistent)
        {
            GameObject prefab = null;
            // persistent takes effect only if this call creates the entry; an entry made earlier
            // by LoadGameObj stays non-persistent.
            RefReason refReason = RequestLoadRes(fileNameWithoutExtension, true, persistent);
            if (refReason == null)
            {
                onComplete(null);
                yield break;
            }
            while (refReason.st == Status.Loading) { yield return null; }
            if (refReason.st == Status.Loaded)
            {
                prefab = refReason.gameObj;
            }
            else if (refReason.st != Status.Failed)
            {
                bool beBreaked = true;
                try
                {
                    refReason.st = Status.Loading;
                    
                    MarkAllocDependent(fileNameWithoutExtension);
                    MarkAlloc(fileNameWithoutExtension);
                    yield return WaitDependentRes(fileNameWithoutExtension);

                    if (!Bean<BundleLoader>.Instance.IsLoaded(fileNameWithoutExtension))
                    {
                        yield return Bean<ResourceMan>.Instance.WaitRes(fileNameWithoutExtension, true);
                    }
                    if (Bean<BundleLoader>.Instance.IsLoaded(fileNameWithoutExtension))
                    {
                        prefab = Bean<BundleLoader>.Instance.CloneLoaded<GameObject>(fileNameWithoutExtension);
                        if (prefab)
                        {
                            prefab.SetActive(false);
                            prefab.transform.parent = CachContainer.transform;
                            refReason.gameObj = prefab;
                            refReason.st = Status.Loaded;
                        }
                    }
                    beBreaked = false;
                }
                finally
                {
                    if (refReason.st != Status.Loaded)
                    {
                        refReason.st = beBreaked?Status.UnLoad:Status.Failed;
                        MarkDelloc(fileNameWithoutExtension);
                        MarkDellocDependent(fileNameWithoutExtension);
                    }
                }
            }
            if (prefab)
            {
                GameObject InGameObj = null;
                bool clearInGameObjOnException = true;
                try
                {
                    InGameObj = GameObject.Instantiate(prefab) as GameObject;
                    UnityEngine.Object.DontDestroyOnLoad(InGameObj);
                    if (InGameObj)
                    {
                        if (!InGameObj.activeSelf)
                        {
                            InGameObj.SetActive(true);
                        }
                        ObjectTracer objTracer = InGameObj.GetComponent<ObjectTracer>();
                        if (objTracer == null)
                        {
                            objTracer = InGameObj.AddComponent<ObjectTracer>();
                        }
                        if (objTracer)
                        {
                            objTracer.key = fileNameWithoutExtension;
                        }
                        if (!InGameObj.activeSelf)
                        {
                            InGameObj.SetActive(false);
                        }
                        ++refReason.counts;
                    }
                    clearInGameObjOnException = false;
                }
                finally
                {
                    if (clearInGameObjOnException && InGameObj != null)
                    {
                        UnityEngine.Object.Destroy(InGameObj);
                        InGameObj = null;
                    }
                    if (onComplete != null)
                    {
                        onComplete(InGameObj);
                    }
                }
            }
        }

        /// <summary>
        /// Linear search where the first match wins; empty names return null.
        /// </summary>
        RefReason GetRefReason(string file)
        {
            if (string.IsNullOrEmpty(file))
            { return null; }
            for (int i = 0; i < cachedGameObjs.Count; ++i)
            {
                if (cachedGameObjs[i] != null && cachedGameObjs[i].file == file)
                {
                    return cachedGameObjs[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Removes only the first entry for the file and leaves its template and bundle requests
        /// untouched.
        /// </summary>
        bool RemoveCachedGameObj(string file)
        {
            bool logout = false;
            if (string.IsNullOrEmpty(file)) { return false; }
            for (int i = 0; i < cachedGameObjs.Count; ++i)
            {
                if (cachedGameObjs[i] != null && cachedGameObjs[i].file == file)
                {
                    if (logout)
                    {
                        LogMan.Logout(LogMan.Tag.Log, "ResourceAllocater.LoadAndUnload cachedGameObjs.RemoveAt : {0} {1}", i, file);
                    }
                    cachedGameObjs.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds or creates the entry for a file; a new entry starts with counts 0 and lastOptTime
        /// now, so one whose load never yields a copy becomes clearable once older than the cache
        /// time.
        /// </summary>
        RefReason RequestLoadRes(string file, bool isUIItem, bool persistent)
        {
            if (!string.IsNullOrEmpty(file))
            {
                RefReason refReason = GetRefReason(file);
                if (refReason == null)
                {
                    refReason = new RefReason();
                    refReason.persistent = persistent;
                    refReason.file = file;
                    refReason.isUIItem = isUIItem;
                    refReason.counts = 0;
                    refReason.lastOptTime = Time.realtimeSinceStartup;
                    cachedGameObjs.Add(refReason);
                }
                if (LogMan.IS_SHOW_DEBUG)
                {
                    LogMan.Logout(LogMan.Tag.Debug, "ResourceMan.RequestLoadRes : file-{0}, ref-{1}", 
                           file,
                           refReason.counts);
                }
                return refReason;
            }
            return null;
        }

        /// <summary>
        /// Called when a tracked copy goes away; an unknown file is ignored, and a count pushed
        /// below zero is treated by ClearCache like zero.
        /// </summary>
        public void OnDestroyGameObj(string file)
        {
            if (!string.IsNullOrEmpty(file))
            {
                RefReason refReason = GetRefReason(file);
                if (refReason != null)
                {
                    refReason.counts -= 1;
                    if (LogMan.IS_SHOW_DEBUG)
                    {
                        LogMan.Logout(LogMan.Tag.Debug, "ResourceMan.OnDestroyGameObj : file-{0}, ref-{1}", 
                               refReason.file,
                               refReason.counts);
                    }
                    // Starts the idle clock; with CacheTime 30, the template becomes removable 30
                    // seconds after its last copy is released.
                    if (refReason.counts <= 0)
                    {
                        refReason.lastOptTime = Time.realtimeSinceStartup;
                    }
                }
            }
        }

        /// <summary>
        /// Hands an object to the pool under its file name, or destroys it when caching is off or
        /// there is no pool.
        /// </summary>
        public void RecycleObject(string name, GameObject obj, bool bSeparateParent = true)
        {
            if (obj == null || string.IsNullOrEmpty(name))  { return;}
            if (Cache && mCachedPool != null)
            {
                // Directory and extension are stripped, so "ui/pate_top.prefab" is pooled as
                // "pate_top", matching the plain names the loaders look up.
                string na = System.IO.Path.GetFileNameWithoutExtension(name);
                mCachedPool.RecycleObject(na, obj, bSeparateParent);
            }
            else
            {
                GameObject.Destroy(obj);
            }
        }

        /// <summary>
        /// Returns the pool's result; with caching off the object is disposed and false returned,
        /// and a null object or empty name returns false untouched.
        /// </summary>
        public bool RecycleDisposable<T>(string name, T obj)
            where  T : class, System.IDisposable, IRecycleable
        {
            if (obj == null || string.IsNullOrEmpty(name))  { return false;}
            if (Cache && mCachedPool != null)
            {
                return mCachedPool.RecycleDisposable<T>(name, obj);
            }
            else
            {
                obj.Dispose();
            }
            return false;
        }

        /// <summary>
        /// Pool lookup only; returns null when there is no pool or no name.
        /// </summary>
        public T GetDisposable<T>(string name)
            where T : class, System.IDisposable, IRecycleable
        {
            if (mCachedPool != null && !string.IsNullOrEmpty(name))
            {
                return mCachedPool.GetDisposable<T>(name);
            }
            return null;
        }

        /// <summary>
        /// Does nothing before Init creates the pool.
        /// </summary>
        public void DelayDestroy(GameObject obj)
        {
            if (mCachedPool != null)
            {
                mCachedPool.DelayDestroy(obj);
            }
        }

        /// <summary>
        /// Drops pooled objects, every idle non-persistent template and the sound loader's
        /// contents, then turns caching back on, logging first if it had been off along with the
        /// memory-warning flag.
        /// </summary>
        public void OnEnterGameWorld()
        {
            if (mCachedPool != null)
            {
                mCachedPool.Clear();
            }
            ClearCache(0);
            Bean<SoundLoader>.Instance.Clear();
            if (!Cache)
            {
                LogMan.Logout(LogMan.Tag.Log, "ResourceMan.OnEnterGameWorld, Cache is False, MemWarning-{0}", DFSystemInfo.ReceiveMemoryWarning);
            }
            Cache = true;
        }

        /// <summary>
        /// Same cleanup as entering the world, leaving Cache unchanged.
        /// </summary>
        public void OnLeaveGameWorld()
        {
            if (mCachedPool != null)
            {
                mCachedPool.Clear();
            }
            ClearCache(0);
            Bean<SoundLoader>.Instance.Clear();
        }

        /// <summary>
        /// Removes null entries and every entry that is not persistent, not loading, has counts at
        /// or below zero and has been idle longer than cachTime, destroying its template and, if
        /// Loaded, releasing its bundle and dependency requests.
        /// </summary>
        private void ClearCache(float cachTime)
        {
            float cTime = Time.realtimeSinceStartup;
            for (int i = 0; i < cachedGameObjs.Count; ++i)
            {
                RefReason refReason = cachedGameObjs[i];
                if (refReason == null)
                {
                    cachedGameObjs.RemoveAt(i);
                    // Stepping back makes the element shifted into slot i the next one examined.
                    --i;
                }
                else if (!refReason.persistent && refReason.st != Status.Loading && refReason.counts <= 0 && cTime - refReason.lastOptTime > cachTime)
                {
                    // Example: cachTime 30 and lastOptTime 100 give removal at time 131 (idle 31)
                    // but not at 130; cachTime 0 removes any idle entry.
                    if (refReason.gameObj)
                    {
                        GameObject.Destroy(refReason.gameObj);
                    }
                    if (LogMan.IS_SHOW_DEBUG)
                    {
                        LogMan.Logout(LogMan.Tag.Debug, "ResourceMan.ClearCache : file-{0}, ref-{1}, cachTime-{2}",
                               refReason.file,
                               refReason.counts,
                               cachTime);
                    }
                    // Failed and UnLoad entries already released their requests when their load
                    // ended.
                    if (refReason.st == Status.Loaded)
                    {
                        MarkDelloc(refReason.file, true);
                        MarkDellocDependent(refReason.file, BundleLoader.LOAD_DIR.PREFAB);
                    }
                    cachedGameObjs.RemoveAt(i);
                    --i;
                }
            }
        }

        /// <summary>
        /// Per-frame driver: ticks the pool, clears the template cache on a timer, triggers
        /// unused-asset unloads and ticks the sound loader.
        /// </summary>
        public void Update()
        {
            if (mCachedPool != null)
            {
                mCachedPool.Update();
            }

            float cTime = Time.realtimeSinceStartup;

            // Fires once the elapsed time passes the smaller of 10 seconds and CacheTime;
            // CacheTime 60 clears every 10 seconds with a 60-second idle limit, and CacheTime 0
            // clears every frame.
            if (cTime - mLastClearCacheTime > 10 || cTime - mLastClearCacheTime > CacheTime)
            {
                mLastClearCacheTime = cTime;
                ClearCache(CacheTime);
            }

            // UnloadUnused also checks UnloadCoolDown against the same timer, so unloads run only
            // after the larger of the two settings has passed.
            if (cTime - mLastUnloadTime > DataContainer.Instance.getConstCfg().UnloadDelta)
            {
                UnloadUnused(false);
            }

            Bean<SoundLoader>.Instance.Update();
        }

        /// <summary>
        /// Writes the template cache and both pool summaries to the info log.
        /// </summary>
        public void LogoutCachInfo()
        {
            LogMan.Logout(LogMan.Tag.Info, GetFormatCachedGameObjs());
            LogMan.Logout(LogMan.Tag.Info, mCachedPool.GetFormatPoolGameObj());
            LogMan.Logout(LogMan.Tag.Info, mCachedPool.GetFormatPoolClass());
        }
        
        /// <summary>
        /// One line per entry as [counts][status]: name-hasTemplate, for example "[2][Loaded]:
        /// pate_top-True"; null entries leave an empty line.
        /// </summary>
        public string GetFormatCachedGameObjs()
        {
            string[] strs = new string[cachedGameObjs.Count];
            for (int i = 0; i < cachedGameObjs.Count; ++i)
            {
                RefReason refReason = cachedGameObjs[i];
                if (refReason != null)
                {
                    strs[i] = string.Format("[{0}][{1}]: {2}-{3}", refReason.counts, refReason.st.ToString(), Path.GetFileNameWithoutExtension(refReason.file), refReason.gameObj != null);
                }
            }
            return string.Format("cached gameObjs: {0} \n{1}", cachedGameObjs.Count, string.Join("\n", strs));
        }

        /// <summary>
        /// Paths recorded by AddRecordRes, keyed by path, for SaveRecordRes to write out.
        /// </summary>
        Dictionary<string, RecordedRes> mRecordRes = new Dictionary<string, RecordedRes>();
        class RecordedRes
        {
            public string path;
            public BundleLoader.LOAD_DIR type;
        }

        /// <summary>
        /// The first directory recorded for a path is kept; later calls for the same path are
        /// ignored.
        /// </summary>
        public void AddRecordRes(BundleLoader.LOAD_DIR iType, string p)
        {
            if (mRecordRes.ContainsKey(p) == false)
            {
                RecordedRes t = new RecordedRes();
                t.path = p;
                t.type = iType;
                mRecordRes.Add(p, t);
            }
        }

        /// <summary>
        /// Rewrites BasePrefab.txt with PREFAB paths and BaseScene.txt with SCENE paths in the
        /// external log folder; other directories are skipped, and I/O errors are only logged.
        /// </summary>
        public void SaveRecordRes()
        {
            string normalFile = AppConfig.path.ExternalLogFolder + "BasePrefab.txt";
            string sceneFile = AppConfig.path.ExternalLogFolder + "BaseScene.txt";

            try
            {
                // Existing files are deleted first, so each save holds only the current record
                // set.
                if (File.Exists(normalFile))
                    File.Delete(normalFile);
                if (File.Exists(sceneFile))
                    File.Delete(sceneFile);
                
                StreamWriter normalSW = new StreamWriter(normalFile);
                StreamWriter sceneSW = new StreamWriter(sceneFile);
                foreach (KeyValuePair<string, RecordedRes> pr in mRecordRes)
                {
                    RecordedRes r = pr.Value;
                    if (r.type == BundleLoader.LOAD_DIR.PREFAB)
                    {
                        normalSW.WriteLine(pr.Key);
                    }
                    if (r.type == BundleLoader.LOAD_DIR.SCENE)
                    {
                        sceneSW.WriteLine(pr.Key);
                    }
                }
                normalSW.Close();
                sceneSW.Close();
            }
            catch (Exception e)
            {
                LogMan.Logout(LogMan.Tag.Error, "SaveRecordRes Error {0}", e.Message);
            }
        }
    }
}
