/*
 * Updates a Unity client's resource files from a server, either by applying a chain of patch packs
 * or by checking every file against a server list. UpdateFromServer downloads a version tree and
 * plans the steps from the current version to the latest. For each step, DoVersionUpdate fetches
 * an MD5 sidecar and the .hb pack through DownloadLargeFile and verifies them, then
 * UpdateFileFromPack unzips the pack, checks its pid, replaces the files and saves the new
 * version. FullCheckRoutine instead parses the server list with ReadFullList and TransferName and
 * downloads each file whose local MD5 differs. Every step records failures through Stop into
 * lastResult and checks it through IsFailed. The CheckWifi flag tracks cellular-data confirmations
 * across all of these routines.
 */
using UnityEngine;
using System.Collections;
using EvteVex;
using System;
using System.IO;
using System.Collections.Generic;
using Ionic.Zip;

namespace EvteVex
{
/// <summary>
/// Coroutines in this class return IEnumerator and are meant to be driven by a Unity coroutine
/// runner. Nested routines are yielded directly, so an outer routine resumes only after the inner
/// one finishes.
/// </summary>
public class ResourceUpdater : IUpdater
{
    /// <summary>
    /// Selects which shared version object ResVersion returns and which file ExternalVersionFile
    /// points to. Any value other than ADDON is treated as BASE.
    /// </summary>
    public enum RES_TYPE
    {
        BASE,
        ADDON,
    }


    /// <summary>
    /// One entry of the server full list. md5 holds the expected hash, and base64Path holds the
    /// still-encoded relative path after TransferPath has resolved it, which is appended to the
    /// server element URL. size is always left at 0 by ReadFullList. This nested type hides
    /// System.IO.FileInfo inside the class, which is why the disk file info is written fully
    /// qualified in DoVersionUpdate.
    /// </summary>
    public class FileInfo
    {
        public string base64Path;

        public string md5;
        public int size;
    }

    protected RES_TYPE mResType = RES_TYPE.BASE;

    /// <summary>
    /// Always ends with "/" because the constructor appends one. Every local path below is built by
    /// plain concatenation onto it.
    /// </summary>
    protected readonly string localRootFolder;
    protected readonly string serverRootUrl;
    /// <summary>
    /// Holds the outcome of the current or last routine. Failures are written only through Stop,
    /// and IsFailed and Result read it.
    /// </summary>
    protected Result lastResult;
    protected VersionManager mVersionMan;
    
    /// <summary>
    /// Non-null only while UpdateFileFromPack waits for an extraction, so that UnZipCallback can
    /// forward native messages to it. Messages that arrive at any other time are ignored.
    /// </summary>
    UnZipper unZipper = null;

    /// <summary>
    /// Returns the app manager's shared version object rather than a copy, so SaveLocalVersion
    /// changes the version that the rest of the app sees.
    /// </summary>
    protected ClientVersion ResVersion
    {
        get
        {
            if (mResType == RES_TYPE.ADDON)
            { 
            	return Bean<AppMananger>.Instance.ResAddonVersion;
            }
            else
            {
            	return Bean<AppMananger>.Instance.ResVersion;
            }
        }
    }

    protected string ExternalVersionFile
    {
        get
        {
            if (mResType == RES_TYPE.ADDON)
            { 
            	return AppConfig.path.ExternalAddonVersionFile;
            }
            else
            {
            	return AppConfig.path.ExternalVersionFile;
            }
        }
    }

    /// <summary>
    /// Starts true and is set to false once the user accepts a cellular-data prompt. The prompts
    /// inside the FullCheckRoutine loop and inside DownloadLargeFile test this flag, so they are
    /// not shown again afterwards. The first prompt in UpdateFromServer and in FullCheckRoutine
    /// does not test it.
    /// </summary>
    public bool CheckWifi = true;
    /// <summary>
    /// If no version is available, records UpdateFail_ReadLocalVersion here. Both UpdateFromServer
    /// and FullCheckRoutine reset lastResult to Success when they start, so that value can only be
    /// observed before either routine runs.
    /// </summary>
    public ResourceUpdater(RES_TYPE resType, string localRootFolder, string serverRootUrl)
    {
        mResType = resType;
        this.localRootFolder = localRootFolder + "/";
        this.serverRootUrl = serverRootUrl; 

        lastResult = Result.Success;

        if (ResVersion == null)
        {
            lastResult = Result.UpdateFail_ReadLocalVersion;
        }
        LogMan.Logout(LogMan.Tag.Log, "ResourceUpdater mResType = {3}, resVersion = {0}, localRootFolder = {1}, serverRootUrl = {2}",
            ResVersion != null ? ResVersion.VersionName : null, localRootFolder, serverRootUrl, mResType);
        mVersionMan = new VersionManager();
        mInfo = Bean<Locale>.Instance.GetBootString("FIND_UPDATE_RES");
    }

    #region LocalPath

    /// <summary>
    /// Local working folder for downloads. For example, localRootFolder "/data/res" becomes
    /// "/data/res/" in the constructor, which gives "/data/res/update/" here and
    /// "/data/res/update/Fulllist" for the cached list.
    /// </summary>
    protected string LocalUpdatePath { get { return localRootFolder + "update/"; } }

