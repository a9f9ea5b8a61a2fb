/*
 * Loads a Unity scene packaged as an asset bundle, from inside a single coroutine. Load first
 * resolves the bundle path, downloading an addon copy when no local file exists and addons are
 * split. It then picks a cache version from the file's location and waits for the scene's
 * dependencies and all pending BundleLoader requests. The bundle is opened through WWW or
 * LoadFromFileAsync, after which LoadSceneAsync runs and the callback receives Success or Failed.
 * The working request fields outlive a single call. If a load stops before finishing the scene
 * step, they are kept, and the next call waits on them and reuses them for the same scene.
 */
using UnityEngine;
using System.Collections;
using System.IO;

namespace EvteVex
{
	public class SceneLoader : Bean<SceneLoader>
	{
		/// <summary>
		/// True only while the bundle and level steps run; the outer finally always resets it.
		/// </summary>
		public bool IsLoading;

		// Last AssetBundle request
		string workingABReqName = string.Empty;
		/// <summary>
		/// Kept when a load exits early. A later Load then waits on it, reuses it for the same
		/// scene name, or unloads its bundle before loading a different scene.
		/// </summary>
		AssetBundleCreateRequest workingABReq = null;

		// Last LoadLevelAsync request
		string workingLoadSceneAsyncName = string.Empty;
		/// <summary>
		/// Has the same lifetime as workingABReq. An operation still running blocks the next Load
		/// until it is done.
		/// </summary>
		AsyncOperation workingLoadSceneAsync = null;

		/// <summary>
		/// Drops the references without unloading any bundle they still hold.
		/// </summary>
		public void Clear()
		{
			IsLoading = false;

			this.workingABReqName = string.Empty;
			this.workingABReq = null;
			workingLoadSceneAsyncName = string.Empty;
			workingLoadSceneAsync = null;
		}

