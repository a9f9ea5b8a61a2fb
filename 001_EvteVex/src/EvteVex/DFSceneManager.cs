/*
 * Drives scene changes. ChangeScene looks up a scene's config by id and tells Lua the id. It
 * reloads Unity content only when the config's resource name differs from the scene already
 * loaded, passing through a black LoadingScene first. LoadScene marks the outgoing scene's
 * dependencies for release and drops the preloaded objects. It then waits on SceneLoader, copies
 * the new fog distances into Game and rebuilds the preloaded objects for the selected profession.
 * mIDCurScene, mCurSceneCfg and mCurScene together describe the current scene, and the login and
 * boot paths reset the id to -1 and the config to null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace EvteVex
{
	public class DFSceneManager : Bean<DFSceneManager>
	{
		/// <summary>
		/// Set to -1 by Init, EnterLoginScene and EnterBootScene. ChangeScene compares a requested
		/// id against it to skip a repeat request.
		/// </summary>
		private int mIDCurScene;
		private SceneCfg mCurSceneCfg;
		public int CurrentSceneId { get { return mIDCurScene; } }
		public SceneCfg CurSceneCfg { get { return mCurSceneCfg; } }
		public bool IsInBigWorld { get { return null == mCurSceneCfg ? false : 1 == mCurSceneCfg.map_type; } }	// 1 is big world

		/// <summary>
		/// Resource name of the loaded Unity scene, which is separate from the id. Ids whose
		/// configs share map_resources reuse the loaded scene. It is empty after the boot scene,
		/// and ClearBeforeRelease reads it to mark the outgoing scene's dependencies.
		/// </summary>
		private string mCurScene;
		public string CurScene { get { return mCurScene; } }

		const string LOGIN_SCENE = "scene_rolelist_02";
		const string BOOT_SCENE = "BootUp";

		// scene管理器负责
		// 预加载的东西，主城的主角
		private List<GameObject> mCachedGameObjs = new List<GameObject>();

		/// <summary>
		/// Must run while mCurScene still names the outgoing scene, which is why LoadScene calls it
		/// before starting the new load.
		/// </summary>
		private void ClearBeforeRelease()
		{
			// 标记为场景释放
			if (!string.IsNullOrEmpty(mCurScene))
			{
				Bean<ResourceMan>.Instance.MarkDellocDependent(mCurScene, BundleLoader.LOAD_DIR.SCENE);
			}

			// 释放主城预加载资源
			UnLoadGameIndependentRes();
		}

		/// <summary>
		/// Destroys the cached objects at once with DestroyImmediate, whereas
		/// UnLoadGameIndependentRes uses Destroy, which waits until the end of the frame.
		/// </summary>
		public void Clear()
		{
			// 释放主城预加载资源
			for (int i = 0; i < mCachedGameObjs.Count; ++i)
			{
				if (mCachedGameObjs[i])
				{
					GameObject.DestroyImmediate(mCachedGameObjs[i]);
				}
			}
			mCachedGameObjs.Clear();
		}

		public override void Init()
		{
			mIDCurScene = -1;
			mCurSceneCfg = null;
		}

		/// <summary>
		/// Changes the cene coroutine helper.
		/// </summary>
		/// <returns>The cene IE.</returns>
		/// <param name="idScene">Identifier scene.</param>
		public IEnumerator ChangeScene(int idScene)
		{
			// Without a DataContainer instance, scfg stays null and the request is logged as a
			// wrong id.
			SceneCfg scfg = null;
			if (null != DataContainer.Instance)
				scfg = DataContainer.Instance.getSceneCfgById(idScene);

			if (null == scfg)
			{
				LogMan.Logout(LogMan.Tag.Error, "ChangeScene, wrong scene id: {0}" , idScene);
				yield break;
			}

			// 然后通知lua脚本
			Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.SetCurrentSceneId", idScene);

			// Lua is told the id even when it equals the current one; only the reload below is
			// skipped.
			if (mIDCurScene == idScene)
			{
				yield break;
			}

			LogMan.Logout(LogMan.Tag.Log, "[ChangeSceneImpl]: id = " + idScene + ", name = " + scfg.map_resources);

			mIDCurScene = idScene;
			mCurSceneCfg = scfg;

			// Example: going from id 101 to id 102 when both configs share the same map_resources
			// sets sameScene. No Unity load happens, map data is reinitialised from 102's files,
			// and the coroutine ends before InitNavMesh runs.
			bool sameScene = (mCurScene == scfg.map_resources);
			if (!sameScene)
			{
				// 进入主城，先切换到一个全黑场景，再加载真实场景
				UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

				#region 正式加载场景
				yield return this.LoadScene(scfg.map_resources);
				#endregion
			}

			// Set even when LoadScene reported a failure, because LoadScene only logs a failure
			// and does not stop here.
			mCurScene = scfg.map_resources;
			MapDataMan.Instance.Init(AppConfig.path.GetDataFile(scfg.client_config), AppConfig.path.GetDataFile(scfg.reach_config));
			if (sameScene)
			{
				yield break;
			}
			// init nav mesh
			if (!InitNavMesh(AppConfig.path.GetDataFile(scfg.mappath_config)))
			{
				LogMan.Logout(LogMan.Tag.Error, "ChangeSceneImpl, NavmeshPathFinder failed: {0}", scfg.mappath_config);
				yield break;
			}
			yield break;
		}

		/// <summary>
		/// Turns any exception from NavmeshPathFinder.Init into a logged false, so ChangeScene ends
		/// with an error log instead of throwing out of the coroutine.
		/// </summary>
		public bool InitNavMesh(string path)
		{
			try
			{
				return NavmeshPathFinder.Instance.Init(path);
			}
			catch (System.Exception e)
			{
				LogMan.Logout(LogMan.Tag.Exception, "InitNavMesh exception : {0} {1}\n{2}", e.GetType(), e.Message, e.StackTrace);
				return false;
			}
		}

		public IEnumerator EnterLoginScene()
		{
			// When already in the login scene the load is skipped, but the login music still
			// restarts and the id and config are still cleared.
			if (mCurScene != LOGIN_SCENE)
			{
				// 进入主城，先切换到一个全黑场景，再加载真实场景
				UnityEngine.SceneManagement.SceneManager.LoadScene("LoadingScene");

				#region 正式加载场景
				yield return this.LoadScene(LOGIN_SCENE);
				#endregion
			}

			Singleton<MusicPlayer>.Instance.PlayMusic("login_instrumental", true);

			mIDCurScene = -1;
			mCurSceneCfg = null;
			mCurScene = LOGIN_SCENE;
		}

		/// <summary>
		/// BOOT_SCENE is loaded synchronously without SceneLoader. Emptying mCurScene makes the
		/// name differ from any non-empty scene name, so the next ChangeScene or EnterLoginScene
		/// reloads.
		/// </summary>
		public IEnumerator EnterBootScene()
		{
			// 释放当前场景
			this.ClearBeforeRelease();

			Singleton<MusicPlayer>.Instance.StopMusic();
			UnityEngine.SceneManagement.SceneManager.LoadScene(BOOT_SCENE);

			mIDCurScene = -1;
			mCurSceneCfg = null;
			mCurScene = string.Empty;
			yield break;
		}

		#region 逻辑接口

        /// <summary>
        /// 加载场景
        /// </summary>
        public IEnumerator LoadScene(string newScene)
        {
            // The loading-screen lock spans the whole load, including the preload below, and is
            // released when the using block exits.
            var uiProgress = new UIProgressItem(0.8f);
            uiProgress.Message = Bean<Locale>.Instance.GetBootString("GAME_ENTERING_SCENE");
            using (new UILoadingStackLock(uiProgress))
            {
                uiProgress.Progress += 0.1f;

                // 清除场景资源，最好是加载场景前调用
                ClearBeforeRelease();

                LogMan.Logout(LogMan.Tag.Log, "LoadScene {0}", newScene);

                // Stays None if SceneLoader returns without calling the callback, and the check
                // below then logs it as a failure.
                Result res = Result.None;

                uiProgress.Progress += 0.05f;
                yield return Bean<SceneLoader>.Instance.Load(newScene, (o) =>
                {
                    res = o;
                });

                // Read after SceneLoader finishes, so the values come from the new scene's render
                // settings.
                Singleton<Game>.Instance.fogStartDistance = UnityEngine.RenderSettings.fogStartDistance;
                Singleton<Game>.Instance.fogEndDistance = UnityEngine.RenderSettings.fogEndDistance;

                // 预加载由表格配置的无场景绑定的特效或模型
                yield return LoadGameIndependentRes();

                // A failed load is only logged, after preloading has already run, and callers
                // carry on.
                if (Result.Success != res)
                {
                    LogMan.Logout(LogMan.Tag.Error, "LoadScene Fail: {0} {1}" , newScene, res);
                }

                yield break;
            }
        }

		// 卸载主城预加载资源
		public void UnLoadGameIndependentRes()
		{
			// Destroy takes effect at the end of the frame; the list is emptied straight away
			// either way.
			for (int i = 0; i < mCachedGameObjs.Count; ++i)
			{
				if (mCachedGameObjs[i])
				{
					GameObject.Destroy(mCachedGameObjs[i]);
				}
			}
			mCachedGameObjs.Clear();
		}

        /// <summary>
        /// 加载和组队无关资源 
        /// </summary>
        /// <returns></returns>
        public IEnumerator LoadGameIndependentRes()
        {
            // 预加载由表格配置的无场景绑定的特效或模型
            for (int i = 0; i < mCachedGameObjs.Count; ++i)
            {
                if (mCachedGameObjs[i])
                {
                    GameObject.Destroy(mCachedGameObjs[i]);
                }
            }
            mCachedGameObjs.Clear();

            // Lua returns the selected role's profession. ret[0] is parsed as an int, so a null or
            // non-numeric value throws here.
            object[] ret = Bean<LuaScriptMgr>.Instance.CallLuaFunction("UIManager.GetSelectRoleProf");
			List<string> gRes = Bean<ClientConfig>.Instance.GetGfxResByProf(int.Parse(ret[0].ToString()));

			if (null == gRes)
				yield break;

			for (int i = 0; i < gRes.Count; ++i)
            {
                string sGResPath = gRes[i];
                GameObject gfxObj = null;
                if (!string.IsNullOrEmpty(sGResPath))
                {
                    yield return Bean<ResourceMan>.Instance.LoadGameObj(sGResPath, (GameObject obj) =>
                    {
                        gfxObj = obj;
                    });

                    // Each loaded object is hidden and marked DontDestroyOnLoad, so it survives
                    // later scene loads until UnLoadGameIndependentRes, Clear or the next preload
                    // destroys it.
                    if (gfxObj)
                    {
                        mCachedGameObjs.Add(gfxObj);
                        if (gfxObj.activeSelf)
                        {
                            gfxObj.SetActive(false);
                        }
                        GameObject.DontDestroyOnLoad(gfxObj);
                    }
                }
            }
        }
        #endregion
	}
}