    protected string LocalFileList { get { return LocalUpdatePath + "LocalList"; } }
    protected string CachServerFileList { get { return LocalUpdatePath + "Fulllist"; } }
    protected string CachServerFileListMd5 { get { return LocalUpdatePath + "Fulllist.md5"; } }
    protected string CachTempFile { get { return LocalUpdatePath + "tempFile"; } }
    protected string CachTempFile2 { get { return LocalUpdatePath + "tempFile2"; } }
    protected string CachTempFile3 { get { return LocalUpdatePath + "tempFile3"; } }
    #endregion


    #region ServerPath

    protected string ServerFullCheckPath { get { return serverRootUrl + "verify/"; } }
    protected string ServerFileList { get { return ServerFullCheckPath + "files.md5"; } }
    protected string ServerFilePath { get { return ServerFullCheckPath + "element/"; } }

    protected string ServerPathesPath { get { return serverRootUrl + "patches/"; } }
    protected string ServerFileVersionTree { get { return ServerPathesPath + "version.txt"; } }
    #endregion

    #region 资源更新
    /// <summary>
    /// Only logs and records the result. The coroutine keeps running, so each caller follows Stop
    /// with yield break to end the step.
    /// </summary>
    protected void Stop(Result result)
    {
        if (result == Result.Success)
        {
            LogMan.Logout(LogMan.Tag.Log, "ResourceUpdater success");
        }
        else
        {
            LogMan.Logout(LogMan.Tag.Warning, "ResourceUpdater failed {0}", result);
        }
        lastResult = result;
    }

    #endregion


    #region 接口

    /// <summary>
    /// Set by the PackReplacer completion callback, and set to true whenever FullCheckRoutine finds
    /// a file whose MD5 differs from the server's.
    /// </summary>
    protected bool mFileChanged;
    public bool HasFileChange { get { return mFileChanged; } }


    protected string mInfo;
    public string Info { get { return mInfo; } }

    protected float mProgress;
    public float Progress { get { return mProgress; } }

    public float Factor { get; set; }

    public bool IsFailed { get { return lastResult != Result.Success; } }

    public Result Result { get { return lastResult; } }

    public string DownLoadInfo { get { return ""; } }

    /// <summary>
    /// Progress starts at 0.2 and grows by each step's share. The finally block sets it to 1 on
    /// every exit path, including failures and early returns.
    /// </summary>
    public virtual IEnumerator UpdateFromServer(bool md5Check = true)
    {
        mProgress = 0.2f;
        mInfo = Bean<Locale>.Instance.GetBootString("CHECKING_RES_VERSION");
        this.lastResult = Result.Success;

        try
        {
            // addRand appends a random query parameter to the URL. DownloadRoutine deletes the
            // target file first, so the File.Exists check below tells whether this particular
            // download succeeded.
            yield return DownloadRoutine(ServerFileVersionTree, CachTempFile, true);

            if (!File.Exists(CachTempFile))
            {
                Stop(Result.UpdateFail_ReadNewestResVersion);
                yield break;
            }
            if (!mVersionMan.LoadVersions(CachTempFile))
            {
                Stop(Result.UpdateFail_ReadNewestResVersion);
                yield break;
            }
            // The version tree must carry the same PID as the running app. Otherwise it is
            // rejected before any version comparison takes place.
            if (mVersionMan.PID != AppContext.PID)
            {
                Stop(Result.UpdateFail_PIDError);
                yield break;
            }

            //是否为最新/高于最新
            if (ResVersion > mVersionMan.LastestVersion || ResVersion == mVersionMan.LastestVersion)
            {
                Stop(Result.Success);

                yield break;
            }

            //是否低于分割线
            if (ResVersion < mVersionMan.SeperateVersion)
            {
                Stop(Result.UpdateFail_TooOld);
                yield break;
            }

            //构建更新路径
            if (!mVersionMan.BuildVersionUpdatePath(ResVersion))
            {
                Stop(Result.UpdateFail_NoTreePath);
                yield break;
            }
            List<VersionPair> path = mVersionMan.UpdateTreePath;
            if (path == null || path.Count <= 0)
            {
                Stop(Result.UpdateFail_NoTreePath);
                yield break;
            }

            if (mResType == RES_TYPE.BASE && Bean<AppMananger>.Instance.mDlgProgress != null)
            {
                Bean<AppMananger>.Instance.mDlgProgress.ShowDownLoadObj(true);
            }

            //路径上的更新包大小总数
            float allPackSize = 0;
            VersionPair pair = null;
            for (int i = 0; i < path.Count; ++i)
            {
                pair = path[i];
                if (pair == null)
                    continue;
                allPackSize += pair.packSize;
            }
            //走查询流程
            if (AppConfig.boot.update_res_query && DeviceNativeCall.GetNetType() == ENetType.ENT_4G)
            {
                if (allPackSize > 5 * 1024)
                {
                    string str = string.Format(Bean<Locale>.Instance.GetBootString("NEED_UPDATE_RES_4G"), allPackSize / 1024f);
                    WaitResult<bool> waitResult = Bean<AppMananger>.Instance.UserConfirm(str);
                    yield return waitResult.Wait();
                    if (!waitResult.Result)
                    {
                        Stop(Result.UpdateFail_UserCanceled);
                        yield break;
                    }
                    CheckWifi = false;
                }
            }
            


            mInfo = Bean<Locale>.Instance.GetBootString("UPDATING_RES");

            int nCount = path.Count;
            UIMotorUpdater uiUpdater;
            UIUpdateMessageItem updateMessageItem;

            // Applies the steps in order and stops at the first one that sets a failure. Because
            // allPackSize is reduced after each step, factor is the pack's share of the size that
            // remains. With packs of 3000 and 4000, the factors are 3000/7000 ≈ 0.43 and then
            // 4000/4000 = 1.
            for (int i = 0; i < nCount; ++i)
            {
                pair = path[i];
                if (pair != null)
                {
                    float factor = pair.packSize / allPackSize;
                    // 处理进度
                    uiUpdater = new UIMotorUpdater();
                    updateMessageItem = new UIUpdateMessageItem(factor);
                    uiUpdater.Info = Bean<Locale>.Instance.GetBootString("UPDATING_RES");

                    updateMessageItem.SetUpdater(uiUpdater);
                    uiUpdater.Factor = updateMessageItem.Factor;
                    using (UIProgressLock uiProgressLock = new UIProgressLock(updateMessageItem))
                    {
                        // allPackSize is passed before it is reduced, so the current pack is still
                        // included when DownloadLargeFile uses it as leftPackSize for its
                        // mid-download prompt.
                        yield return DoVersionUpdate(pair.verFrom, pair.verTo, uiUpdater, md5Check, allPackSize);
                        allPackSize -= pair.packSize;

                    }

                    mProgress += factor;

                    if (IsFailed)
                    {
                        LogMan.Logout(LogMan.Tag.Error,
                            "UpdateFromServer failed DoVersionUpdate from {0} to {1} : {2}",
                            pair.verFrom.VersionName, pair.verTo.VersionName, lastResult.ToString());
                        yield break;
                    }
                }
            }
        }
        finally
        {
            mProgress = 1f;
        }
    }

