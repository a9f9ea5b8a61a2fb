/*
 * Runs the app's boot state as a chain of coroutines. On entry it loads the boot scene and calls
 * Index.OnBootUp, then runs two phases in order. Boot extracts packaged resources on the first run
 * or after a package upgrade, then loads the boot config and locale, the SDK, the console and the
 * global fonts and assets. StartUp applies the switches from commander.xml, updates resources from
 * the server, refreshes several standalone files, loads configs and Lua, reads local data,
 * initializes the game and switches to the MAIN state. Each phase reports through UIProgressItem
 * objects held by UIProgressLock scopes, and mBreaker lets the running chain be cancelled.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Co = EvteVex.Co;
using System.Xml.Linq;

namespace EvteVex
{
	/// <summary>
	/// OnEnterState and OnExitState are the only entry points that start or stop the boot chain;
	/// the static login-time refresh runs apart from any instance.
	/// </summary>
	public class AppStateBootUp : AppState
	{
		/// <summary>
		/// Values passed to the UIProgressItem of the Boot and StartUp phases; 0.7 + 0.3 = 1.
		/// </summary>
		private const float LoadingPerBoot = 0.7f;
		private const float LoadingPerStartUp = 0.3f;
		/// <summary>
		/// Handle returned by Co.Start for the running EnterStateImpl; it is broken and cleared on
		/// re-entry and on exit, so at most one boot chain runs per instance.
		/// </summary>
		private Co.Breaker mBreaker = null;
		/// <summary>
		/// Static, so shared by every caller: true while UpdateSeperateFilesWhenLoginRoutine runs,
		/// which blocks a second run.
		/// </summary>
		private static bool mIsUpdateSep = false;
		/// <summary>
		/// Time.realtimeSinceStartup when the login-time refresh last started; it drives the
		/// 20-second throttle.
		/// </summary>
		private static float mLastUpdateSepTime = 0f;
		private readonly AppMananger appMan;
		/// <summary>
		/// Built with 0.9 in the constructor and locked in Boot by mHoldProgLock; that lock
		/// outlives Boot and is released only in Destroy.
		/// </summary>
		private UIProgressItem mHoldProgItem;
		private UIProgressLock mHoldProgLock;
		/// <summary>
		/// ResourceUpdater made by the last pass of CheckResourceUpdate, or null when the update
		/// was skipped; UnZipCallBack forwards to it.
		/// </summary>
		private ResourceUpdater updater;

		public AppStateBootUp()
		{
			appMan = Bean<AppMananger>.Instance;
			mHoldProgItem = new UIProgressItem(0.9f);
		}

		/// <summary>
		/// Releases the progress lock taken in Boot before the base class cleans up; the null check
		/// makes a second call harmless.
		/// </summary>
		public override void Destroy()
		{
			if (mHoldProgLock != null)
			{
				mHoldProgLock.Dispose();
				mHoldProgLock = null;
			}

			base.Destroy();
		}

		/// <summary>
		/// Progress of this phase's item goes 0.5 + 0.1 + 0.4 = 1.0. Extraction runs before
		/// LoadBootFiles, so on Android the rebuilt AppConfig.path is already in place when the
		/// boot config is read, and GetBootString is only used after LoadBootFiles.
		/// </summary>
		private IEnumerator Boot()
		{
			LogMan.Logout(LogMan.Tag.Info, "Boot CoreVersion : {0}", ClientCoreVersion.CoreVersion);
			Bean<AppContext>.Instance.InitAppConfigContext();
			Bean<AppMananger>.Instance.BeginLoading();

			// This lock is not in a using block: it stays held after Boot ends and is disposed in
			// Destroy.
			mHoldProgLock = new UIProgressLock(mHoldProgItem);

			UIProgressItem item = new UIProgressItem(LoadingPerBoot);
			using (new UIProgressLock(item))
			{
				Bean<UILocalizeTool>.Instance.ReadUIStringLablInfo();
				// Half of this phase's item is reached once the UI label strings are read.
				item.Progress += 0.5f;
				yield return null;

				using (OProfiler profiler = new OProfiler("ExtractResourceFiles"))
				{
					yield return ExtractResourceFiles();
				}

				LoadBootFiles();

				mHoldProgItem.Message = Bean<Locale>.Instance.GetBootString("BOOTUPING");
				item.Message = Bean<Locale>.Instance.GetBootString("EXTRACTING_RES");
				yield return null;
				// Progress is now 0.6; the yields around it give the UI a frame to show the new
				// messages.
				item.Progress += 0.1f;
				yield return null;

				yield return Bean<SDKMan>.Instance.InitSdkInfoOnBoot();

				Bean<OConsole>.Instance.OnInit();
				// Progress reaches 1.0 here, before logging, crash reports and global assets are
				// handled.
				item.Progress += 0.4f;
				yield return null;

				// The game logger is only initialized here when the boot config asks for it at
				// once.
				if (AppConfig.boot.instant_log)
				{
					// init logger when needed
					Singleton<GameLogMan>.Instance.Init();
				}

				CrashReportLog.SaveCrashReports();
				// foundation of loading resource
				Bean<ResourceMan>.Instance.InitDependFile();

				item.Message = Bean<Locale>.Instance.GetBootString("LOADING_GLOBAL");
				using (OProfiler profiler = new OProfiler("ReadGlobalAssets"))
				{
					// The SDK event is sent before the global font and assets are read, which both
					// run as nested coroutines.
					Bean<SDKMan>.Instance.SetEvent(GAMESERVER_EVENT.JIA_ZAI_QUAN_JU);
					yield return Bean<ResourceMan>.Instance.ReadGlobalFont();
					yield return Bean<ResourceMan>.Instance.ReadGlobalAssets();
				}
			}
		}

		/// <summary>
		/// Boot runs under CrashOnException, which rethrows after calling Os.CrashAndQuit, so a
		/// Boot failure keeps StartUp from being reached; StartUp runs under RebootOnException,
		/// which shows the exception and reboots instead.
		/// </summary>
		private IEnumerator BootUpTasks()
		{
			using (OProfiler profiler = new OProfiler("BootUp Tasks"))
			{
				yield return CrashOnException(Boot());

				yield return RebootOnException(StartUp());
			}
		}

		/// <summary>
		/// When auto update is on, it loops until an update pass succeeds. A fresh ResourceUpdater
		/// is built each pass. A cancel by the user calls Os.UserQuit, and any other failure shows
		/// a message, waits for it to close and tries again. Success calls SetNeedReboot(true) only
		/// when files changed.
		/// </summary>
		private IEnumerator CheckResourceUpdate(Action<bool> SetNeedReboot, UIUpdateMessageItem updateItem)
		{
			if (AppConfig.boot.auto_update_res == true)
			{
				while (true)
				{
					updater = new ResourceUpdater(ResourceUpdater.RES_TYPE.BASE, AppConfig.path_context.external_folder, AppConfig.update.ResourceServerUrl);           
					updateItem.SetUpdater(updater);
					// The updater takes its progress factor from the UI item, so the download
					// moves that item's bar.
					updater.Factor = updateItem.Factor;
					// The updater can already be failed after construction; then the download is
					// skipped and the failure branch handles it.
					if (!updater.IsFailed)
					{
						using (OProfiler profiler = new OProfiler("ResourceUpdater UpdateFromServer"))
						{
							yield return updater.UpdateFromServer();
						}
					}

					if (!updater.IsFailed)
					{
						if (updater.HasFileChange)
						{
							SetNeedReboot(true);
						}
						break;
					}
					else
					{
						if (updater.Result == Result.UpdateFail_UserCanceled)
						{
							Os.UserQuit();
						}

						// After the failure message is closed, the while loop starts over with a
						// new updater.
						yield return Bean<AppMananger>.Instance.ShowMessageFail(updater.Result).Wait();
					}
				}
			}
			else
			{
				LogMan.Logout(LogMan.Tag.Log, "Skip resource update: auto_update_res = {0}", AppConfig.boot.auto_update_res);
				// With updates off, the download part of the progress dialog is hidden, if the
				// dialog exists.
				if (Bean<AppMananger>.Instance.mDlgProgress != null) {
					Bean<AppMananger>.Instance.mDlgProgress.ShowDownLoadObj(false);
				}
				updater = null;
			}
		}
		
		/// <summary>
		/// Ignored while a run is active or within 20 s of the last start. Example: a start at 100
		/// s makes a call at 115 s return (15 &lt;= 20), while a call at 121 s starts a run.
		/// Because the stamp starts at 0, calls in the first 20 s after launch also return.
		/// </summary>
		public static void UpdateSeperateFilesWhenLogin(Action callBack = null)
		{
			if (!mIsUpdateSep)
			{
				if (Time.realtimeSinceStartup - mLastUpdateSepTime <= 20f) {
					return;
				}
				mLastUpdateSepTime = Time.realtimeSinceStartup;
				Co.Start(UpdateSeperateFilesWhenLoginRoutine(callBack));
			}
		}

		/// <summary>
		/// Downloads the server's MD5 list to update/temple.md5, loads it into Md5Man's dicMd5,
		/// then refreshes the standalone files without the core bundle. The finally block clears
		/// the busy flag on every exit. callBack runs only when the routine gets to its end; either
		/// early yield break skips it.
		/// </summary>
		private static IEnumerator UpdateSeperateFilesWhenLoginRoutine(Action callBack = null)
		{
			try
			{
				mIsUpdateSep = true;
				string templeMd5File = AppPathInit.ExternalFolder + "/update/temple.md5";
				yield return ResourceUpdater.DownloadRoutine(AppConfig.update.ResourceServerDownloadUrl + "download_filelist.md5", templeMd5File);
				// A failed download is detected only by the file being absent.
				if (!File.Exists(templeMd5File))
				{
					LogMan.Logout(LogMan.Tag.Warning, "UpdateSeperateFilesWhenLoginRoutine download_filelist.md5 failed");
					yield break;
				}
				if (!FileUtils.LoadMd5(templeMd5File, ref GardaTra.Md5Man.getInstance().dicMd5))
				{
					LogMan.Logout(LogMan.Tag.Warning, "UpdateSeperateFilesWhenLoginRoutine LoadMd5 failed");
					yield break;
				}
				yield return UpdateSeperateFiles(false);
			}
			finally
			{
				mIsUpdateSep = false;
			}
			if (callBack != null)
			{
				callBack();
			}
		}

		/// <summary>
		/// Compares each file's MD5 from the server list in Md5Man with the MD5 of the local copy.
		/// A file missing from the server list (null MD5) counts as matching, so it is left alone.
		/// With bUpdateCorebundle set, the core bundle is fetched first, and that step ends with
		/// Os.UserQuit either way.
		/// </summary>
		private static IEnumerator UpdateSeperateFiles(bool bUpdateCorebundle)
		{
			using (OProfiler profiler = new OProfiler("UpdateSeperateFiles"))
			{
				// A single temp file is reused for every download, in sequence; each download is
				// moved to its target before the next one starts.
				string cachFile = AppConfig.path.UpdateFolder + "tempFile";

				if (bUpdateCorebundle)
				{
					bool bCoreMatch = false;
					string coreFile = "ClientCore.assetbundle";
					string coreServerMd5 = GardaTra.Md5Man.getInstance().getMd5(coreFile);
					string coreClientMd5 = FileUtils.CaculateFileMd5(AppPathInit.ExternalFolder + "/" + coreFile);
					bCoreMatch = (coreServerMd5 == null || coreServerMd5 == coreClientMd5);
					LogMan.Logout(LogMan.Tag.Log, "UpdateSeperateFiles {0} server MD5 = {1} client Md5 = {2} isMatch = {3}", coreFile, coreServerMd5, coreClientMd5, bCoreMatch);
					// Repeats until the core bundle matches. Each pass either succeeds and quits,
					// or asks the user to check the network and quits when the user declines.
					while (!bCoreMatch)
					{
						yield return ResourceUpdater.DownloadRoutine(AppConfig.update.ResourceServerDownloadUrl + coreFile, cachFile);
						// The download is accepted only if its MD5 equals the server's value; a
						// partial or wrong file falls through to the retry prompt.
						if (File.Exists(cachFile) && FileUtils.CaculateFileMd5(cachFile) == coreServerMd5)
						{
							if (FileUtils.MoveFile(cachFile, AppPathInit.ExternalFolder + "/" + coreFile))
							{
								bCoreMatch = true;
								LogMan.Logout(LogMan.Tag.Error, "UpdateSeperateFiles ClientCore success");
								Os.UserQuit();
								// After Os.UserQuit the routine yields forever, so the code after
								// it never runs while the app exits.
								while (true)
								{
									yield return null;
								}
							}
						}
						if (!bCoreMatch) 
						{
							LogMan.Logout(LogMan.Tag.Warning, "UpdateSeperateFiles ClientCore failed");
							WaitResult<bool> waitResult = Bean<AppMananger>.Instance.UserConfirm(Bean<Locale>.Instance.GetBootString("NETWORK_CHECK"));
							yield return waitResult.Wait();
							if (!waitResult.Result)
							{
								Os.UserQuit();
								while (true)
								{
									yield return null;
								}
							}
						}
					}
				}

				// All four MD5s are computed when any one switch is on, but each download below is
				// gated by its own switch.
				if (AppConfig.boot.update_notice == true
					|| AppConfig.boot.update_serverlist == true
					|| AppConfig.boot.update_appconfig == true)
				{
					string noticeFile = "gamenotice.txt";
					string serverListFile = "serverlist.xml";
					string serverCenterFile = "serverlist_center.xml";
					string appConfigFile = "app_config.xml";

					bool bNoticeMatch = false;
					bool bServerListMatch = false;
					bool bServerCenterMatch = false;
					bool bAppConfigMatch = false;

					string noticeServerMd5 = GardaTra.Md5Man.getInstance().getMd5(noticeFile);
					string noticeClientMd5 = FileUtils.CaculateFileMd5(AppConfig.path.GetExternalLocale(noticeFile));
					bNoticeMatch = (noticeServerMd5 == null || noticeServerMd5 == noticeClientMd5);
					LogMan.Logout(LogMan.Tag.Log, "UpdateSeperateFiles {0} server MD5 = {1} client Md5 = {2} isMatch = {3}", noticeFile, noticeServerMd5, noticeClientMd5, bNoticeMatch);

					string serverListServerMd5 = GardaTra.Md5Man.getInstance().getMd5(serverListFile);
					string serverListClientMd5 = FileUtils.CaculateFileMd5(AppConfig.path.GetExternalLocale(serverListFile));
					bServerListMatch = (serverListServerMd5 == null || serverListServerMd5 == serverListClientMd5);
					LogMan.Logout(LogMan.Tag.Log, "UpdateSeperateFiles {0} server MD5 = {1} client Md5 = {2} isMatch = {3}", serverListFile, serverListServerMd5, serverListClientMd5, bServerListMatch);

					string serverCenterServerMd5 = GardaTra.Md5Man.getInstance().getMd5(serverCenterFile);
					string serverCenterClientMd5 = FileUtils.CaculateFileMd5(AppConfig.path.GetExternalLocale(serverCenterFile));
					bServerCenterMatch = (serverCenterServerMd5 == null || serverCenterServerMd5 == serverCenterClientMd5);
					LogMan.Logout(LogMan.Tag.Log, "UpdateSeperateFiles {0} server MD5 = {1} client Md5 = {2}, bMatch = {3}", serverCenterFile, serverCenterServerMd5, serverCenterClientMd5, bServerCenterMatch);

					string appConfigServerMd5 = GardaTra.Md5Man.getInstance().getMd5(appConfigFile);
					string appConfigClientMd5 = FileUtils.CaculateFileMd5(AppConfig.path.GetExternalLocale(appConfigFile));
					bAppConfigMatch = (appConfigServerMd5 == null || appConfigServerMd5 == appConfigClientMd5);
					LogMan.Logout(LogMan.Tag.Log, "UpdateSeperateFiles {0} server MD5 = {1} client Md5 = {2}, bMatch = {3}", appConfigFile, appConfigServerMd5, appConfigClientMd5, bAppConfigMatch);

					if (AppConfig.boot.update_notice == true && !bNoticeMatch)
					{
						yield return ResourceUpdater.DownloadRoutine(AppConfig.update.ResourceServerDownloadUrl + noticeFile, cachFile);
						// Only the file's presence is checked here, not its MD5; when the download
						// leaves no file, the old local copy stays.
						if (File.Exists(cachFile))
						{
							FileUtils.MoveFile(cachFile, AppConfig.path.GetExternalLocale(noticeFile));
						}
					}
					if (AppConfig.boot.update_serverlist == true && !bServerListMatch)
					{
						yield return ResourceUpdater.DownloadRoutine(AppConfig.update.ResourceServerDownloadUrl + serverListFile, cachFile);
						if (File.Exists(cachFile))
						{
							FileUtils.MoveFile(cachFile, AppConfig.path.GetExternalLocale(serverListFile));
						}
					}
					// serverlist_center.xml follows the update_serverlist switch; it has no switch
					// of its own.
					if (AppConfig.boot.update_serverlist == true && !bServerCenterMatch)
					{
						yield return ResourceUpdater.DownloadRoutine(AppConfig.update.ResourceServerDownloadUrl + serverCenterFile, cachFile);
						if (File.Exists(cachFile))
						{
							FileUtils.MoveFile(cachFile, AppConfig.path.GetExternalLocale(serverCenterFile));
						}
					}
					if (AppConfig.boot.update_appconfig == true && !bAppConfigMatch)
					{
						yield return ResourceUpdater.DownloadRoutine(AppConfig.update.ResourceServerDownloadUrl + appConfigFile, cachFile);
						if (File.Exists(cachFile))
						{
							FileUtils.MoveFile(cachFile, AppConfig.path.GetExternalLocale(appConfigFile));
						}
					}
				}
				else
				{
					LogMan.Logout(LogMan.Tag.Log, "UpdateSeperateFiles update_notice = {0} update_serverlist = {1} update_appconfig = {2}", AppConfig.boot.update_notice, AppConfig.boot.update_serverlist, AppConfig.boot.update_appconfig);
				}
			}
		}

		/// <summary>
		/// Runs tasks as a nested coroutine. Its check is in finally, so it also runs when the
		/// enumerator is disposed early. When Co reports a sub-coroutine exception, it calls
		/// Os.CrashAndQuit with the exception text and rethrows it.
		/// </summary>
		private IEnumerator CrashOnException(IEnumerator tasks)
		{
			Exception exception = null;
			try {
				yield return tasks;
			} finally {
				exception = Co.TakeSubCoroutineException();
				if (exception != null) {
					Os.CrashAndQuit(string.Format("Boot failed : {0}", exception));
					throw exception;
				}
			}
		}
        	
        /// <summary>
        /// Reads the boot element and prefers update_channel_&lt;platformSuff&gt;, else
        /// update_channel. For platformSuff "ios" it looks for update_channel_ios first. It returns
        /// an empty string when neither element exists or when loading fails; the failure is
        /// logged.
        /// </summary>
        private string ReadUpdateChannel(string xmlFile, string platformSuff)
		{
			string update_channel = string.Empty;
			LogMan.Logout(LogMan.Tag.Log, "ReadUpdateChannel xmlFile : " + xmlFile);
			try
			{
				XElement root = XDocument.Load(xmlFile).Element("boot");
				
				string itemName = "update_channel_" + platformSuff;
				XElement item = root.Element(itemName);
				if(item == null)
				{
					item = root.Element("update_channel");
				}
				if(item != null)
				{
					update_channel = item.Value;
				}
			}
			catch (Exception ex)
			{
				LogMan.Logout(LogMan.Tag.Warning, "ReadUpdateChannel failed : " + ex.Message);
			}
			return update_channel;
        }
        
        private IEnumerator UndateChannelCheck() 
        {
            yield break;
        }
        
		/// <summary>
		/// Each platform step returns at once unless the current platform matches, and the
		/// standalone step always ends at once, so at most one of them does any copying.
		/// </summary>
		private IEnumerator ExtractResourceFiles()
		{
			using (OProfiler profiler = new OProfiler("copy files"))
			{
				yield return UndateChannelCheck();
				yield return ExtractResourceInAndroid();
				yield return ExtractResourceInIPhone();
				yield return ExtractResourceInStandalone();
			}
		}

		/// <summary>
		/// Skipped in the editor, off Android, or without an init data folder. Here ver1 is the
		/// packaged app version and ver2 the external resource version. Extraction runs only when
		/// ver2 is lower than ver1: the external folder is cleared except its update subfolder, the
		/// packaged file list is copied out, then the version file is copied.
		/// </summary>
		private IEnumerator ExtractResourceInAndroid()
		{
			if (PlatformInfo.Platform != Platform.ANDROID
				|| PlatformInfo.IsEditor || AppConfig.path_context.init_data_folder == null)
			{
				yield break;
			}
			ResourceMan man = Bean<ResourceMan>.Instance;
			ClientVersion ver1 = Bean<AppMananger>.Instance.AppVersion;
			ClientVersion ver2 = Bean<AppMananger>.Instance.ResVersion;
			LogMan.Logout(LogMan.Tag.Log, "ExtractResourceInAndroid ver : {0}  {1}", ver1.VersionName, ver2.VersionName);
			// The package's files are extracted on the first run and from a package newer than the external version.
			if (ver2 > ver1 || ver2 == ver1)
			{
				man.externalResSum = 0;
				yield break;
			}

			Bean<SDKMan>.Instance.SetEvent(GAMESERVER_EVENT.JIE_YA_2);
			// The in-memory resource version is cleared before any file is deleted, and it is set
			// again only after the version file is copied, which is the last file written.
			Bean<AppMananger>.Instance.ResVersion.Clear();
			DeleteDirectoryContent(AppPathInit.ExternalFolder,
				new string[] { "update" },
				null);
			Directory.CreateDirectory(AppPathInit.ExternalFolder + "/gvoice");

			List<string> files = GetApkFileList(Application.streamingAssetsPath + "/content");
			// externalResSum and externalResCopied hold the copy progress for the ResourceMan; the
			// sum is reset to 0 once copying ends.
			man.externalResSum = files.Count;
			man.externalResCopied = 0;
			yield return ExtractAll(AppPathInit.ExternalFolder, files);
			man.externalResSum = 0;
			yield return ExtractFile(AppConfig.path.InitDataVersionFile, AppConfig.path.ExternalVersionFile);
			Bean<AppMananger>.Instance.ResVersion.Set(0, ver1.ver1, ver1.ver2);
			// The package's language file is read only now, from its extracted copy: the paths are made again.
			AppConfig.path = new ConfPath();
			Bean<AppContext>.Instance.InitAppConfigContext();
		}
		
		public List<string> GetApkFileList(string apkPath)
		{
			List<string> ret = new List<string>();
			
			WWW www = new WWW(apkPath);
			if (www.error != null)
			{
				LogMan.Logout(LogMan.Tag.Error, "GetApkFileList : www error. {0} {1}", www.url, www.error);
			}
			while (!www.isDone);
			
			StringReader reader = new StringReader(www.text);
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				if(line.Contains("music_mp3"))
				{
					continue;
				}
				if(line.Contains("music_ogg"))
				{
					continue;
				}
				if(line.Contains("sound_mp3"))
				{
					continue;
				}
				if(line.Contains("sound_ogg"))
				{
					continue;
				}
				if(line.Contains("ClientCore.assetbundle"))
				{
					continue;
				}
				if(line.Contains("Android"))
				{
					if(line.EndsWith(".unity3d"))
					{
						continue;
					}
				}
				if(line.Contains("version"))
				{
					continue;
				}
				ret.Add(line);
			}
			return ret;
		}
		
		/// <summary>
		/// Both roots lose trailing slashes and are joined to each entry with no separator, so
		/// entries need their own leading "/". Example: ".../assets" + "/ui/a.ab". After every
		/// tenth file, counted by externalResCopied, it yields an extra frame.
		/// </summary>
		private IEnumerator ExtractAll(string sdPath, List<string> files)
		{
			string assetPath = Application.streamingAssetsPath.TrimEnd(new char[] { '/' });
			string targetPath = sdPath.TrimEnd(new char[] { '/' });
			foreach (string file in files)
			{
				yield return ExtractFile(assetPath + file, targetPath + file);
				Bean<ResourceMan>.Instance.externalResCopied++;
				if (Bean<ResourceMan>.Instance.externalResCopied % 10 == 0)
				{
					yield return null;
				}
			}
		}
		
		/// <summary>
		/// At most two read attempts. A WWW error or null bytes leads to a retry; a failed write is
		/// logged and not retried. Trace: try 1 fails, try 2 fails, then tryTime 3 &gt; 2 logs and
		/// ends. No exception reaches the caller, so extraction goes on with the next file.
		/// </summary>
		private IEnumerator ExtractFile(string srcFile, string dstFile)
		{
			const int MAX_TRY_TIME = 2;
			int tryTime = 0;

			while (true)
			{
				tryTime++;
				if (tryTime > MAX_TRY_TIME)
				{
					LogMan.Logout(LogMan.Tag.Error, "ExtractFile failed : srcFile-{0}, dstFile-{1}, tryTime-{2}", srcFile, dstFile, tryTime);
					yield break;
				}

				using (var www = new WWW(srcFile))
				{
					yield return www;
					if (www.error != null)
					{
						LogMan.Logout(LogMan.Tag.Error, "ExtractAll : www error. {0} {1}", www.url, www.error);
						continue;
					}
					var bytes = www.bytes;
					if (bytes == null)
					{
						LogMan.Logout(LogMan.Tag.Error, "ExtractAll : www.bytes is null. {0}", www.url);
						continue;
					}

					try
					{
						FileInfo fileInfo = new FileInfo(dstFile);
						// Missing parent folders are created, because list entries can be nested
						// below the target root.
						if (!fileInfo.Directory.Exists)
						{
							fileInfo.Directory.Create();
						}
						using (var stream = new FileStream(dstFile, FileMode.Create))
						{
							var writer = new BinaryWriter(stream);
							writer.Write(bytes, 0, bytes.Length);
						}
					}
					catch (Exception ex) {
						LogMan.Logout(LogMan.Tag.Error, "ExtractFile exception : {0}\n{1}", ex.Message, ex.StackTrace);
					}
					break;
				}
			}  // while (true)
		}
		
		/// <summary>
		/// Same gates and version rule as Android, except for the bProgramAPP branch. That branch
		/// copies no resources: on the first run, when ResVersion is zero, it only ensures the
		/// gvoice folder, writes a 0,0,0 version file and sets ResVersion to match. Otherwise the
		/// boot folders are copied with ExtractFolder and the version file is copied last.
		/// </summary>
		private IEnumerator ExtractResourceInIPhone()
		{
			if (PlatformInfo.Platform != Platform.IPhone 
				|| PlatformInfo.IsEditor || AppConfig.path_context.init_data_folder == null)
			{
				yield break;
			}
			ResourceMan man = Bean<ResourceMan>.Instance;
			ClientVersion ver1 = Bean<AppMananger>.Instance.AppVersion;
			ClientVersion ver2 = Bean<AppMananger>.Instance.ResVersion;
			LogMan.Logout(LogMan.Tag.Log, "ExtractResourceInIPhone from : " + AppConfig.path.InitDataVersionFile);
			LogMan.Logout(LogMan.Tag.Log, "ExtractResourceInIPhone to : " + AppConfig.path.ExternalVersionFile);
			LogMan.Logout(LogMan.Tag.Log, "ExtractResourceInIPhone ver : {0}  {1}", ver1.VersionName, ver2.VersionName);
			if(Index.Instance.bProgramAPP)
			{
				if(!ver2.IsZero())
				{
					man.externalResSum = 0;
					yield break;
				}

				if(!Directory.Exists(AppPathInit.ExternalFolder + "/gvoice"))
				{
					Directory.CreateDirectory(AppPathInit.ExternalFolder + "/gvoice");
				}

				File.WriteAllText(AppConfig.path.ExternalVersionFile, new ClientVersion(0, 0, 0).VersionName);
				Bean<AppMananger>.Instance.ResVersion.Set(0, 0, 0);    // first time to write version
				yield break;
			}

			if (ver2 > ver1 || ver2 == ver1)
			{
				man.externalResSum = 0;
				yield break;
			}

			Bean<SDKMan>.Instance.SetEvent(GAMESERVER_EVENT.JIE_YA_2);
			Bean<AppMananger>.Instance.ResVersion.Clear();
			DeleteDirectoryContent(AppPathInit.ExternalFolder,
				new string[] { "update" },
				null);
            
            if(!Directory.Exists(AppPathInit.ExternalFolder + "/gvoice"))
            {
                Directory.CreateDirectory(AppPathInit.ExternalFolder + "/gvoice");
            }

			yield return ExtractFolder(AppConfig.path.InitDataBootFolders, AppConfig.path.ExternalBootFolders);
			man.externalResSum = 0;
			File.Copy(AppConfig.path.InitDataVersionFile, AppConfig.path.ExternalVersionFile);
			Bean<AppMananger>.Instance.ResVersion.Set(0, ver1.ver1, ver1.ver2);
		}
		
		/// <summary>
		/// Copies every file listed under srcDir to the same relative place under dstDir through
		/// FileUtils.CopyFile. Null entries are skipped and not counted. Progress goes to
		/// ResourceMan, with a frame yielded after every tenth copy.
		/// </summary>
		private IEnumerator ExtractFolder(string srcDir, string dstDir) 
		{
			ResourceMan man = Bean<ResourceMan>.Instance;
			var files = new List<string>(FileUtils.GetFileList(srcDir));
			if (files != null && files.Count > 0)
			{
				man.externalResSum = files.Count;
				man.externalResCopied = 0;
				string initFolder = srcDir;
				string targetFolder = dstDir;

				for (int i = 0; i < files.Count; ++i)
				{
					if (files[i] != null)
					{
						FileUtils.CopyFile(files[i], initFolder, targetFolder);
						man.externalResCopied++;
						LogMan.Logout(LogMan.Tag.Log, "ExtractResourceInIPhone Copy file: {0}", files[i]);
						if (man.externalResCopied % 10 == 0)
						{
							yield return null;
						}
					}
				}
			}
		}

		private IEnumerator ExtractResourceInStandalone()
		{
			yield break;
		}
		
		/// <summary>
		/// Deletes the direct children of path: subfolders with everything in them, and files,
		/// except those whose Name exactly equals an entry in exceptFolders or exceptFiles. A null
		/// list means no exceptions. Any exception stops the work, possibly after a partial delete,
		/// and returns false with a warning.
		/// </summary>
		private bool DeleteDirectoryContent(string path, string[] exceptFolders, string[] exceptFiles)
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo(path);
				DirectoryInfo[] childDirs = di.GetDirectories();
				FileInfo[] childFiles = di.GetFiles();
				foreach (var dir in childDirs)
				{
					bool except = false;
					if (exceptFolders != null)
					{
						for (int i = 0; i < exceptFolders.Length; ++i)
						{
							if (exceptFolders[i] == dir.Name)
							{
								except = true;
							}
						}
					}
					if (!except)
					{
						dir.Delete(true);
					}
				}
				foreach (var file in childFiles)
				{
					bool except = false;
					if (exceptFiles != null)
					{
						for (int i = 0; i < exceptFiles.Length; ++i)
						{
							if (exceptFiles[i] == file.Name)
							{
								except = true;
							}
						}
					}
					if (!except)
					{
						file.Delete();
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				Debug.LogWarning(string.Format("GameBootUp DeleteDirectoryContent failed: {0} {1}", path, ex.Message));
				return false;
			}
		}

		/// <summary>
		/// Locale is cleared before InitBoot so strings from an earlier run or path set don't stay.
		/// Then the boot, debug and update configs and the base resource file list are read from
		/// the current AppConfig.path.
		/// </summary>
		private void LoadBootFiles()
		{
			Bean<Locale>.Instance.Clear();
			Bean<Locale>.Instance.InitBoot();

			AppConfig.boot.Init();
			AppConfig.debug.Init();
			AppConfig.update.Init();
			AppConfig.path.InitBaseResFileList();
		}

		/// <summary>
		/// Called in StartUp only after the commander, resource and standalone-file updates, so it
		/// reads the files those steps may have replaced.
		/// </summary>
		private void LoadExternalFiles()
		{
			using (OProfiler profiler = new OProfiler("LoadExternalFiles"))
			{
				Bean<Locale>.Instance.InitLocal();
				Bean<ClientConfig>.Instance.InitConfigs();
			}
		}

		/// <summary>
		/// Starts the Lua manager, yields one frame, runs Manager/GameManager, and only then calls
		/// GameManager.OnInitOK and GameManager.ChangeDlgManager. Their argument arrays come from
		/// ObjectArrPool and go back when each using block ends.
		/// </summary>
		private IEnumerator LoadLuaFiles()
		{
			using (OProfiler profiler2 = new OProfiler("LoadLuaFiles"))
			{
				using (OProfiler profiler1 = new OProfiler("Lua DoFile"))
				{
					Bean<LuaScriptMgr>.Instance.Start();
					yield return null;
					Bean<LuaScriptMgr>.Instance.DoFile("Manager/GameManager");
				}

				using (new OProfiler("Lua OnInitOK"))
				using (ObjectArrItem itemArr = ObjectArrPool.Instance.GetObjectArr(null, false, false))
				{
					Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.OnInitOK", itemArr.ObjectArrRef);
				}

				using (ObjectArrItem itemArr = ObjectArrPool.Instance.GetObjectArr(null, 1))
				{
					Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.ChangeDlgManager", itemArr.ObjectArrRef);
				}
			}
		}

		/// <summary>
		/// Any earlier boot chain is broken first, so re-entering the state restarts boot rather
		/// than running two chains. The parameters are not used.
		/// </summary>
		protected override void OnEnterState(params object[] parameters)
		{
			if (mBreaker != null)
			{
				mBreaker.Break();
				mBreaker = null;
			}
			Co.Start(EnterStateImpl(), out mBreaker, Co.Reason.BootUp);
		}

		/// <summary>
		/// The boot scene is entered and Index.OnBootUp is called before any boot task, with a
		/// frame yielded after each.
		/// </summary>
		private IEnumerator EnterStateImpl()
		{
			yield return Bean<DFSceneManager>.Instance.EnterBootScene();
			yield return null;

			Index.Instance.OnBootUp();
			yield return null;

			yield return BootUpTasks();
		}

		protected override void OnExitState()
		{
			if (mBreaker != null)
			{
				mBreaker.Break();
				mBreaker = null;
			}
		}

		/// <summary>
		/// A false result from DataContainer.Init becomes a DFException with Result.DataInit_Fail;
		/// inside StartUp it reaches RebootOnException.
		/// </summary>
		private IEnumerator ReadLocalData()
		{
			using (OProfiler profiler = new OProfiler("ReadLocalData"))
			{
				if (!DataContainer.Instance.Init())
				{
					throw new DFException(Result.DataInit_Fail, "ReadLocalData DataContainer");
				}
				yield return null;
			}
		}

		/// <summary>
		/// Same pattern as CrashOnException, but a reported exception is handed to
		/// ShowExceptionAndReboot and is not rethrown.
		/// </summary>
		private IEnumerator RebootOnException(IEnumerator tasks)
		{
			Exception exception = null;
			try {
				yield return tasks;
			}
			finally {
				exception = Co.TakeSubCoroutineException();
						
				if (exception != null) {
					appMan.ShowExceptionAndReboot(exception);
				}
			}
		}

		/// <summary>
		/// Does work only with auto update on. It makes sure the server MD5 list is loaded, and
		/// while the list can't be downloaded it asks the user to retry or quit. It then refreshes
		/// commander.xml when the server lists a different MD5 and parses it. A forced app update
		/// is handled first and always ends in Os.UserQuit. Otherwise it reads six switches into
		/// AppConfig.boot, and those can turn off the resource update that StartUp runs next.
		/// </summary>
		private IEnumerator CheckCommander()
		{
			using (OProfiler profiler = new OProfiler("StartUp CheckCommander"))
			{
				if (AppConfig.boot.auto_update_res == true)
				{
					string CommanderFile = "commander.xml";
					if (!GardaTra.Md5Man.getInstance().IsLoadMd5)
					{
						while (true)
						{
							string templeMd5File = AppPathInit.ExternalFolder + "/update/temple.md5";
							yield return ResourceUpdater.DownloadRoutine(AppConfig.update.ResourceServerDownloadUrl + "download_filelist.md5", templeMd5File);
							if (File.Exists(templeMd5File))
							{
								FileUtils.LoadMd5(templeMd5File, ref GardaTra.Md5Man.getInstance().dicMd5);
								break;
							}
							else
							{
								LogMan.Logout(LogMan.Tag.Warning, "CheckCommander download_filelist.md5 failed");
								WaitResult<bool> waitResult = Bean<AppMananger>.Instance.UserConfirm(Bean<Locale>.Instance.GetBootString("NETWORK_CHECK"));
								yield return waitResult.Wait();
								if (!waitResult.Result)
								{
									Os.UserQuit();
									while (true)
									{
										yield return null;
									}
								}
							}
							continue;
						}
					}

					string serverMd5 = GardaTra.Md5Man.getInstance().getMd5(CommanderFile);
					string clientMd5 = FileUtils.CaculateFileMd5(AppConfig.path.GetExternalLocale(CommanderFile));
					LogMan.Logout(LogMan.Tag.Log, "CheckCommander commander.xml server MD5 = {0} client Md5 = {1}", serverMd5, clientMd5);
					// The file is replaced only when the server lists it with a different MD5; if
					// the download leaves no file, the whole check ends and every switch keeps its
					// current value.
					if (serverMd5 != null && serverMd5 != clientMd5)
					{
						string cachFile = AppConfig.path.UpdateFolder + "tempFile";
						yield return ResourceUpdater.DownloadRoutine(AppConfig.update.ResourceServerDownloadUrl + CommanderFile, cachFile);
						if (!File.Exists(cachFile))
						{
							yield break;
						}
						FileUtils.MoveFile(cachFile, AppConfig.path.GetExternalLocale(CommanderFile));
					}
					string fileName = AppConfig.path.GetExternalLocale(CommanderFile);
					// Defaults used when an element is missing: every update switch on, forced
					// update off.
					bool auto_update_res_Switch = true;
					bool auto_update_res_AddonSwitch = true;
					bool update_res_query_Switch = true;
					bool update_serverlist_Switch = true;
					bool update_notice_Switch = true;
					bool update_appconfig_Switch = true;
					bool app_force_update_commander = false;
					string bundleVer = Application.version;

					// Loading and the forced-update parse are outside the try below; a missing
					// file or malformed XML throws out of the coroutine into the StartUp error
					// path.
					XDocument xDoc = XDocument.Load(fileName);
					XElement root = xDoc.Element("boot");

					// Example: with Os "ios" and version "1.0" the element
					// app_force_update_ios_1.0 is tried before app_force_update.
					string itemName = "app_force_update_" + AppPathInit.Os + "_" + bundleVer;
					XElement item = root.Element(itemName);
					if (item == null)
					{
						item = root.Element("app_force_update");
					}
					if (item != null)
					{
						// bool.Parse accepts only true or false, in any case, and throws on
						// anything else.
						app_force_update_commander = bool.Parse(item.Value);
					}
					LogMan.Logout(LogMan.Tag.Info, "CheckCommander bundleId: {0}, ClientName: {1}, app_force_updateItemName: {2}, app_force_update_commander: {3}", Application.bundleIdentifier, Bean<SDKMan>.Instance.ClientName, itemName, app_force_update_commander);
					if (app_force_update_commander)
					{
						string app_force_update_url = string.Empty;
						// The download URL is looked up per client name and falls back to
						// app_force_update_url.
						itemName = "app_force_update_url_" + Bean<SDKMan>.Instance.ClientName;
						item = root.Element(itemName);
						if (item == null)
						{
							item = root.Element("app_force_update_url");
						}
						if (item != null)
						{
							app_force_update_url = item.Value;
						}
						LogMan.Logout(LogMan.Tag.Info, "CheckCommander app_force_update app_force_update_urlItemName: {0}, app_force_update_url: {1}", itemName, app_force_update_url);
						if (String.IsNullOrEmpty(app_force_update_url))
						{   // 无下载链接
							yield return Bean<AppMananger>.Instance.ShowMessageFail(Result.UpdateFail_ReadDownloadAppURL).Wait();
						}
						else
						{
							WaitResult<bool> waitResult = Bean<AppMananger>.Instance.UserConfirm(Bean<Locale>.Instance.GetBootString("NEED_UPDATE_APP"));
							yield return waitResult.Wait();
							if (waitResult.Result && !String.IsNullOrEmpty(app_force_update_url))
							{
								Bean<SDKMan>.Instance.OpenClientDownloadURL(app_force_update_url);
								yield return new WaitForSeconds(0.2f);
							}
						}
						// Reached whether the URL was missing, the user declined, or the URL was
						// opened; a forced update never lets boot continue.
						Os.UserQuit();
						while (true)
						{
							yield return null;
						}
					}

					// Each switch prefers an element suffixed with the client name, then the plain
					// name. One bad value aborts the parse, and none of the six values is applied.
					try
					{
						itemName = "auto_update_res_" + Bean<SDKMan>.Instance.ClientName;
						item = root.Element(itemName);
						if (item == null)
						{
							item = root.Element("auto_update_res");
						}
						if (item != null)
						{
							auto_update_res_Switch = bool.Parse(item.Value);
						}
						itemName = "auto_update_res_addon_" + Bean<SDKMan>.Instance.ClientName;
						item = root.Element(itemName);
						if (item == null)
						{
							item = root.Element("auto_update_res_addon");
						}
						if (item != null)
						{
							auto_update_res_AddonSwitch = bool.Parse(item.Value);
						}
						itemName = "update_res_query_" + Bean<SDKMan>.Instance.ClientName;
						item = root.Element(itemName);
						if (item == null)
						{
							item = root.Element("update_res_query");
						}
						if (item != null)
						{
							update_res_query_Switch = bool.Parse(item.Value);
						}
						itemName = "update_serverlist_" + Bean<SDKMan>.Instance.ClientName;
						item = root.Element(itemName);
						if (item == null)
						{
							item = root.Element("update_serverlist");
						}
						if (item != null)
						{
							update_serverlist_Switch = bool.Parse(item.Value);
						}
						itemName = "update_notice_" + Bean<SDKMan>.Instance.ClientName;
						item = root.Element(itemName);
						if (item == null)
						{
							item = root.Element("update_notice");
						}
						if (item != null)
						{
							update_notice_Switch = bool.Parse(item.Value);
						}
						itemName = "update_appconfig_" + Bean<SDKMan>.Instance.ClientName;
						item = root.Element(itemName);
						if (item == null)
						{
							item = root.Element("update_appconfig");
						}
						if (item != null)
						{
							update_appconfig_Switch = bool.Parse(item.Value);
						}
					}
					catch (Exception ex)
					{
						LogMan.Logout(LogMan.Tag.Error, "CheckCommander LoadXML exception: {0}", ex.Message);
						yield break;
					}
					AppConfig.boot.auto_update_res = auto_update_res_Switch;
					AppConfig.boot.auto_update_res_addon = auto_update_res_AddonSwitch;
					AppConfig.boot.update_res_query = update_res_query_Switch;
					AppConfig.boot.update_serverlist = update_serverlist_Switch;
					AppConfig.boot.update_notice = update_notice_Switch;
					AppConfig.boot.update_appconfig = update_appconfig_Switch;
					LogMan.Logout(LogMan.Tag.Info, "CheckCommander bundleId: {0}, ClientName: {1}, auto_update_res: {2}, auto_update_res_Addon:{7}, update_res_query: {3}, update_serverlist: {4}, update_notice: {5}, update_appconfig: {6}",
						Application.bundleIdentifier, Bean<SDKMan>.Instance.ClientName, auto_update_res_Switch, update_res_query_Switch, update_serverlist_Switch, update_notice_Switch, update_appconfig_Switch, auto_update_res_AddonSwitch);
				}
				else
				{
					LogMan.Logout(LogMan.Tag.Log, "CheckCommander auto_update_res={0}", AppConfig.boot.auto_update_res);
				}
			}
		}

		/// <summary>
		/// Order matters. The commander check comes before the resource update because it can turn
		/// that update off. A changed resource set reboots the app before anything is loaded.
		/// Configs, Lua, local data and game initialization follow, and then the switch to MAIN.
		/// The step items take 0.1, 0.25, 0.05, 0.4, 0.05 and 0.05.
		/// </summary>
		private IEnumerator StartUp()
		{
			Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.BOOTUP);
			Bean<AppMananger>.Instance.BeginLoading();

			UIProgressItem item = new UIProgressItem(LoadingPerStartUp);
			item.Message = Bean<Locale>.Instance.GetBootString("STARTUPING");
			using (new UIProgressLock(item))
			{
				// A missing ETC2 RGBA8 format on an Android device is only logged; boot goes on.
				if (!PlatformInfo.IsEditor 
					&& PlatformInfo.Platform == Platform.Android 
					&& !DFSystemInfo.SupportsTextureFormat(TextureFormat.ETC2_RGBA8))
				{
					LogMan.Logout(LogMan.Tag.Warning, "No SupportsTextureFormat ETC2_RGBA8");
				}

				UIProgressItem item2 = new UIProgressItem(0.1f);
				item2.Message = Bean<Locale>.Instance.GetBootString("CHECKING_COMMANDER");
				using (new UIProgressLock(item2))
				{
					Bean<SDKMan>.Instance.SetEvent(GAMESERVER_EVENT.PAN_DUAN_GENG_XIN);
					yield return CheckCommander();
				}

				bool needReboot = false;
				UIUpdateMessageItem item3 = new UIUpdateMessageItem(0.25f);
				using (new UIProgressLock(item3))
				{
					// The delegate writes into the local needReboot, which is checked once the
					// update finishes.
					yield return CheckResourceUpdate(delegate(bool reboot)
						{
							needReboot = reboot;
						}, item3);
				}

				if (needReboot)
				{
					Bean<SDKMan>.Instance.SetEvent(GAMESERVER_EVENT.CHENG_GONG_XIA_ZAI);
					// After Reboot the coroutine yields forever, so no loading runs in this boot.
					appMan.Reboot();
					while (true)
					{
						yield return null;
					}
				}

				item2 = new UIProgressItem(0.05f);
				item2.Message = Bean<Locale>.Instance.GetBootString("UPDATING_SEPERATE_FILES");
				using (new UIProgressLock(item2))
				{
					// The core bundle is fetched only when Index.Instance.bUpdateCorebundle is
					// set; that path ends in Os.UserQuit.
					yield return UpdateSeperateFiles(Index.Instance.bUpdateCorebundle);
				}

				item2 = new UIProgressItem(0.4f);
				item2.Message = Bean<Locale>.Instance.GetBootString("LOADING_RES");
				using (new UIProgressLock(item2))
				{
					// Progress goes 0.1 before the external files and 1.0 after them, before Lua
					// starts loading.
					item2.Progress += 0.1f;
					yield return null;
					LoadExternalFiles();
					item2.Progress += 0.9f;
					yield return null;
					Exception luaExcetion = null;
					try
					{
						yield return LoadLuaFiles();
					}
					finally
					{
						// A Lua failure is read here and shown as a message box whose two buttons
						// both call Os.UserQuit; when CurUIDlgMan is null, nothing is shown.
						luaExcetion = Co.TakeSubCoroutineException();
						if (luaExcetion != null)
						{
							var msg = Bean<Locale>.Instance.GetBootString("LUA_DATA_NOT_MATCH");
							if (Bean<UIManager>.Instance.CurUIDlgMan != null)
							{
								Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(msg, 
									delegate
									{
										Os.UserQuit();
									},
									delegate
									{
										Os.UserQuit();
									}); 
							}
						}
					}
				}

				item2 = new UIProgressItem(0.05f);
				item2.Message = Bean<Locale>.Instance.GetBootString("READING_DATA");
				using (new UIProgressLock(item2))
				{
					yield return ReadLocalData();
					DFObjectsPool.Init();
					yield return null;
				}

				Bean<SDKMan>.Instance.OnInGame();

				item2 = new UIProgressItem(0.05f);
				item2.Message = Bean<Locale>.Instance.GetBootString("GAME_INITING");
				using (new UIProgressLock(item2))
				{
					yield return InitGame();
					yield return null;
				}
			}

			// Only after every step has finished does the app move to MAIN, and the addon manager
			// is told that the game has initialized.
			appMan.SwitchTo(APP_STATE.MAIN);
			Bean<ResourceAddonMan>.Instance.OnGameInit();
		}

		/// <summary>
		/// Game initialization is synchronous; the method is a coroutine only so StartUp can yield
		/// to it.
		/// </summary>
		private IEnumerator InitGame()
		{
			Singleton<Game>.Instance.Init();
			yield break;
		}

		/// <summary>
		/// Forwards an unzip message to the current updater; it is dropped when no updater exists,
		/// such as before CheckResourceUpdate or when updates are off.
		/// </summary>
		public void UnZipCallBack(string msg)
		{
			if (updater == null)
			{
				return;
			}
			updater.UnZipCallback(msg);
		}
	}
}
