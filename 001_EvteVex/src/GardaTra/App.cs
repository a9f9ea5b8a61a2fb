/*
 * Unity entry component that starts the app and relays engine and native events to the game's
 * managers. Start runs a fixed order: logging hooks, time, two NGUI roots, all beans, the console,
 * IO and helper systems, and finally AppMananger.BootUp, so booting finds every service ready.
 * After startup it forwards pause, quit, memory-warning and string callbacks to their owners. Each
 * frame it drives TimeMan, the console, LogSender and UIManager.
 */
using System;
using UnityEngine;
using EvteVex;
using GNET.IO;
using GNET;

namespace GardaTra
{
    public class App : MonoBehaviour
    {
        private OConsole uiConsole;
        private GUIConsole Consle;
        public GameObject NGUIRootContainer;
        public GameObject NGUI2RootContainer;

        private void Start()
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);

            // Seeds Unity's random generator with the low 32 bits of the current tick count, since
            // the long is cast to int.
            UnityEngine.Random.seed = (int)DateTime.Now.Ticks;

            // Logging is hooked up before anything else so later init steps can log.
            LogToUnityConsole.AttachToLogMan();
            UnityConsoleToLog.RedirectUnityLogs();

            TimeMan.Start();

            // The UI roots exist before the beans are initialised, each on its own UI layer.
            NGUIRootContainer = CreateUIRootAndUIPanel(LAYER.LAYER_UI);
            NGUI2RootContainer = CreateUIRootAndUIPanel(LAYER.LAYER_UI2);

            using (OProfiler prf = new OProfiler("init beans"))
            {
                GameBeanInit.InitAllBeans();
            }

            //CMD命令行特殊处理
            uiConsole = Bean<OConsole>.Instance;
            // The GUI console starts disabled and is shown only through SetConsoleVisible.
            Consle = this.gameObject.AddComponent<GUIConsole>();
            if (Consle != null)
            {
                Consle.SetConsole(uiConsole);
                Consle.enabled = false;
                uiConsole.SetAppCon(this);
            }

            if (PlatformInfo.Platform == Platform.WINDOWS || PlatformInfo.IsEditor)
            {
                Util.CleanCache();        
            }

            LogMan.Logout(LogMan.Tag.Log, "App awake");

            // The App object survives scene loads, like the UI roots it created.
            GameObject.DontDestroyOnLoad(this.gameObject);

            PollIO.Init();

            DFSystemInfo.Init();

            Loom.Initialize();

            LoadingCoroutine.Start();

            if (PlatformInfo.Platform == Platform.ANDROID)
            {
                this.InvokeRepeating("mainLoop", 0, 0.05f);
            }

            // Boot starts last, after every subsystem above is initialised.
            Bean<AppMananger>.Instance.BootUp();
        }

        private GameObject CreateUIRootAndUIPanel(LAYER layer)
        {
            // Each root is named after its layer, kept across scene loads and given NGUI's UIRoot
            // and UIPanel components.
            GameObject goUIRoot = new GameObject("AppUIRoot " + layer);
            if (this.gameObject)
            {
                GameObject.DontDestroyOnLoad(goUIRoot);
                goUIRoot.layer = (int)layer;
                goUIRoot.AddComponent<UIRoot>();
                goUIRoot.AddComponent<UIPanel>();
            }
            return goUIRoot;
        }

        #region Callbacks

        public void ExternCallback(string msg)
        {
            Bean<SDKMan>.Instance.OnCallback(msg);
        }

        public void UnZipCallback(string msg)
        {
            // Unzip results only matter while booting; outside the BOOT_UP state, or when the
            // state object is not AppStateBootUp, the message is dropped.
            if (Bean<AppMananger>.Instance.StateMachine.StateType != APP_STATE.BOOT_UP)
            {
                return;
            }
            AppStateBootUp st = Bean<AppMananger>.Instance.StateMachine.State as AppStateBootUp;
            if (st == null)
            {
                return;
            }
            st.UnZipCallBack(msg);
        }

        public void CreateMMMent(string msg)
        {
        }

        public void OnCropImage(string iconPath)
        {
            PlayerHeadIconMan.Instance.OnCropImage(iconPath);
        }

        public void SetConsoleVisible(bool flag)
        {
            if (null != Consle)
            {
                Consle.enabled = flag;
            }
        }

        #endregion

        private void mainLoop()
        {
        }

        #region MonoBehaviour

        void OnApplicationPause(bool pauseStatus)
        {
            LogMan.Logout(LogMan.Tag.Log, "OnApplicationPause pauseStatus : {0}", pauseStatus);
            // A pauseStatus of false means the app has returned to the foreground, so the SDK is
            // told and voice resumes; true pauses voice.
            if (!pauseStatus)
            {
                if (Bean<SDKMan>.Instance!=null)
                {
                    Bean<SDKMan>.Instance.OnEnterForeground();
                }
                Bean<GVoiceManager>.Instance.Resume();
            }
            else
            {
                Bean<GVoiceManager>.Instance.Pause();
            }

            if (Game.Instance.GameCamera != null)
            {
                // The game camera's pause flag follows the pause state in both directions.
                Game.Instance.GameCamera.PauseFlag = pauseStatus;
            }
        }

        private void OnApplicationQuit()
        {
            // Shutdown order: SDK, IO, Os quit listeners, log redirection, old voice files, then
            // the two UI roots.
            Bean<SDKMan>.Instance.OnQuit();
            PollIO.CloseIO();
            Os.NotifyAppQuit();
            UnityConsoleToLog.StopRedirectUnityLogs();
            Bean<GVoiceManager>.Instance.DeleteOldVoiceFiles();
            GameObject.Destroy(NGUIRootContainer);
            GameObject.Destroy(NGUI2RootContainer);
        }

        private void OnUnhandledException(System.Object sender, UnhandledExceptionEventArgs e)
        {
            // Logging is wrapped so that a failure while reporting an unhandled exception cannot
            // throw from the handler itself.
            try
            {
                Exception ex = e.ExceptionObject as Exception;
                if (ex != null)
                {
                    LogMan.Logout(LogMan.Tag.Exception, "Unhandled Exception: " + ex.Message + "\n" + ex.StackTrace);
                }
                else
                {
                    LogMan.Logout(LogMan.Tag.Exception, "Unhandled Unknown Exception");
                }
            }
            catch (Exception)
            {
            }
        }

        public void ReceiveEnvironmentEvent(string @event)
        {
            LogMan.Logout(LogMan.Tag.Log, "Receive Environment Event: " + @event);
        }

        public void ReceiveMemoryWarning(string msg)
        {
            LogMan.Logout(LogMan.Tag.Log, "App.ReceiveMemoryWarning : {0}", msg);
            Game.Instance.ReceiveMemoryWarning(true);
        }

        private void Update()
        {
            // Time is advanced first so the console, LogSender and UIManager see this frame's
            // time.
            TimeMan.Update();
            if (uiConsole != null)
            {
                uiConsole.Update();
            }
            Bean<LogSender>.Instance.Update();
            Bean<UIManager>.Instance.Update();
        }

        private void LateUpdate()
        {
            if (Bean<UIManager>.Instance != null)
            {
                Bean<UIManager>.Instance.LateUpdate();
            }
        }

        #endregion

    }
}//namespace