    /// <summary>
    /// The pack name is built from both versions' def, ver1 and ver2 fields, so a step from 1.2.3
    /// to 1.2.4 uses "df_1.2.3-1.2.4.hb" and "df_1.2.3-1.2.4.hb.MD5". Every continue below returns
    /// to the top of the while loop and counts as another attempt. The method reaches
    /// UpdateFileFromPack only after a pack has passed verification.
    /// </summary>
    protected IEnumerator DoVersionUpdate(ClientVersion verFrom, ClientVersion verTo, UIMotorUpdater uiUpdater, bool md5Check, float leftPackSize)
    {
        using (OProfiler profiler = new OProfiler("DoVersionUpdate " + verFrom.VersionName + " to " + verTo.VersionName))
        {
            if (verFrom == null || verTo == null)
            {
                yield break;
            }

            string zipName = string.Format("df_{0}.{1}.{2}-{3}.{4}.{5}.hb", verFrom.def, verFrom.ver1, verFrom.ver2, verTo.def, verTo.ver1, verTo.ver2);
            int tryTimes = 0;
            bool md5Match = false;
            string localZipFile = LocalUpdatePath + zipName;
            string localMd5File = localZipFile + ".MD5";
            float factorDownload = 0.2f;
            while (!md5Match)
            {
                if (IsFailed ) yield break;
                // Allows at most two attempts. The third increment ends the step with
                // UpdateFail_DownloadFile, and the second attempt waits one second before it
                // starts.
                if (++tryTimes > 2)
                {
                    Stop(Result.UpdateFail_DownloadFile);
                    yield break;
                }
                if (tryTimes > 1 && !md5Match)
                {
                    yield return new WaitForSeconds(1);
                }

                yield return DownloadRoutine(ServerPathesPath + zipName + ".MD5", localMd5File);

                if (File.Exists(localMd5File))
                {
                    using (StreamReader reader = new StreamReader(localMd5File))
                    {
                        string strLine = reader.ReadLine();
                        if (strLine != null)
                        {
                            // Only the first token of the first line is used as the hash, split on
                            // a space or a tab, so any trailing file name on that line is ignored.
                            string[] md5Strs = strLine.Split(new char[] { ' ', '\t' });
                            if (md5Strs.Length < 1)
                                continue;

                            string serverFilePath = ServerPathesPath + zipName;
                            // The size comes from a blocking HEAD request. A result of 0 or below,
                            // whether from an error or a missing Content-Length, causes a retry.
                            long largeFileSize = GetDownloadFileSize(serverFilePath);

                            if (largeFileSize <= 0)
                                continue;

                            string md5 = md5Strs[0];

                            using (OProfiler profDownload = new OProfiler("DownloadLargeFile " + zipName))
                            {
                                yield return DownloadLargeFile(ServerPathesPath + zipName, localZipFile, largeFileSize, false, uiUpdater, factorDownload, leftPackSize);
                            }

                            if (!File.Exists(localZipFile))
                            {
                                LogMan.Logout(LogMan.Tag.Warning, "DoVersionUpdate LocalFile Not Exist: {0}", localZipFile);
                                continue;
                            }

                            System.IO.FileInfo fi = new System.IO.FileInfo(localZipFile);
                            // A size different from the one reported by the HEAD request means the
                            // download is truncated or stale, so the attempt is retried without
                            // computing the hash.
                            if (largeFileSize != fi.Length)
                            {
                                LogMan.Logout(LogMan.Tag.Warning, "DoVersionUpdate LocalFile Size Not Match: {0},{1}", largeFileSize, fi.Length);
                                continue;
                            }
                            uiUpdater.Info = Bean<Locale>.Instance.GetBootString("ZIP_MD5_CHECK");
                            // Yields one frame so that the "checking" text can be shown before the
                            // MD5 calculation, which blocks the frame.
                            yield return null;
                            using (OProfiler f = new OProfiler("MD5 Check"))
                            {
                                // For packs over 100 MB, md5Check is cleared for the rest of this
                                // call, so any later attempt also skips the hash and accepts a
                                // file once its size matches.
                                if (fi.Length > 100 * 1024 * 1024) //100M
                                {
                                    md5Check = false;
                                    LogMan.Logout(LogMan.Tag.Log, "Skip MD5 Check for big file");

                                }
                                if (md5Check)
                                {
                                    string localMd5 = FileUtils.CaculateFileMd5(localZipFile);
                                    md5Match = (localMd5 == md5);
                                }
                                else
                                {
                                    md5Match = true;
                                }
                            }
                        }
                    }
                }
            }
            // Runs even when the pack step fails inside UpdateFileFromPack, because that failure
            // only ends the inner routine. The pack and its .MD5 file are therefore always deleted
            // after extraction is attempted.
            yield return null;
            yield return UpdateFileFromPack(LocalUpdatePath, zipName, uiUpdater);
  

            FileUtils.DeleteFile(localZipFile);
            FileUtils.DeleteFile(localMd5File);
        }
    }
    /// <summary>
    /// Extracts the pack into directory + "unzip/", then confirms that the pid file matches
    /// AppContext.PID. It then copies the files over localRootFolder with PackReplacer and stores
    /// the version read from the extracted "version" file. Both asynchronous phases report through
    /// callbacks that set local flags, and the coroutine polls those flags once per frame while it
    /// updates uiUpdater. The finally block deletes the unzip folder.
    /// </summary>
    protected IEnumerator UpdateFileFromPack(string directory, string zipName, UIMotorUpdater uiUpdater = null, bool md5Check = true)
    {
        using (OProfiler profiler = new OProfiler("UpdateFileFromPack " + zipName))
        {
            string strUnZip = Bean<Locale>.Instance.GetBootString("UNZIP_RES");
            string strCopy = Bean<Locale>.Instance.GetBootString("COPY_RES");
        
            string zipPath = directory + "unzip/";

            bool unZipSuccess = false;
            string errorMsg = string.Empty;
            using (OProfiler profUnZip = new OProfiler("UnZip " + zipName))
            {
                bool isFinished = false;
                int fileNum = 0;
                int fileCounter = 0;

                // Used by the managed extraction path. Any exception marks the extraction as
                // failed and keeps its message for the log.
                UnZipper.UnZipCompletedDelegate unzipCompletedDelegate = delegate (Exception e)
                {
                    if (e != null)
                    {
                        errorMsg = e.Message;
                    }
                    isFinished = true;
                    unZipSuccess = e == null;
                };
                UnZipper.UnZipProgressChangeDelegate progressChangeDelegate = delegate (int totalFiles, int unzippedFiles)
                {
                    fileNum = totalFiles;
                    fileCounter = unzippedFiles;
                };

                // Used by the native extraction path through UnZipCallback. An empty message means
                // success. A non-empty message records Failed, which is then replaced with
                // UpdateFail_UnZip by the check after the loop.
                UnZipper.UnZipCompletedCallbakDelegate unZipCompletedCallbakDelegate = delegate (string errormsg)
                {
                    if (string.IsNullOrEmpty(errormsg))
                    {
                        errorMsg = errormsg;
                        isFinished = true;
                        unZipSuccess = true;
                    }
                    else
                    {
                        isFinished = true;
                        unZipSuccess = false;
                        Stop(Result.Failed);
                    }
                };

                unZipper = new UnZipper();
                unZipper.OnUnZipCompleted += unzipCompletedDelegate;
                unZipper.OnProgressChange += progressChangeDelegate;
                unZipper.OnUnZipCompletedCallback += unZipCompletedCallbakDelegate;
                unZipper.UnZipAsync(directory + zipName, zipPath);

                while (!isFinished)
                {
                    if (uiUpdater != null)
                    {
                        // Guards against dividing by zero before the first progress report
                        // arrives. For example, 3 of 12 files gives 0.25.
                        uiUpdater.Progress = fileNum == 0 ? 0 : (float)fileCounter / fileNum;
                        uiUpdater.Info = (strUnZip == null) ? "" : string.Format(strUnZip, fileCounter, fileNum);
                        uiUpdater.DownLoadInfo = string.Format("{0}/{1}", fileCounter, fileNum);
                    }
                    yield return null;
                }
                unZipper = null;
            }
            if (!unZipSuccess)
            {
                Stop(Result.UpdateFail_UnZip);
                LogMan.Logout(LogMan.Tag.Error, "UpdateFail_UnZip Failed: " + errorMsg);
                yield break;
            }
            try
            {
                string strPid;
                int pid;
                using (StreamReader pidReader = new StreamReader(zipPath + "pid"))
                {
                    strPid = pidReader.ReadLine();
                    pid = 0;
                    // If the pid file content cannot be parsed, pid stays 0 and is rejected unless
                    // AppContext.PID is 0. Leaving through yield break here still runs the finally
                    // block that removes the unzip folder.
                    int.TryParse(strPid, out pid);
                    if (pid != AppContext.PID)
                    {
                        Stop(Result.UpdateFail_PIDError);
                        yield break;
                    }
                }

                {
                    bool isFinished = false;
                    errorMsg = string.Empty;
                    bool packRepSuccess = false;
                    int fileNum = 0;
                    int fileCounter = 0;

                    PackReplacer.CompletedDelegate packCompletedDelegate = delegate (Exception e, bool fileChanged)
                    {
                        if (e != null)
                        {
                            errorMsg = e.Message;
                        }
                        isFinished = true;
                        packRepSuccess = (e == null);
                        mFileChanged = fileChanged;
                    };

                    PackReplacer.PackReplaceProgressChangeDelegate packProgressChangeDelegate = delegate (int totalFiles, int packReplaceFiles)
                    {
                        fileNum = totalFiles;
                        fileCounter = packReplaceFiles;
                    };
                    using (OProfiler profUnZip = new OProfiler("ReplaceFilesAsync"))
                    {
                        using (PackReplacer packReplacer = new PackReplacer())
                        {
                            packReplacer.OnCompleted += packCompletedDelegate;
                            packReplacer.OnProgressChange += packProgressChangeDelegate;
                            // md5Check here is this method's own parameter, which keeps its
                            // default of true because DoVersionUpdate does not pass its value on.
                            packReplacer.ReplaceFilesAsync(zipPath, localRootFolder, md5Check);

                            while (!isFinished)
                            {
                                if (uiUpdater != null)
                                {
                                    uiUpdater.Progress = fileNum == 0 ? 0 : (float)fileCounter / fileNum;
                                    uiUpdater.Info = (strCopy == null) ? "" : string.Format(strCopy, fileCounter, fileNum);
                                    uiUpdater.DownLoadInfo = string.Format("{0}/{1}", fileCounter, fileNum);
                                }

                                yield return null;
                            }

                        }
                    }
                    if (!packRepSuccess)
                    {
                        Stop(Result.UpdateFail_PackReplace);
                        LogMan.Logout(LogMan.Tag.Error, errorMsg);
                        yield break;
                    }
                    // If the version file yields null, SaveLocalVersion returns false, and the
                    // step still counts as successful without changing the stored version.
                    ClientVersion clientVersion = FileUtils.ReadVersion(zipPath + "version");
                    SaveLocalVersion(clientVersion);

                }
            }
            finally
            {
                //删除临时文件

                FileUtils.DeleteDirectory(zipPath);

            }
        }
    }