		// NOTE: This function must be run in a coroutine
		// scene is also a special kind of assetbundle
		public IEnumerator Load(string sceneName, System.Action<Result> result)
		{
			LogMan.Logout(LogMan.Tag.Log, "SceneLoader Enter : {0}==================================================================================", sceneName);
			var uiProgress = new UIProgressItem(0.8f);
			uiProgress.Message = Bean<Locale>.Instance.GetBootString("GAME_ENTERING_SCENE");
			using (new UILoadingStackLock(uiProgress))
			{
				uiProgress.Progress += 0.1f;
				string sceneFile = string.Empty;
				ConfPath.PATH_TYPE fileType = AppConfig.path.GetSceneFile(sceneName, out sceneFile);

				// If the downloaded file exists afterwards, the path type switches so the addon
				// resource version is used below. Otherwise fileType stays ADDON_NONE, which maps
				// to version 0.
				if (fileType == ConfPath.PATH_TYPE.ADDON_NONE && ResourceAddonMan.AddonSplit)
				{
					yield return Bean<ResourceAddonMan>.Instance.DownloadScene(sceneName);
					sceneFile = AppConfig.path.GetSceneFile_AddonDownload(sceneName);
					if (File.Exists(sceneFile))
					{
						fileType = ConfPath.PATH_TYPE.EXTERNAL_ADDON_DOWNLOAD;
					}
				}

				// 计算版本号
				int abVersion;
				// Version passed to LoadFromCacheOrDownload. Each storage location reads its own
				// version, and any other path type uses 0.
				switch (fileType)
				{
					case ConfPath.PATH_TYPE.INIT_APP:
						abVersion = Bean<AppMananger>.Instance.AppVersion.IndentifyVersion;
						break;
					case ConfPath.PATH_TYPE.EXTERNAL:
						abVersion = Bean<AppMananger>.Instance.ResVersion.IndentifyVersion;
						break;
					case ConfPath.PATH_TYPE.EXTERNAL_ADDON:
					case ConfPath.PATH_TYPE.EXTERNAL_ADDON_DOWNLOAD:
						abVersion = Bean<AppMananger>.Instance.ResAddonVersion.IndentifyVersion;
						break;
					default:
						abVersion = 0;
						break;
				}

				// With no path, the coroutine ends before registering dependencies and without
				// calling result.
				if (string.IsNullOrEmpty(sceneFile))
				{
					yield break;
				}

				// Registers the scene and marks its dependencies for loading.
				// DFSceneManager.ClearBeforeRelease later marks the same name for release.
				Bean<ResourceMan>.Instance.AddRecordRes(BundleLoader.LOAD_DIR.SCENE, sceneName);
				Bean<ResourceMan>.Instance.MarkAllocDependent(sceneName, BundleLoader.LOAD_DIR.SCENE, BundleLoader.LOAD_TYPE.WWWW);

				yield return Bean<ResourceMan>.Instance.WaitDependentRes(sceneName, BundleLoader.LOAD_DIR.SCENE);

				uiProgress.Progress += 0.1f;

				using (new OProfiler(string.Format("SceneLoader wait for bundleLoader: {0}", Bean<BundleLoader>.Instance.NoneLoadedRequestCount)))
				{
					// Waits one frame at a time until every queued BundleLoader request has
					// loaded, so dependency bundles are ready before the scene bundle opens.
					while (Bean<BundleLoader>.Instance.NoneLoadedRequestCount > 0)
					{
						yield return null;
					}
				}

				// Disposed in the outer finally, so the timing covers every way the load can end.
				var scoper = new OProfiler(string.Format("SceneLoader Load"));
				IsLoading = true;
				// Set only after the scene step completes. The finally uses it to decide between
				// clearing the working requests and keeping them.
				bool breakout = false;

				AssetBundle ab = null;
				try
				{
					using (new OProfiler("SceneLoader Load assetbundle"))
					{
						LogMan.Logout(LogMan.Tag.Log, "----------SceneLoader.Load: {0}", Util.FormatAssetbundleFullPath(sceneFile));

						BundleLoader.LOAD_TYPE loadType = BundleLoader.LOAD_TYPE.WWWW;
						// A forced type of NONE or IMMEDIAT falls back to WWWW; any other forced
						// type is used as it is.
						if (Bean<BundleLoader>.Instance.ForceLoadType != BundleLoader.LOAD_TYPE.NONE && Bean<BundleLoader>.Instance.ForceLoadType != BundleLoader.LOAD_TYPE.IMMEDIAT)
						{
							loadType = Bean<BundleLoader>.Instance.ForceLoadType;
						}
						// 即时加载WWW
						if (BundleLoader.LOAD_TYPE.WWWW == loadType)
						{
							WWW www = null;
							// Android and the editor request the file directly. Other platforms
							// wait for Caching.ready, unless BundleLoader.WaitCaching is off, and
							// then use LoadFromCacheOrDownload with abVersion.
							if (Platform.ANDROID == PlatformInfo.Platform || PlatformInfo.IsEditor)
							{
								// 这个没有本地缓存功能，直接请求
								www = new WWW(Util.FormatAssetbundleFullPath(sceneFile));
							}
							else
							{
								while (!Caching.ready)
								{
									if (LogMan.IS_SHOW_DEBUG)
									{
										LogMan.Logout(LogMan.Tag.Debug, "SceneLoader Caching not ready, {0}", sceneName);
									}

									if (!BundleLoader.WaitCaching)
									{
										break;
									}
									yield return null;
								}

								if (LogMan.IS_SHOW_DEBUG)
								{
									LogMan.Logout(LogMan.Tag.Debug, "SceneLoader LoadFromCacheOrDownload {0}--{1}: abVersion-{2}, CacheReady-{3}",
										sceneFile,
										AppPathInit.InitDataFolder,
										abVersion,
										Caching.ready);
								}
								www = WWW.LoadFromCacheOrDownload(Util.FormatAssetbundleFullPath(sceneFile), abVersion);
							}

							bool ended = false;

							try
							{
								var uiProgress2 = new UIProgressItem(0.5f);
								uiProgress2.Message = Bean<Locale>.Instance.GetBootString("GAME_ENTERING_SCENE");
								using (new UILoadingStackLock(uiProgress2))
								{
									while (!www.isDone)
									{
										uiProgress2.Progress = www.progress;
										yield return null;
									}
								}
								// On error the coroutine stops. The inner finally disposes www,
								// and the outer finally keeps the working state because breakout
								// is still false.
								if (null != www.error)
								{
									LogMan.Logout(LogMan.Tag.Warning, "SceneLoader: LoadAssetBundle fail. {0}----{1}, CacheReady-{2}",
										sceneName,
										www.error,
										Caching.ready);
									yield break;
								}
								// ab is unloaded with Unload(false) in the outer finally after the
								// scene has loaded, which keeps the objects already loaded from
								// it.
								ab = www.assetBundle;
								ended = true;
							}
							finally
							{
								// ended is still false when the coroutine stops during the wait or
								// on an error; with debug logging on, that prints a dump of loader
								// state.
								if (LogMan.IS_SHOW_DEBUG && !ended)
								{
									LogMan.Logout(LogMan.Tag.Debug, "SceneLoader WWW not ended {9}, loading: BundleLoader {0}-{1}-{2}-{3}, LoadingCo {4}-{5}-{6}, RunningCo-{7}, CoRe-{8}",
										Bean<BundleLoader>.Instance.CoCount,
										Bean<BundleLoader>.Instance.WorkingCoCount,
										Bean<BundleLoader>.Instance.LoadingQueueCount,
										Bean<BundleLoader>.Instance.NoneLoadedRequestCount,

										LoadingCoroutine.CoCount,
										LoadingCoroutine.WorkingCoCount,
										LoadingCoroutine.LoadingQueueCount,

										Singleton<AppCoroutineHost>.Instance.TaskCount,
										Co.RunningCoroutine,
										sceneName);
								}

								if (null != www)
								{
									if (LogMan.IS_SHOW_DEBUG)
									{
										LogMan.Logout(LogMan.Tag.Debug, "SceneLoader WWW.Dispose. ended-{0}, file-{1}, isDone-{2}", ended, sceneName, www.isDone);
										LogMan.Logout(LogMan.Tag.Debug, "SceneLoader Caching : enable-{0}, ready-{1}, spaceFree-{2}, spaceOccupied-{3}",
											Caching.enabled, Caching.ready, Caching.spaceFree, Caching.spaceOccupied);
									}

									// Runs on every exit from the try above, whether or not the
									// bundle was obtained.
									www.Dispose();
									if (LogMan.IS_SHOW_DEBUG)
									{
										LogMan.Logout(LogMan.Tag.Debug, "SceneLoader WWW.Dispose after. file-{0}", sceneName);
									}
									www = null;
								}
							}
						}
						else if (BundleLoader.LOAD_TYPE.LOADFROMFILE == loadType)
						{
							if (workingABReq != null && !workingABReq.isDone)
							{
								LogMan.Logout(LogMan.Tag.Warning, "SceneLoader wait for last workingABReq-{0}, curSceneName-{1}",
									workingABReqName, sceneName);
							}
							// Waits out a request left by an earlier call before deciding whether
							// to reuse it.
							while (workingABReq != null && !workingABReq.isDone)
							{
								yield return null;
							}

							if (LogMan.IS_SHOW_DEBUG)
							{
								LogMan.Logout(LogMan.Tag.Log, "SceneLoader wait bundleLoadRequest : " + sceneName);
							}

							var oldABReq = workingABReq;
							// Example: an earlier load of scene A left a finished request, and
							// this call loads B. A new request for B starts and A's bundle is
							// unloaded. A second call for B would reuse the finished request
							// instead.
							if (workingABReq == null || workingABReqName != sceneName)
							{
								// 加载bundle，目前不使用此回调
								workingABReq = AssetBundle.LoadFromFileAsync(sceneFile);

								// 哪怕idDone，万一上一场景的AB没来得及Unload，也会出现在这里，帮它卸载
								if (null != oldABReq)
								{
									if (oldABReq.isDone && null != oldABReq.assetBundle)
									{
										LogMan.Logout(LogMan.Tag.Warning, "SceneLoader last workingABReq Unload-{0}, sceneName-{1}", workingABReqName, sceneName);
										oldABReq.assetBundle.Unload(false);
									}
									else
									{
										LogMan.Logout(LogMan.Tag.Error, "SceneLoader last workingABReq is out of control : {0}, isDone-{1}, ab-{2}",
											workingABReqName, oldABReq.isDone, null != oldABReq.assetBundle);
									}
								}
							}
							else
							{
								LogMan.Logout(LogMan.Tag.Warning, "SceneLoader last workingABReq reused : {0}, isDone-{1}, ab-{2}",
									sceneName, workingABReq.isDone, null != workingABReq.assetBundle);
							}
							workingABReqName = sceneName;

							// 阻塞等待AssetBundle读完
							while (workingABReq != null && !workingABReq.isDone)
							{
								yield return null;
							}

							// AssetBundle已经加载完成
							if (LogMan.IS_SHOW_DEBUG)
							{
								LogMan.Logout(LogMan.Tag.Log, "SceneLoader finish bundleLoadRequest : " + sceneName);
							}
							if ((null != workingABReq) && (null != workingABReq.assetBundle) && LogMan.IS_SHOW_DEBUG)
							{
								LogMan.Logout(LogMan.Tag.Debug, "SceneLoader bundleLoadRequest.assetbundle: {0}", sceneName);
							}
						}
					}

					// Any previous LoadSceneAsync still running is waited out first, so level
					// loads started here do not overlap.
					if (workingLoadSceneAsync != null && !workingLoadSceneAsync.isDone)
					{
						LogMan.Logout(LogMan.Tag.Warning, "SceneLoader wait for last workingLoadSceneAsync-{0}, curSceneName-{1}",
							workingLoadSceneAsyncName, sceneName);
					}
					while (workingLoadSceneAsync != null && !workingLoadSceneAsync.isDone)
					{
						yield return null;
					}

					#region 加载场景
					// False when the scene is neither in the build nor in a loaded bundle. result
					// then receives Failed, but breakout is still set.
					if (!UnityEngine.Application.CanStreamedLevelBeLoaded(sceneName))
					{
						LogMan.Logout(LogMan.Tag.Error, "SceneLoader CanStreamedLevelBeLoaded false : {0}", sceneName);
						result(Result.Failed);
					}
					else
					{
						using (new OProfiler("SceneLoader load level"))
						{
							try
							{
								// 场景异步加载
								if (null == workingLoadSceneAsync || workingLoadSceneAsyncName != sceneName)
								{
									workingLoadSceneAsync = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);
									workingLoadSceneAsyncName = sceneName;
								}
								else
								{
									LogMan.Logout(LogMan.Tag.Warning, "SceneLoader last workingLoadSceneAsync reused-{0}, isDone-{1}", sceneName, workingLoadSceneAsync.isDone);
								}
							}
							catch (System.Exception e)
							{
								// The exception is only logged, and the field keeps whatever value
								// it had before.
								LogMan.Logout(LogMan.Tag.Exception, "SceneLoader: LoadLevelAsync Exception : {0}", e.Message);
							}

							var uiProgress2 = new UIProgressItem(0.3f);
							uiProgress2.Message = Bean<Locale>.Instance.GetBootString("GAME_ENTERING_SCENE");
							using (new UILoadingStackLock(uiProgress2))
							{
								while (workingLoadSceneAsync != null && !workingLoadSceneAsync.isDone)
								{
									uiProgress2.Progress = workingLoadSceneAsync.progress;
									yield return null;
								}
							}
						}

						// Reported once the async operation is done; DFSceneManager reads it
						// through the callback.
						result(Result.Success);
					}
					breakout = true;
					#endregion
				}
				finally
				{
					// Runs on a normal finish and on each early yield break inside the try.
					IsLoading = false;
					scoper.Dispose();
					if (ab)
					{
						if (LogMan.IS_SHOW_DEBUG)
						{
							LogMan.Logout(LogMan.Tag.Log, "SceneLoader Unload-{0}, sceneName-{1}", ab.name, sceneName);
						}
						// Unload(false) releases the WWW-loaded bundle while keeping the scene
						// objects already created from it.
						ab.Unload(false);
						ab = null;
					}

					// After a completed scene step, the LOADFROMFILE bundle is unloaded and both
					// working requests are cleared. Otherwise both are kept and logged for the
					// next call.
					if (breakout)
					{
						workingABReqName = string.Empty;
						if (workingABReq != null)
						{
							if (workingABReq.assetBundle != null)
							{
								if (LogMan.IS_SHOW_DEBUG)
								{
									LogMan.Logout(LogMan.Tag.Log, "SceneLoader loadEnd Unload-{0}, sceneName-{1}", workingABReq.assetBundle.name, sceneName);
								}
								workingABReq.assetBundle.Unload(false);
							}
							workingABReq = null;
						}

						workingLoadSceneAsyncName = string.Empty;
						if (workingLoadSceneAsync != null)
						{
							workingLoadSceneAsync = null;
						}
					}
					else
					{
						LogMan.Logout(LogMan.Tag.Log, "SceneLoader finally breaked : workingABReqName-{0}, workingABReq-{1}, workingABReq.AB-{2}, workingLoadSceneAsyncName-{3}, workingLoadSceneAsync-{4}, isDone-{5}",
							workingABReqName, (workingABReq != null), (workingABReq != null && workingABReq.assetBundle != null),
							workingLoadSceneAsyncName, (workingLoadSceneAsync != null), (workingLoadSceneAsync != null && workingLoadSceneAsync.isDone));
						LogMan.Logout(LogMan.Tag.Warning, "SceneLoader finally cached workingABReq-{0}, workingLoadSceneAsync-{1}",
							workingABReqName, workingLoadSceneAsyncName);
					}
				}
			}
		}
	}
}
