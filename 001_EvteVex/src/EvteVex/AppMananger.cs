/*
 * Runs the app's lifecycle: BootUp reads the command line and the version files, then enters the
 * BOOT_UP state. Every state change goes through CloseAndSwitchTo, which closes the current state
 * before starting the next. Any exception from a switch, or from a failed restart, shows a message
 * box whose buttons lead to RebootImpl. RebootImpl tears down the managers, fires the one-shot
 * OnReboot callback, re-reads the versions and starts BOOT_UP again on the same state machine. The
 * class also owns the loading-progress dialog and offers message-box helpers that return
 * WaitResult handles, which finish when the user answers.
 */
using System;
using UnityEngine;
using Ionic.Zip;

namespace EvteVex
{
	public class AppMananger : Bean<AppMananger>
	{
        /// <summary>
        /// The two loading fractions add up to 1.0 (0.9 + 0.1).
        /// </summary>
        public const float LoadingPerBootUp = 0.9f;
        public const float LoadingPerStartLogin = 0.1f;
        /// <summary>
        /// A single machine is kept for the object's whole life, and reboots reuse it rather than
        /// replacing it.
        /// </summary>
        readonly AppStateMachine mStateMachine = new AppStateMachine();
        /// <summary>
        /// These start as default ClientVersion objects until ReadClientVersion replaces them.
        /// </summary>
        ClientVersion mAppVersion = new ClientVersion();
        ClientVersion mResVersion = new ClientVersion();
        ClientVersion mResAddonVersion = new ClientVersion();
        public static bool DebugSVNClient = false;
        /// <summary>
        /// Stays null until BeginLoading creates it, and is set back to null by EndLoading, so
        /// later calls can tell whether a dialog exists.
        /// </summary>
        public DlgProgress mDlgProgress = null;
        /// <summary>
        /// This is a one-shot callback: NotifyRebootEvent clears it before invoking it, so a
        /// handler must be registered again for each reboot.
        /// </summary>
        public Action OnReboot = null;

        static AppMananger()
        {
        }
        
        public AppStateMachine StateMachine { get { return mStateMachine; } }
        /// <summary>
        /// Holds 0 until Init runs, so MainThreadID reads 0 before then.
        /// </summary>
        int mMainThreadID = 0;
        public int MainThreadID { get { return mMainThreadID; } }
        public ClientVersion AppVersion { get { return mAppVersion; } }
        public ClientVersion ResVersion { get { return mResVersion; } }
        public ClientVersion ResAddonVersion { get { return mResAddonVersion; } }

        public void BootUp()
        {
            InitCommandLine();
            ReadClientVersion();

            // Errors raised while entering BOOT_UP do not escape BootUp; CloseAndSwitchTo turns
            // them into a reboot message box.
            CloseAndSwitchTo(APP_STATE.BOOT_UP);
        }