    /// <summary>
    /// Sends a synchronous HEAD request with a 5-second timeout and returns the reported
    /// ContentLength. Any exception is logged and turned into 0.
    /// </summary>
    private long GetDownloadFileSize(string url)
    {
        try
        {
            System.Net.WebRequest webRequest = System.Net.WebRequest.Create(url);

            webRequest.Timeout = 5000;
            webRequest.Method = "HEAD";
            webRequest.ContentType = "application/octet-stream";
            long length = 0;
            using (System.Net.WebResponse response = webRequest.GetResponse())
            {
                length = response.ContentLength;
            }
            return length;
        }
        catch (Exception e)
        {
            LogMan.Logout(LogMan.Tag.Error, "GetDownloadFileSize Error: " + e.Message);
            return 0;
        }
    }
    /// <summary>
    /// Updates the shared version object in memory with def forced to 0 and the given ver1 and
    /// ver2. For example, a version with def 3, ver1 5 and ver2 7 is stored as Set(0, 5, 7). It
    /// then overwrites ExternalVersionFile with version.VersionName. A null version changes nothing
    /// and returns false.
    /// </summary>
    protected virtual bool SaveLocalVersion(ClientVersion version)
    {
        if (version == null)
        {
            return false;
        }
        // 更新一条
        ResVersion.Set(0, version.ver1, version.ver2);

        // 保存到文件
        using (StreamWriter sw = new StreamWriter(ExternalVersionFile, false))
        {
            sw.Write(version.VersionName);
            return true;
        }
    }
    #endregion

