/*
 * Downloads split-off resource addons, either as one full update or file by file on demand.
 * OnGameInit starts CheckResourceAddonUpdate as a breakable coroutine. That coroutine runs an
 * incremental or full check with a fresh ResourceAddonUpdater and loops until it succeeds, leaving
 * mState at SUCCESS or FAIELD. DownloadPrefab and DownloadScene fetch single files through a
 * second, lazily created updater and count each request. Once two or more requests have piled up,
 * ConfirmAddonUpdateWithUser asks the user to run the full update behind a loading dialog. A stack
 * of UIProgressItem objects, pushed and popped by callers, feeds the loading message and progress
 * properties.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Ionic.Zip;

namespace EvteVex
{
    /// <summary>
    /// AddonSplit gates OnGameInit, DownloadPrefab, DownloadScene and IsFinished. DebugAddon only
    /// gates logging.
    /// </summary>
    public class ResourceAddonMan : Bean<ResourceAddonMan>
    {
        public static bool AddonSplit = false;     //是否分包
        public static bool DebugAddon = true;       //资源分包打开调试

        /// <summary>
        /// NONE is the state at start, after OnGameInit and after Reset. WORKING lasts while
        /// CheckResourceAddonUpdate runs. SUCCESS stays until OnGameInit or Reset. FAIELD is set
        /// whenever that coroutine's outer finally runs without success.
        /// </summary>
        public enum STATE
        {
            NONE,
            WORKING,
            SUCCESS,
            FAIELD           
        }

        /// <summary>
        /// INC selects UpdateFromServer and FULL selects FullCheckRoutine. The value is read once,
        /// when a check starts.
        /// </summary>
        public enum UPDATE_TYPE
        {
            INC,
            FULL
        }

        /// <summary>
        /// BeginLoading creates this dialog and EndLoading destroys it. ConfirmAddonUpdateWithUser
        /// treats a shown dialog as a sign to wait rather than ask the user again.
        /// </summary>
        public DlgLoadingAddon mDlgLoading = null;

        public bool WaitForWifi { get { return mWaitForWifi; } }

        
        private STATE mState = STATE.NONE;
        public STATE State { get { return mState; } }

        public bool MD5Check = true;
        /// <summary>
        /// Starts true. Reset and user consent clear it, which ends the Wi-Fi wait loop in
        /// CheckResourceAddonUpdate early.
        /// </summary>
        private bool mWaitForWifi = true;
        /// <summary>
        /// True when auto-update or splitting is off, so callers never wait on a check that was
        /// never started.
        /// </summary>
        public bool IsFinished
        {
            get
            {
                return !AppConfig.boot.auto_update_res_addon || !AddonSplit || mState == STATE.SUCCESS;
            }
        }

        private Result mResult = Result.None;
        public Result Result { get { return mResult; } }

        /// <summary>
        /// Handle for stopping the check coroutine. OnGameInit and Reset break it before starting
        /// over, and a new start overwrites it.
        /// </summary>
        Co.Breaker mBreaker;
        public UIUpdateMessageItem mUpdateItem = null;
        /// <summary>
        /// Raised by each addon file request. It is zeroed when the user declines, or when a shown
        /// dialog means a full update is already under way.
        /// </summary>
        private int mDownloadReqCounter = 0;
        public int DownloadReqCounter { get { return mDownloadReqCounter; } }

        /// <summary>
        /// Used only for single-file downloads, is created on first use and is then reused.
        /// mAddonUpdater, by contrast, is non-null only during one pass of the check loop.
        /// </summary>
        private ResourceAddonUpdater mSeperateUpdater = null;

        public ResourceAddonUpdater AddonUpdater { get { return mAddonUpdater; } }
        ResourceAddonUpdater mAddonUpdater = null;

        /// <summary>
        /// Used as a stack; the last element is the top item that the message and progress
        /// properties read.
        /// </summary>
        private List<UIProgressItem> mLoadingMsgItems = new List<UIProgressItem>();

        public UPDATE_TYPE UpdateType = UPDATE_TYPE.INC;
        
        /// <summary>
        /// Clears even a prior SUCCESS, so a new check always runs when auto-update and splitting
        /// are on.
        /// </summary>
        public void OnGameInit()
        {
            mState = STATE.NONE;
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }


            LogMan.Logout(LogMan.Tag.Log, "[Addon]ResourceAddonMan.OnGameInit :auto_update_res_addon = {0}", AppConfig.boot.auto_update_res_addon);

            if (AppConfig.boot.auto_update_res_addon && AddonSplit)
            {
                Co.Start(CheckResourceAddonUpdate(), out mBreaker, Co.Reason.ResAddonUpdate);
            }
        }

        public void Update()
        {
        }

        /// <summary>
        /// Deletes the downloaded addon folder and its version records so the next check starts
        /// from nothing. Reset does not start that check itself. Clearing mWaitForWifi lets a loop
        /// parked waiting for Wi-Fi retry at once.
        /// </summary>
        public void Reset()
        {
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }

            FileUtils.DeleteDirectory(AppPathInit.ExternalAddonFolder);
            Bean<AppMananger>.Instance.ResAddonVersion.Clear();

            mState = STATE.NONE;
            mResult = Result.None;
            mWaitForWifi = false;
        }

        /// <summary>
        /// Halts player actions and NPC services first. The dialog is created on the first call
        /// without waiting. On later calls the existing dialog is shown again and the coroutine
        /// waits on WaitForLoading.
        /// </summary>
        IEnumerator BeginLoading()
        {
            if (DebugAddon) LogMan.Logout(LogMan.Tag.Info, "[Addon]ResourceAddonMan.BeginLoading 1");
            StopAllGameBehaviour();

            if (mDlgLoading == null)
            {
                GameObject uiObj = Util.CreateGameObject("ui_loaddownload", BackgroundType.None, RenderLayer.UI);
                if (uiObj)
                {
                    mDlgLoading = uiObj.AddComponent<DlgLoadingAddon>();
                    if (uiObj.activeSelf) uiObj.SetActive(true);
                    // Keeps the dialog alive across scene loads until EndLoading destroys it.
                    GameObject.DontDestroyOnLoad(uiObj);
                }
            }
            else
            {
                mDlgLoading.Show(true);
                yield return mDlgLoading.WaitForLoading(null);
            }
            if (DebugAddon) LogMan.Logout(LogMan.Tag.Info, "[Addon]ResourceAddonMan.BeginLoading 2");
        }

        /// <summary>
        /// Destroys rather than hides the dialog, so the next BeginLoading builds a fresh one.
        /// </summary>
        void EndLoading()
        {
            if (mDlgLoading)
            {
                if (DebugAddon) LogMan.Logout(LogMan.Tag.Info, "[Addon]ResourceAddonMan.EndLoading 1");
                mDlgLoading.Show(false);
                GameObject.Destroy(mDlgLoading.gameObject);
                mDlgLoading = null;
            }

            if (DebugAddon) LogMan.Logout(LogMan.Tag.Info, "[Addon]ResourceAddonMan.EndLoading 2");
        }

        /// <summary>
        /// Does nothing when auto-update is off, the check has succeeded, or fewer than two
        /// requests are pending. For example, the first DownloadPrefab raises the counter to 1 and
        /// returns straight to its own download. The second raises it to 2 and reaches the prompt
        /// below.
        /// </summary>
        IEnumerator ConfirmAddonUpdateWithUser()
        {
            if (!AppConfig.boot.auto_update_res_addon || mState == STATE.SUCCESS)
            {
                yield break;
            }
            if (mDownloadReqCounter >= 2)
            {
                // A shown dialog means an earlier confirmation was accepted, so this call only
                // waits for that check to settle.
                if (mDlgLoading != null && mDlgLoading.IsShow())
                {
                    mDownloadReqCounter = 0;
                    while (mState != STATE.SUCCESS && mState != STATE.FAIELD)
                    {
                        yield return null;
                    }
                }
                else
                {
                    LogMan.Logout(LogMan.Tag.Warning, "[Addon]ResourceAddonMan.ConfirmAddonUpdateWithUser GameState={0}", 
                        Singleton<Game>.Instance.GameState);

                    string msg = string.Empty;
                    // The prompt text depends on whether the player is in game.
                    if (Singleton<Game>.Instance.GameState != GAME_STATE.INGAME)
                        msg = Bean<Locale>.Instance.GetBootString("ADDON_CONFIRM_OLD_USER");
                    else
                        msg = Bean<Locale>.Instance.GetBootString("ADDON_CONFIRM_GO_ON_GAME");

                    WaitResult<bool> waitResult = Bean<AppMananger>.Instance.UserConfirm(msg);
                    yield return waitResult.Wait();
                    // Checked again after the prompt because the background check may have
                    // finished while the user was deciding.
                    if (mState == STATE.SUCCESS)
                    {
                        yield break;
                    }

                    if (waitResult.Result)
                    {
                        // The user has now consented, so a check parked on the Wi-Fi wait may go
                        // ahead on any network.
                        mWaitForWifi = false;
                        yield return BeginLoading();
                        // A new check starts only when none is running or the last one failed.
                        // While one is WORKING, this code just waits on it.
                        if (mState == STATE.NONE || mState == STATE.FAIELD)
                        {
                            Co.Start(CheckResourceAddonUpdate(), out mBreaker, Co.Reason.ResAddonUpdate);
                        }

                        // Blocks behind the dialog until the check reaches SUCCESS or FAIELD.
                        while (mState != STATE.SUCCESS && mState != STATE.FAIELD)
                        {
                            yield return null;
                        }
                        EndLoading();
                    }
                    else
                    {
                        // Declining zeroes the count, so the user is asked again only after two
                        // more requests.
                        mDownloadReqCounter = 0;
                    }
                }
            }
          
        }

        /// <summary>
        /// Forcing the counter past 2 makes ConfirmAddonUpdateWithUser reach the prompt path at
        /// once.
        /// </summary>
        public void DebugConfirmAddonUpdateWithUser()
        {
            mDownloadReqCounter = 10;
            Co.Start(ConfirmAddonUpdateWithUser(), null, Co.Reason.NONE);
        }


        /// <summary>
        /// Steps: refresh the full file list, ignore files that are not addons, count the request
        /// and possibly prompt, then download the single file with MD5 checking per MD5Check. If
        /// the full update succeeds during the prompt, no separate download is made.
        /// </summary>
        public IEnumerator DownloadPrefab(string file)
        {
            if (!AddonSplit)
                yield break;

            string downloadFilePath = AppConfig.path.GetPrefabFile_AddonDownload(file);

            if (DebugAddon) LogMan.Logout(LogMan.Tag.Info, "[Addon]ResourceAddonMan.DownloadPrefab : {0}", file);

            if (mSeperateUpdater == null)
            {
                mSeperateUpdater = new ResourceAddonUpdater(AppPathInit.ExternalAddonFolder, AppConfig.update.ResourceAddonServerUrl);                               
            }

            string reltivePath = AppConfig.path.GetRelativePrefabFile(file);

            // IsAddonFile below depends on the list that this yield loads.
            yield return mSeperateUpdater.FullListStateCheck();

            if(!mSeperateUpdater.IsAddonFile(reltivePath))
            {
                LogMan.Logout(LogMan.Tag.Info, "[Addon]ResourceAddonMan.DownloadPrefab IsAddonFile false : {0}--{1}", file, reltivePath);
            
                yield break;
            }

            mDownloadReqCounter++;
            yield return ConfirmAddonUpdateWithUser();
            if( mState == STATE.SUCCESS )
            {
                yield break;
            }

            using (OProfiler profiler = new OProfiler("[Addon]ResourceAddonMan.DownloadPrefab : " + file))
            {
                yield return mSeperateUpdater.DownloadSeperateFile(downloadFilePath, reltivePath, this.MD5Check);
            }
        }

        /// <summary>
        /// Follows the same sequence as DownloadPrefab using the scene path helpers. It shares
        /// mSeperateUpdater and the request counter with it.
        /// </summary>
        public IEnumerator DownloadScene(string file)
        {
            if (!AddonSplit)
                yield break;

            string downloadFilePath = AppConfig.path.GetSceneFile_AddonDownload(file);

            if (DebugAddon) LogMan.Logout(LogMan.Tag.Info, "[Addon]ResourceAddonMan.DownloadScene : {0}", file);
            if (mSeperateUpdater == null)
            {
                mSeperateUpdater = new ResourceAddonUpdater(AppPathInit.ExternalAddonFolder, AppConfig.update.ResourceAddonServerUrl);
            }

            string reltivePath = AppConfig.path.GetRelativeSceneFile(file);

            yield return mSeperateUpdater.FullListStateCheck();

            if (!mSeperateUpdater.IsAddonFile(reltivePath))
            {
                LogMan.Logout(LogMan.Tag.Info, "[Addon]ResourceAddonMan.DownloadPrefab IsAddonFile false : {0}--{1}", file, reltivePath);

                yield break;
            }

            mDownloadReqCounter++;
            yield return ConfirmAddonUpdateWithUser();
            if (mState == STATE.SUCCESS)
            {
                yield break;
            }
            using (OProfiler profiler = new OProfiler("[Addon]ResourceAddonMan.DownloadScene : " + file))
            {
                yield return mSeperateUpdater.DownloadSeperateFile(downloadFilePath, reltivePath, this.MD5Check);
            }
        }

        /// <summary>
        /// 1:执行资源校验
        /// 2:下载或更新资源
        /// </summary>
        /// <returns></returns>
        IEnumerator CheckResourceAddonUpdate()
        {
            // Waits out a run already in progress. If that run succeeded there is nothing to do;
            // otherwise this call runs the check again.
            while (mState == STATE.WORKING)
            {
                yield return null;
            }

            if (mState == STATE.SUCCESS)
                yield break;

            // Taken once, so every retry in this run uses the same routine even if UpdateType
            // changes meanwhile.
            UPDATE_TYPE workingUpdateType = this.UpdateType;
            try
            {
                mState = STATE.WORKING;
                while (true)
                {
                    // Each pass of the retry loop starts with a cleared result, a new message item
                    // and a new updater.
                    mResult = Result.None;
                  
                    mUpdateItem = new UIUpdateMessageItem( 1f );

                    using (new UIAddonLoadingLock(mUpdateItem))
                    {
                        //检查资源更新
                        mAddonUpdater = new ResourceAddonUpdater(AppPathInit.ExternalAddonFolder, AppConfig.update.ResourceAddonServerUrl);
                        mUpdateItem.SetUpdater(mAddonUpdater);
                        // The updater shares the message item's progress weight.
                        mAddonUpdater.Factor = mUpdateItem.Factor;
                        // Becomes true only if the update routine runs to its end. If the
                        // coroutine is stopped mid-yield, the finally sees false and does not mark
                        // success.
                        bool routineDone = false;

                        try
                        {
                            if (!mAddonUpdater.IsFailed)
                            {
                                using (OProfiler profiler = new OProfiler("[Addon]CheckResourceAddonUpdate"))
                                {
                                    LogMan.Logout(LogMan.Tag.Log, "[Addon]" + 
                                        "ResourceAddonMan.CheckResourceAddonUpdate : UpdateType = {0}, NetType = {1}, mState = {2}", 
                                        workingUpdateType, DeviceNativeCall.GetNetType(), this.mState);

                                    new Co.InnerException();

                                    if( workingUpdateType == UPDATE_TYPE.INC )
                                        yield return mAddonUpdater.UpdateFromServer(this.MD5Check);
                                    else
                                        yield return mAddonUpdater.FullCheckRoutine(this.MD5Check);
                                }
                            }
                            routineDone = true;
                        }
                        finally
                        {
                            // Success needs both a finished routine and an updater that did not
                            // fail. The result is copied in either case.
                            if (routineDone && !mAddonUpdater.IsFailed)
                            {
                                mState = STATE.SUCCESS;
                            }

                            mResult = mAddonUpdater.Result;

                            mUpdateItem.SetUpdater(null);
                            if (mAddonUpdater != null)
                            {
                                mAddonUpdater = null;
                            }
                            LogMan.Logout(LogMan.Tag.Log, "[Addon]" + 
                                "ResourceAddonMan.CheckResourceAddonUpdate finally : UpdateType = {0}, mState = {1}, mResult = {2}, NetType = {3}", 
                                workingUpdateType, 
                                mState, 
                                mResult, 
                                DeviceNativeCall.GetNetType());
                        }
                    }

                    // After a user cancel, the loop parks until Wi-Fi is detected or mWaitForWifi
                    // is cleared by Reset or ConfirmAddonUpdateWithUser, then tries again.
                    if (mResult == Result.UpdateFail_UserCanceled)
                    {
                        mWaitForWifi = true;

                        while (mWaitForWifi && DeviceNativeCall.GetNetType() != ENetType.ENT_WIFI)
                        {
                            yield return null;
                        }
                    }
                    else
                    {
                        if (mState == STATE.SUCCESS)
                        {
                            break;
                        }
                        else
                        {
                            // Any other failure shows a message, waits for it to close and loops
                            // again. There is no retry limit.
                            yield return Bean<AppMananger>.Instance.ShowMessageFail(mResult).Wait();
                        }

                    }
                }
            }
            finally
            {
                // Any exit without SUCCESS marks FAIELD. This releases the wait loops in
                // ConfirmAddonUpdateWithUser and lets a later confirmation start a new check.
                if (mState != STATE.SUCCESS)
                {
                    mState = STATE.FAIELD;
                }
            }
        }

        private void StopAllGameBehaviour()
        {
            HostPlayer player = Singleton<Game>.Instance.GetHostPlayer();
            if (player != null)
            {
                player.StopAllAction();
            }

            Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.StopNpcServ_CS");
        }

        /// <summary>
        /// Null items are ignored. The new item's Factor is cut so the top item's progress plus it
        /// does not exceed 1. Example: top Progress 0.7 with new Factor 0.5 gives 0.7 + 0.5 - 1 =
        /// 0.2, which exceeds the 0.0001 tolerance, so Factor becomes 0.3.
        /// </summary>
        public void PushLoadingProgress(UIProgressItem item)
        {
            if (item == null)
                return;

            UIProgressItem topItem = null;
            if (mLoadingMsgItems != null && mLoadingMsgItems.Count > 0)
                topItem = mLoadingMsgItems[mLoadingMsgItems.Count - 1];

            if (topItem != null && topItem.Progress + item.Factor - 1 > 0.0001f)
            {
                item.Factor = 1 - topItem.Progress;
            }

            if (mLoadingMsgItems != null)
                mLoadingMsgItems.Add(item);
        }

        /// <summary>
        /// Removes the top item and adds its Factor, capped at 1, to the new top's Progress, so a
        /// finished step counts as its whole share. Example: parent Progress 0.7 plus popped Factor
        /// 0.3 gives 1.0. On an empty stack this does nothing.
        /// </summary>
        public void PopLoadingProgress()
        {
            float lastFactor = 0;
            if (mLoadingMsgItems != null && mLoadingMsgItems.Count > 0)
            {
                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                if (item != null)
                    lastFactor = item.Factor;

                mLoadingMsgItems.RemoveAt(mLoadingMsgItems.Count - 1);
            }

            if (mLoadingMsgItems != null && mLoadingMsgItems.Count > 0)
            {
                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                if (item != null)
                    item.Progress += Mathf.Min(1.0f, lastFactor);
            }
        }

        /// <summary>
        /// Falls back to the boot string when the stack is empty or its top is null.
        /// </summary>
        public string CurrentLoadingMsg
        {
            get
            {
                if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
                    return Bean<Locale>.Instance.GetBootString("BOOTUPING");

                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                if (item == null)
                    return Bean<Locale>.Instance.GetBootString("BOOTUPING");
                else
                    return item.Message;
            }
        }

        /// <summary>
        /// Returns an empty string when there is no top item.
        /// </summary>
        public string DownLoadMsg
        {
            get
            {
                if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
                    return "";
                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                if (item == null)
                    return "";
                else
                {
                    return item.DownLoadMessage;
                }
            }
        }

        /// <summary>
        /// Reports the top item's progress clamped to 1. Values below 1e-9, negatives included, are
        /// reported as 0.
        /// </summary>
        public float UpdateProgress
        {
            get
            {
                if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
                    return 0F;

                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                if (item == null)
                    return 0;

                if (item.Progress < 1e-09f)
                    return 0;

                return Mathf.Min(1f, item.Progress);
            }
        }

        /// <summary>
        /// Sums each item's progress weighted by the running product of factors from the bottom up
        /// to that item, with each term capped at 1. Example: [Factor 1, Progress 0.5] then [Factor
        /// 0.3, Progress 0.4] gives 1 × 0.5 + 0.3 × 0.4 = 0.62. Null items are skipped without
        /// breaking the product.
        /// </summary>
        public float CurrentProgress
        {
            get
            {
                if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
                    return 0f;

                float progress = 0f;

                float compFactor = 1;
                for (int i = 0; i < mLoadingMsgItems.Count; ++i)
                {
                    UIProgressItem item = mLoadingMsgItems[i];
                    if (item != null)
                    {
                        compFactor *= item.Factor;
                        progress += Mathf.Min(1f, compFactor) * Mathf.Min(1f, item.Progress);
                    }
                }

                return progress;
            }
        }
    }
}
