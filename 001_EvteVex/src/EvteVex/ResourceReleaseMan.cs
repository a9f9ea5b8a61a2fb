/*
 * Coordinates memory release for the managed heap, Unity assets and the Lua VM. UnloadUnusedAssets
 * waits until IsUnloading is clear, then runs one collect, unload, collect pass that holds
 * IsUnloading while it runs. GCAsync starts GCAsyncRoutine, which steps Lua garbage collection
 * across frames; isGCing keeps a second copy from running at the same time. GCSync does a full Lua
 * collection within a single call instead.
 */
using UnityEngine;
using System.Collections;
using System;

namespace EvteVex
{
    public class ResourceReleaseMan : Bean<ResourceReleaseMan>
    {
        /// <summary>
        /// True while GCAsyncRoutine is running; both GCAsync and the routine itself return early
        /// while it is set.
        /// </summary>
        private bool isGCing = false;
        public bool IsUnloading { get; set; }

        public void Clear()
        {
        }

        public IEnumerator UnloadUnusedAssets()
        {
            // Polls once per frame while another unload pass (or any other code that set
            // IsUnloading) is active, so passes run one after another.
            while (IsUnloading)
                yield return null;
            yield return UnloadUnusedAssetsRoutine();
        }

        IEnumerator UnloadUnusedAssetsRoutine()
        {
            bool debug = LogMan.IS_SHOW_DEBUG;
            if (debug)
            {
                LogMan.Logout(LogMan.Tag.Log, "UnloadUnusedAssetsRoutine Begin");
            }

            try
            {
                IsUnloading = true;
                
                // Collecting first frees managed objects, so assets referenced only by that
                // garbage can count as unused for the unload.
                System.GC.Collect();
                AsyncOperation curUnloadOperation = Resources.UnloadUnusedAssets();

                if (debug)
                {
                    LogMan.Logout(LogMan.Tag.Log, "UnloadUnusedAssetsRoutine -- yield return curUnloadOperation");
                }
                // Waits for the asynchronous unload to finish before the second managed
                // collection.
                yield return curUnloadOperation;
                
                System.GC.Collect();
            }
            finally
            {
                // The finally block runs when the iterator completes or is disposed early, so
                // IsUnloading does not stay true after the pass ends.
                IsUnloading = false;
                if (debug)
                {
                    LogMan.Logout(LogMan.Tag.Log, "UnloadUnusedAssetsRoutine End");
                }
            }
        }


        public IEnumerator GCAsyncRoutine()
        {
            // Exits at once if a pass is already running or if there is no LuaScriptMgr instance
            // to collect.
            if (isGCing)
                yield break;
            if (Bean<LuaScriptMgr>.Instance == null)
                yield break;

            // Fixed to true here, so this routine always gathers and logs Lua counts, unlike
            // GCSync, which follows LogMan.IS_SHOW_DEBUG.
            bool debug = true;
            float beginTime = Time.realtimeSinceStartup;
            try
            {
                isGCing = true;
                System.GC.Collect();

                int initCount = 0;
                float lastTimeStamp = Time.realtimeSinceStartup;
                int initMem = 0;

                if (debug)
                {
                    initCount = LuaScriptMgr.GetObjectCount();
                    initMem = Bean<LuaScriptMgr>.Instance.LuaMem();
                }
                
                // Steps the Lua collector by 5000 per call until LuaGC_Step returns 1, waiting two
                // frames between steps to spread the cost over time.
                while (Bean<LuaScriptMgr>.Instance.LuaGC_Step(5000) != 1)
                {
                    yield return null;
                    yield return null;

                    if (debug)
                    {
                        lastTimeStamp = Time.realtimeSinceStartup;
                    }
                }
                
                if (debug)
                {
                    yield return null;
                    int curMem = Bean<LuaScriptMgr>.Instance.LuaMem();
                    float _gcTime = Time.realtimeSinceStartup - beginTime;
                    // Logs as an error when the whole pass took over 5 seconds; for example,
                    // beginTime 100 and now 106 gives 6, so Error. The second time is measured
                    // from the last step.
                    LogMan.Logout(Time.realtimeSinceStartup - beginTime > 5
                            ? LogMan.Tag.Error
                            : LogMan.Tag.Log, 
                        "GCAsyncRoutine luaGC Time:{0}-{1} Objects Len:{2}-{3} Mem:{4}-{5}-[{6}]",
                        _gcTime,
                        Time.realtimeSinceStartup - lastTimeStamp,
                        initCount,
                        LuaScriptMgr.GetObjectCount(),
                        initMem, 
                        curMem,
                        initMem - curMem);  
                }
                // Waits about one second of real time, checked each frame, before the final
                // managed collection.
                lastTimeStamp = Time.realtimeSinceStartup;
                while (Time.realtimeSinceStartup - lastTimeStamp < 1)
                {
                    yield return null;
                }

                System.GC.Collect();
            }
            finally
            {
                // Clears the guard even when the routine is stopped and disposed partway through.
                isGCing = false;
            } 
        }
       
        /// <summary>
        /// Blocks the current frame for a full LuaGC, with managed collections before and after. It
        /// does not check isGCing, and it requires a non-null LuaScriptMgr instance.
        /// </summary>
        public void GCSync()
        {
            System.GC.Collect();
            bool debug = LogMan.IS_SHOW_DEBUG;
            float timestamp = Time.realtimeSinceStartup;

            int count = 0;
            int memory = 0;
            if (debug)
            {
                count = LuaScriptMgr.GetObjectCount();
                memory = Bean<LuaScriptMgr>.Instance.LuaMem();
            } 
            
            Bean<LuaScriptMgr>.Instance.LuaGC();

            if (debug)
            {
                int newMemory = Bean<LuaScriptMgr>.Instance.LuaMem();
                // Uses the same 5-second threshold as GCAsyncRoutine to choose between error and
                // normal logging.
                LogMan.Logout(Time.realtimeSinceStartup - timestamp > 5
                        ? LogMan.Tag.Error
                        : LogMan.Tag.Log, "GCSync luaGC Time:{0} Objects Len:{1}-{2} Mem:{3}-{4}-[{5}]",
                    Time.realtimeSinceStartup - timestamp,
                    count,
                    LuaScriptMgr.GetObjectCount(),
                    memory, 
                    newMemory,
                    memory - newMemory);
            }

            System.GC.Collect();

        }

        public void GCAsync()
        {
            // Skips starting a second routine while one runs; the routine checks the flag again
            // because it can also be started directly.
            if (isGCing)
            {
                return;
            }
            Co.Start(this.GCAsyncRoutine(), (Co.Breaker)null, Co.Reason.GC, "");
        }
    }
}