    /// <summary>
    /// Downloads the server file list, reads the server version from the second space-separated
    /// token of its first line, and checks each listed file's local MD5. Files that differ are
    /// downloaded one at a time into tempFile2, verified, and moved into place. The server version
    /// is saved only after every entry has been processed, so any failure leaves the stored version
    /// unchanged.
    /// </summary>
    public IEnumerator FullCheckRoutine(bool md5Check = true)
    {
        mProgress = 0;
        mInfo = Bean<Locale>.Instance.GetBootString("FULLCHECKING");
        lastResult = Result.Success;
        try
        {
            Dictionary<string, FileInfo> dicServerRes = null;
            ClientVersion serverVersion = null;
            {
                yield return DownloadRoutine(ServerFileList, CachTempFile2, true);

                if (!File.Exists(CachTempFile2))
                {
                    Stop(Result.UpdateFail_ServerFileList);
                    yield break;
                }

                // The list is kept as Fulllist in the update folder, and ReadFullList later parses
                // the entries from that cached copy.
                FileUtils.MoveFile(CachTempFile2, CachServerFileList);
                using (StreamReader reader = new StreamReader(CachServerFileList))
                {
                    string strLine = reader.ReadLine();
                    if (strLine == null)
                    {
                        Stop(Result.UpdateFail_ServerFileList);
                        yield break;
                    }
                    string[] strs = strLine.Split(new char[] { ' ' });
                    if (strs != null && strs.Length >= 2)
                    {
                        string strVerison = strs[1];
                        serverVersion = FileUtils.ParseResVersion(strVerison);
                    }
                }
                dicServerRes = ReadFullList(CachServerFileList);
            }
       
            if (dicServerRes == null || serverVersion == null || serverVersion.IsZero())
            {
                Stop(Result.UpdateFail_ServerFileList);
                yield break;
            }
            //相同，返回啦~
            if (serverVersion == ResVersion)
            {
                yield break;
            }
            // Unlike UpdateFromServer, this prompt does not depend on any size and is shown
            // whenever the query option is on and the network is 4G.
            if (AppConfig.boot.update_res_query && DeviceNativeCall.GetNetType() == ENetType.ENT_4G)
            {
                {
                    string str = string.Format(Bean<Locale>.Instance.GetBootString("NEED_FULLCHECK_RES_ADDON_ON_4G"));
                    WaitResult<bool> waitResult = Bean<AppMananger>.Instance.UserConfirm(str);
                    yield return waitResult.Wait();
                    if (!waitResult.Result)
                    {
                        Stop(Result.UpdateFail_UserCanceled);
                        yield break;
                    }
                    CheckWifi = false;
                }
            }

            int fileNum = dicServerRes.Count;
            int fileCounter = 0;
            foreach (var item in dicServerRes)
            {
                string fileName = item.Key;
                
                FileInfo info = item.Value;
                if (string.IsNullOrEmpty(fileName) || info==null || string.IsNullOrEmpty(info.md5))
                    continue;
                string localeFile = localRootFolder + fileName;
                // Entries whose decoded path would resolve outside localRootFolder, such as
                // "../x", are logged and skipped.
                if (!IsUnderLocalRoot(localeFile))
                {
                    LogMan.Logout(LogMan.Tag.Error, "FullCheckRoutine----Invalid file path {0}", fileName);
                    continue;
                }
                string localeMD5 = FileUtils.CaculateFileMd5(localeFile);
                //对比MD5
                if (localeMD5 != info.md5)
                {
                    mFileChanged  = true;
                    //需要重新下载了.
                    yield return DownloadRoutine(ServerFilePath + info.base64Path, CachTempFile2);

                    if (!File.Exists(CachTempFile2))
                    {
                        Stop(Result.UpdateFail_DownloadFile);
                        LogMan.Logout(LogMan.Tag.Error, "FullCheckRoutine----Update file {0} :  local  {1} server {2} ", fileName, localeMD5, info.md5);
                        yield break;
                    }

                    if (File.Exists(CachTempFile2))
                    {
                        // With md5Check off, the server hash is used as the downloaded file's
                        // hash, so the comparison always passes and only the move can fail.
                        string fileMd5 = md5Check ? FileUtils.CaculateFileMd5(CachTempFile2) : info.md5;

                        if (fileMd5 != info.md5)
                        {
                            LogMan.Logout(LogMan.Tag.Error, "FullCheckRoutine----File check failed {0} :  local  {1} server {2} ", fileName, fileMd5, info.md5);
                            Stop(Result.UpdateFail_DownloadFile);
                            yield break;
                        }
                        else
                        {
                            if (FileUtils.MoveFile(CachTempFile2, localeFile))
                            {
                               
                                LogMan.Logout(LogMan.Tag.Debug, "FullCheckRoutine----Update file {0} :  local  {1} server {2} ",fileName, localeMD5, info.md5);
                            }
                            else
                            {
                                Stop(Result.UpdateFail_DownloadFile);
                                yield break;
                            }
                        }
                    }
                    
                }
                // Only entries that reach this line are counted, because skipped entries do not
                // increment fileCounter. After every tenth counted file, the routine asks again if
                // CheckWifi is still set and then yields one frame.
                mProgress = (float)(++fileCounter) / fileNum;
                //10个协程中断一下.
                if ((fileCounter % 10) == 0) 
                {
                    if(CheckWifi &&AppConfig.boot.update_res_query && DeviceNativeCall.GetNetType() == ENetType.ENT_4G)
                    {
                        {
                            string str = string.Format(Bean<Locale>.Instance.GetBootString("NEED_FULLCHECK_RES_ADDON_ON_4G"));
                            WaitResult<bool> waitResult = Bean<AppMananger>.Instance.UserConfirm(str);
                            yield return waitResult.Wait();
                            if (!waitResult.Result)
                            {
                                Stop(Result.UpdateFail_UserCanceled);
                                yield break;
                            }
                            CheckWifi = false;
                        }
                    }
                    yield return null;
                
                }
            }

            SaveLocalVersion(serverVersion);
        }
        finally
        {

            mProgress = 1f;
        }
    }