        private void InitCommandLine()
        {
            string[] args = Environment.GetCommandLineArgs();
            if (args == null)
            {
                return;
            }
            string tmp = null;
            
            for (int i = 0; i < args.Length; ++i)
            {
                tmp = args[i];
                if (tmp == null)
                {
                    continue;
                }
                else if (tmp == "-DbgConsole")
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Every platform reads the app version from the init data folder and the resource version
        /// from the external folder. Android and Windows pass true when reading the app version (Android
        /// reads it from inside the package). On any other platform outside the editor, both keep their
        /// earlier values.
        /// </summary>
        void ReadClientVersion()
        {
            string versionFile = null;
            if (Application.isEditor)
            {
                versionFile = AppPathInit.InitDataFolder + "/version";
                mAppVersion = FileUtils.ReadVersion(versionFile);
                versionFile = AppPathInit.ExternalFolder + "/version";
                mResVersion = FileUtils.ReadVersion(versionFile);
            }
            else
            {
                if (PlatformInfo.Platform == Platform.Android)
                {
                    versionFile = AppPathInit.InitDataFolder + "/version";
                    mAppVersion = FileUtils.ReadVersion(versionFile, true);
                    versionFile = AppPathInit.ExternalFolder + "/version";
                    mResVersion = FileUtils.ReadVersion(versionFile);
                } 
                else if (PlatformInfo.Platform == Platform.Windows)
                {
                    versionFile = AppPathInit.InitDataFolder + "/version";
                    mAppVersion = FileUtils.ReadVersion(versionFile, true);
                    versionFile = AppPathInit.ExternalFolder + "/version";
                    mResVersion = FileUtils.ReadVersion(versionFile);
                }
                else if (PlatformInfo.Platform == Platform.Ios)
                {
                    versionFile = AppPathInit.InitDataFolder + "/version";
                    mAppVersion = FileUtils.ReadVersion(versionFile);
                    versionFile = AppPathInit.ExternalFolder + "/version";
                    mResVersion = FileUtils.ReadVersion(versionFile);
                }
            }
            
            // The addon version is read on every path, the editor included, after the
            // platform-specific reads.
            versionFile = AppPathInit.ExternalAddonFolder + "/version";
            mResAddonVersion = FileUtils.ReadVersion(versionFile);
            
            LogMan.Logout(LogMan.Tag.Log, "BootUp ReadClientVersion : AppVersion-{0}, ResVersion-{1}, ResAddonVersion-{2}", 
                mAppVersion.VersionName, mResVersion.VersionName, mResAddonVersion.VersionName);
        }
        
        /// <summary>
        /// Closing first runs the old state's OnExitState before the new state's OnEnterState. If
        /// CreateState throws for an unknown type, the old state is already gone, so the machine
        /// holds no state while the reboot message is shown.
        /// </summary>
        void CloseAndSwitchTo(APP_STATE nextType, params object[] parameters)
        {
            try
            {
                mStateMachine.CloseCurStateIfNeed();

                mStateMachine.StartNewState(nextType, parameters);
            }
            catch (Exception e)
            {
                ShowExceptionAndReboot(e);
            }
        }
        
        /// <summary>
        /// The handler is copied and the field is cleared before the call. If the handler registers
        /// a new OnReboot, that new handler is kept for the next reboot, and the current one runs
        /// only once.
        /// </summary>
        void NotifyRebootEvent()
        {
            if (null != OnReboot)
            {
                Action reboot = OnReboot;
                OnReboot = null;
                reboot();
            }
        }
        
		public override void Init()
		{
            // Init records the id of the calling thread, so it must run on the thread that later
            // code treats as the main thread.
            mMainThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;
		}

        public void Clear()
        {
        }

        public void Reboot()
        {
            RebootImpl();
        }
        
        /// <summary>
        /// RebootImpl works in three separately guarded phases: teardown, notification and restart.
        /// A failure in teardown or in the callback is logged or ignored and does not stop the
        /// restart.
        /// </summary>
        void RebootImpl()
        {
            LogMan.Logout(LogMan.Tag.Log, "Reboot");
            try
            {
                // close current state
                mStateMachine.CloseCurStateIfNeed();
                
                // clear all data, cache or something like that
                // because we will be back to Init State
                TimeMan.Reset();
                // This destroys the progress dialog, if one exists, so a later BeginLoading builds
                // a fresh one.
                Bean<AppMananger>.Instance.EndLoading();
                Bean<SDKMan>.Instance.ClearDataBeforeReboot();
                Bean<AtlasManager>.Instance.Clear();
                Bean<ResourceMan>.Instance.Clear();
                Bean<BundleLoader>.Instance.Clear();
                Bean<UIManager>.Instance.ChangeUIDlgManager(UI_TYPE.NONE);
            }
            catch (Exception e)
            {
                LogMan.Logout(LogMan.Tag.Exception, "Can not close current state gracefully {0}\n{1}", 
                    e.Message, e.StackTrace);
            }
            
            try
            {
                // Exceptions thrown by the reboot handler are swallowed here.
                NotifyRebootEvent();
            }
            catch(Exception)
            {
            }
            
            try
            {                
                // Re-reading means a reboot picks up any version files written since the last
                // read.
                ReadClientVersion();

                // StartNewState is called directly because the old state was already closed during
                // teardown.
                mStateMachine.StartNewState(APP_STATE.BOOT_UP, null);
            }
            catch (Exception e)
            {
                LogMan.Logout(LogMan.Tag.Exception, "Reboot Failed {0}\n{1}", e.Message, e.StackTrace);
                // A failed restart goes back through the message box, whose buttons call
                // RebootImpl again.
                ShowExceptionAndReboot(e);
            }
        }

        /// <summary>
        /// Both branches build the same text: the EXCEPTION_REBOOT boot string with the exception's
        /// message appended.
        /// </summary>
        public void ShowExceptionAndReboot(Exception cause)
        {
            if (cause is DFException)
            {
                DFException error = ((DFException)cause);
                LogMan.Logout(LogMan.Tag.Error, "ShowExceptionAndReboot : {0}\n{1}", error.Message, error.StackTrace);
                ShowMessageBoxAndReboot(Bean<Locale>.Instance.GetBootString("EXCEPTION_REBOOT") + error.Message);
            }
            else
            {
                LogMan.Logout(LogMan.Tag.Error, "ShowExceptionAndReboot : {0}\n{1}", cause.Message, cause.StackTrace);
                ShowMessageBoxAndReboot(Bean<Locale>.Instance.GetBootString("EXCEPTION_REBOOT") + cause.Message);
            }
        }

        public void ShowMessageBoxAndReboot(Result result)
        {
            ShowMessageBoxAndReboot(ErrorMan.FormatResult(result));
        }

        /// <summary>
        /// Both message-box buttons reboot. With no dialog manager, the reboot happens at once,
        /// with nothing shown.
        /// </summary>
        public void ShowMessageBoxAndReboot(string msg)
        {
            if (Bean<UIManager>.Instance.CurUIDlgMan != null)
                Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(msg, RebootImpl, RebootImpl);
            else
                RebootImpl();
        }
        
        /// <summary>
        /// Either button finishes the returned handle. With no dialog manager, it is already
        /// finished on return.
        /// </summary>
        public WaitResult ShowMessageFail(Result result)
        {
            WaitResult wait = new WaitResult();
            if (Bean<UIManager>.Instance.CurUIDlgMan != null)
                Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(ErrorMan.FormatResult(result),
                    wait.SetFinish, wait.SetFinish);
            else
                wait.SetFinish();
            return wait;
        }

        /// <summary>
        /// The first callback answers true and the second false. With no dialog manager, the answer
        /// is true at once.
        /// </summary>
        public WaitResult<bool> UserConfirm(string msg)
        {
            WaitResult<bool> wait = new WaitResult<bool>();
            if (Bean<UIManager>.Instance.CurUIDlgMan != null)
            {
                Bean<UIManager>.Instance.CurUIDlgMan.MessageBox(msg,
                    delegate(){
                        wait.SetFinish(true);
                    }, delegate(){
                        wait.SetFinish(false);
                    });
            }
            else
            {
                wait.SetFinish(true);
            }
            return wait;
        }
        
        public void SwitchTo(APP_STATE nextType, params object[] parameters)
        {
            CloseAndSwitchTo(nextType, parameters);
        }
        
        public void UseFakeIdAndReboot()
        {
            Reboot();
        }
        
        public void UseRealIdAndReboot()
        {
            Reboot();
        }

        /// <summary>
        /// The Unity object test also treats a destroyed dialog as absent. Repeated calls reuse one
        /// dialog and just show it again.
        /// </summary>
        public void BeginLoading()
        {
            if (!mDlgProgress)
            {
                GameObject o = Util.CreateGameObject("DlgProgress");
                if (o)
                {
                    mDlgProgress = o.AddComponent<DlgProgress>();
                }
            }
            if (mDlgProgress)
            {
                mDlgProgress.Show(true);
            }
        }
        
        public void PushLoadingProgress(UIProgressItem item)
        {
            if (mDlgProgress)
            {
                mDlgProgress.PushLoadingProgress(item);
            }
        }
        
        public void PopLoadingProgress()
        {
            if (mDlgProgress)
            {
                mDlgProgress.PopLoadingProgress();
            }
        }
        
        /// <summary>
        /// ClearContent(false) empties the dialog but keeps it alive, unlike EndLoading, which
        /// clears with true and destroys the GameObject.
        /// </summary>
        public void ClearLoading()
        {
            if (mDlgProgress)
            {
                mDlgProgress.ClearContent(false);
            }
        }
        
        public void EndLoading()
        {
            if (mDlgProgress)
            {
                mDlgProgress.ClearContent(true);
                GameObject.Destroy(mDlgProgress.gameObject);
                mDlgProgress = null;
            }
        }
    }
}