    /// <summary>
    /// Normalizes both paths and makes sure the root ends with a separator, so that "/data/res"
    /// does not match "/data/res2/x". The length check also rejects the root folder itself.
    /// </summary>
    private bool IsUnderLocalRoot(string path)
    {
        string root = Path.GetFullPath(localRootFolder);
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            root += Path.DirectorySeparatorChar;
        }
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal) && full.Length > root.Length;
    }

    /// <summary>
    /// Before downloading, deletes every other .hb file in the target folder and keeps only the
    /// file named by fileTo. The loop polls the callback flags each frame and shows bytes as
    /// megabytes with two decimals, for example 5242880 bytes as "5.00MB". Errors are only logged,
    /// so callers must check the resulting file themselves.
    /// </summary>
    public IEnumerator DownloadLargeFile(string url, string fileTo, long fileSize, bool addRand = false, UIMotorUpdater uiUpdater = null, float factor = 1f,float leftPackSize = 0)
    {
        //只保留一个hb文件，否则会占用很大磁盘。由于是按文件名规则，多余的下载到这个目录下的.hb文件都会被删掉
        string fileName = Path.GetFileName(fileTo);

        DirectoryInfo localDi = new DirectoryInfo(Path.GetDirectoryName(fileTo));
        var fis = localDi.GetFiles();

        foreach (var fileInfo in fis)
        {
            string extName = fileInfo.Name;
            if (fileInfo.Extension == ".hb" && extName != fileName)
            {
                FileUtils.DeleteFile(fileInfo.FullName);
            }
        }
        if (url.Length > 0)
        {
            if (fileTo.Length <= 0)
            {
                yield break;
            }
            if (addRand)
            {
                url = string.Format("{0}?rand={1}", url, UnityEngine.Random.Range(0, int.MaxValue));
            }

            using (Downloader downloader = new Downloader())
            {
                bool isFinished = false;
                string errorMsg = string.Empty;
                int progress = 0;
                long bytesReceived = 0;
                long totalBytes = 0;

                // On completion, progress is set to 100 and bytesReceived to totalBytes, so the
                // final display shows a full bar.
                Downloader.DownloadCompletedDelegate completeDelegate = delegate (Exception e)
                {
                    if (e != null)
                    {
                        errorMsg = e.Message;
                    }
                    isFinished = true;
                    progress = 100;
                    bytesReceived = totalBytes;
                    LogMan.Logout(LogMan.Tag.Log, "Downloader Complete Download: " + errorMsg);
                };

                Downloader.DownloadProgressChangeDelegate progressDelegate = delegate (int ProgressPercentage, long BytesReceived, long TotalBytesToReceive)
                {
                    progress = ProgressPercentage;
                    bytesReceived = BytesReceived;
                    totalBytes = TotalBytesToReceive;
                };

                downloader.OnDownloadCompleted += completeDelegate;
                downloader.OnProgressChange += progressDelegate;
                downloader.BeginDowload(url, fileTo, 10240, fileSize);

                while (!isFinished)
                {
                    if (uiUpdater != null)
                    {
                        uiUpdater.Progress = progress / 100f;
                        uiUpdater.Info = string.Format(Bean<Locale>.Instance.GetBootString("UPDATING_RES_ZIP"), bytesReceived / 1024f / 1024f, totalBytes / 1024f / 1024f);
                        uiUpdater.DownLoadInfo = string.Format("{0:F2}MB/{1:F2}MB", bytesReceived / 1024f / 1024f, totalBytes / 1024f / 1024f);
                    }
                    //下载过程中的流量确认
                    if (CheckWifi && AppConfig.boot.update_res_query && DeviceNativeCall.GetNetType() == ENetType.ENT_4G && leftPackSize > 5 * 1024)
                    {
                        downloader.Pause();
                      string str = string.Format(Bean<Locale>.Instance.GetBootString("NEED_UPDATE_RES_4G"), leftPackSize / 1024f);
                      WaitResult<bool> waitResult = Bean<AppMananger>.Instance.UserConfirm(str);
                      yield return waitResult.Wait();
                      if (!waitResult.Result)
                      {
                          Stop(Result.UpdateFail_UserCanceled);
                          yield break;
                      }
                      CheckWifi = false;
                      downloader.Resume();
                    }
                    yield return null;
                }
                if (errorMsg != string.Empty)
                {
                    LogMan.Logout(LogMan.Tag.Log, "DownloadRoutine {0} : {1}", url, errorMsg);
                    yield break;
                }
            }
        }
    }


    /// <summary>
    /// Deletes the target first so that a file exists afterwards only if this download succeeded. A
    /// WWW error or null bytes leaves no file behind, and an empty response creates an empty file.
    /// </summary>
    public static IEnumerator DownloadRoutine(string url, string fileTo, bool addRand = false)
    {
        FileUtils.DeleteFile(fileTo);
        if (url.Length > 0)
        {
            if (fileTo.Length <= 0)
            {
                yield break;
            }
            if (addRand)
            {
                url = string.Format("{0}?rand={1}", url, UnityEngine.Random.Range(0, int.MaxValue));
            }

            using (WWW www = new WWW(url))
            {
                yield return www;
                if (www.error != null)
                {
                    LogMan.Logout(LogMan.Tag.Log, "DownloadRoutine : www error. {0} {1}",
                      url, www.error);
                    yield break;
                }

                byte[] bytes = www.bytes;
                if (bytes == null)
                {
                    LogMan.Logout(LogMan.Tag.Error,
                        "DownloadRoutine : www.bytes is null. {0}",
                        url);
                    yield break;
                }

                using (FileStream fs = FileUtils.CreateFile(fileTo))
                {
                    if (bytes.Length != 0)
                    {
                        fs.Write(bytes, 0, bytes.Length);
                    }
                }
            }
        }
    }

    /// <summary>
    /// An entry that starts with "/" is absolute. It loses the slash and sets the current folder to
    /// everything up to its last "/". Other entries are prefixed with that folder. For example,
    /// "/a/b/c" gives "a/b/c" with folder "a/b/", and the next entry "d" becomes "a/b/d".
    /// </summary>
    protected static void TransferPath(ref string srcName, ref string curTransferDir)
    {
        if (srcName[0] == '/')
        {
            srcName = srcName.Substring(1);
            curTransferDir = srcName.Substring(0, srcName.LastIndexOf('/') + 1);
        }
        else
        {
            srcName = curTransferDir + srcName;
        }
    }

    /// <summary>
    /// After TransferPath resolves the path, splits it at every character that IsCode rejects. Each
    /// run is decoded from base64 to UTF-8 and cut at the first NUL, and the splitting character is
    /// appended after it. A splitting character that directly follows another one is dropped.
    /// srcName is updated by reference to the resolved, still-encoded path.
    /// </summary>
    protected static string TransferName(ref string srcName, ref string curTransferDir)
    {
        string fileName = "";
        Base64Code b64Code = Base64Code.instance;
        TransferPath(ref srcName, ref curTransferDir);

        int i = 0;
        int start = 0;
        for (i = 0; i < srcName.Length; ++i)
        {
            if (!b64Code.IsCode(srcName[i]))
            {
                if (i != start)
                {
                    string theAscii = srcName.Substring(start, i - start);
                    byte[] dest = b64Code.Decode(theAscii.ToCharArray());
                    theAscii = System.Text.Encoding.UTF8.GetString(dest);
                    int index = theAscii.IndexOf('\0');
                    if (index != -1)
                    {
                        theAscii = theAscii.Substring(0, index);
                    }
                    fileName += theAscii;
                    fileName += srcName[i];
                }
                start = i + 1;
            }
        }

        if (i != start)
        {
            string theAscii = srcName.Substring(start, i - start);
            byte[] dest = b64Code.Decode(theAscii.ToCharArray());
            theAscii = System.Text.Encoding.UTF8.GetString(dest);
            int index = theAscii.IndexOf('\0');
            if (index != -1)
            {
                theAscii = theAscii.Substring(0, index);
            }
            fileName += theAscii;
        }
        return fileName;
    }

    /// <summary>
    /// Encodes each "/"-separated segment on its own and joins the results with "/", which is the
    /// segment form that TransferName decodes. It returns null for null or empty input.
    /// </summary>
    protected static string EncodePath(string strName)
    {
        if (strName == null || strName.Length <= 0)
        {
            return null;
        }
        Base64Code instance = Base64Code.instance;
        string dstName = null;
        string[] pathes = strName.Split('/');
        foreach (string name in pathes)
        {
            char[] chars = name.ToCharArray();
            byte[] Source = System.Text.Encoding.UTF8.GetBytes(chars);
            chars = instance.Encode(Source);
            if (dstName != null)
            {
                dstName += "/";
                dstName += new string(chars);
            }
            else
            {
                dstName = new string(chars);
            }
        }

        return dstName;
    }

    /// <summary>
    /// Returns null if the file is missing. It skips empty lines and lines starting with "#", and
    /// stops at the signature marker line. Only lines with exactly two single-space-separated words
    /// are used, holding the MD5 and the encoded path. curTransferDir carries over between lines
    /// for relative entries. If a decoded name appears twice, the later line wins.
    /// </summary>
    public static Dictionary<string, FileInfo> ReadFullList(string fileName)
    {
        if (!File.Exists(fileName))
        {
            return null;
        }
        Dictionary<string, FileInfo> result = new Dictionary<string, FileInfo>();
        using (StreamReader reader = new StreamReader(fileName))
        {
            string line;
            string curTransferDir = string.Empty;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Length == 0 || line[0] == '#')
                {
                    continue;
                }
                if (line == "-----BEGIN ELEMENT SIGNATURE-----")
                {
                    break;
                }
                string[] words = line.Split(' ');
                if (words == null || words.Length != 2)
                {
                    continue;
                }
                string info0 = words[0];
                string srcName = words[1];
                int size = 0;
                string transName = TransferName(ref srcName, ref curTransferDir);
                FileInfo info = new FileInfo();
                info.base64Path = srcName;
                info.size = size;
                info.md5 = info0;
                result[transName] = info;
            }
        }
        return result;
    }

    #region unzip c++ jni
    /// <summary>
    /// Receives JSON messages from the native extractor. For "progress", parameter holds current
    /// and then total, and they are passed on in the order total, current. For "completion",
    /// parameter[1] is passed on as the error text, where empty means success. Exceptions from a
    /// short list or a non-numeric value are logged and swallowed.
    /// </summary>
    public void UnZipCallback(string msg)
    {
        UnZipJsonInfo josngList = JsonUtility.FromJson<UnZipJsonInfo>(msg);
        if (josngList == null || josngList.title == null)
        {
            LogMan.Logout(LogMan.Tag.Error, "UnZipCallback josngList == null:{0}", josngList == null);
            return;
        }

        if (unZipper == null)
            return;

        try
        {
            if (josngList.title == "progress")
            {
                int current = System.Convert.ToInt32(josngList.parameter[0]);
                int total = System.Convert.ToInt32(josngList.parameter[1]);
                unZipper.ProgressChangeCallback(total, current);
            }
            else if (josngList.title == "completion")
            {
                unZipper.UnZipCompletedCallback(josngList.parameter[1]);
            }
        }
        catch (Exception ex)
        {
            LogMan.Logout(LogMan.Tag.Error, "UnZipCallback Error:{0}", ex.Message);
            return;
        }
    }


    /// <summary>
    /// The fields are public so that JsonUtility can fill them from the callback message.
    /// </summary>
    public class UnZipJsonInfo {
        public string title;
        public List<string> parameter;
    };
    #endregion


}

}
