/*
 * Boots the application as a persistent Unity singleton. Start attaches logging, starts TimeMan
 * and initialises beans, then hands BootUpTasks to Co.Start. BootUpTasks runs two phases: Boot
 * loads config, boot locale, logging and global resources, and StartUp loads client configs, the
 * Lua GameManager and local data. IsIniting is true while that sequence runs, and IsInited becomes
 * true only after both phases finish. InitApp starts the sequence again when neither flag holds.
 * OnApplicationQuit tears everything down, so a later Instance access builds a new object.
 */
using UnityEngine;
using System.Collections;
using EvteVex;

public class EditorApp : MonoBehaviour 
{
    private bool bWorking = false;
    public bool IsWorking {
        get { return bWorking; }
        set { bWorking = value; }
    }

    /// <summary>
    /// Handle returned by Co.Start for the boot sequence; Break is called on it before InitApp
    /// starts again and on quit.
    /// </summary>
    Co.Breaker mBreaker = null;
    public bool IsInited = false;
    public bool IsIniting = false;

    private static EditorApp mInstance = null;
    /// <summary>
    /// Created on first access as a new GameObject kept across scene loads. OnApplicationQuit nulls
    /// mInstance, so a later access creates a fresh one.
    /// </summary>
    public static EditorApp Instance {
        get {
            if (mInstance == null) {
                GameObject EditorAppObj = new GameObject();
                mInstance = EditorAppObj.AddComponent<EditorApp>();
                EditorAppObj.name = "(singleton) " + typeof(EditorApp).ToString();
                GameObject.DontDestroyOnLoad(EditorAppObj);
            }
            return mInstance;
        }
    }
    void Start() {
        IsWorking = true;
        LogToUnityConsole.AttachToLogMan();
        UnityConsoleToLog.RedirectUnityLogs();
        TimeMan.Start();
        using (new OProfiler("init beans")) {
            GameBeanInit.InitAllBeans();
        }
        DontDestroyOnLoad(gameObject);

        LoadingCoroutine.Start();
        // Skips the boot if InitApp already started or finished it before Start ran.
        if (!IsInited && !IsIniting) {
            Co.Start(BootUpTasks(), out mBreaker);
        }
    }

    void Update () {
        TimeMan.Update();
	}

    public void InitApp()
    {
        // Calls made while booting are ignored. After a failed or abandoned boot, the old handle
        // is broken and the sequence restarts from Boot.
        if (IsIniting) {
            return;
        }
        if (!IsInited) {
            if (mBreaker != null) {
                mBreaker.Break();
                mBreaker = null;
            }
            Co.Start(BootUpTasks(), out mBreaker);
        }
    }
    protected void OnApplicationQuit()
    {//重载用
        // Resets every flag and the singleton, then destroys each EditorApp and AppCoroutineHost
        // object in the scene.
        IsWorking = false;
        if (mBreaker != null) {
            mBreaker.Break();
            mBreaker = null;
        }
        IsInited = false;
        IsIniting = false;
        mInstance = null;
        Object[] objs = FindObjectsOfType(typeof(EditorApp));
        if (objs != null) {
            for (int i = 0; i < objs.Length; i++) {
                Object.DestroyImmediate(objs[i]);
            }
        }
        objs = FindObjectsOfType(typeof(AppCoroutineHost));
        if (objs != null) {
            for (int i = 0; i < objs.Length; i++) {
                Object.DestroyImmediate(objs[i]);
            }
        }
    }

    IEnumerator BootUpTasks()
    {
        // The finally block clears IsIniting even when a step throws, so InitApp can retry.
        // IsInited stays false in that case.
        try {
            IsIniting = true;
            using (new OProfiler("BootUp Tasks")) {
                yield return Boot();
                yield return StartUp();
            }
            IsInited = true;
        } finally {
            IsIniting = false;
        }
    }
    IEnumerator Boot() {
        // The order matters: the app config context comes first, and LoadBootFiles runs
        // AppConfig.boot.Init before instant_log is read just below.
        Bean<AppContext>.Instance.InitAppConfigContext();
        LoadBootFiles();
        //启动log
        if (AppConfig.boot.instant_log) {
            GameLogMan.Instance.Init();
        }
        Bean<ResourceMan>.Instance.InitDependFile();
        // The global font is read before the other global assets.
        yield return Bean<ResourceMan>.Instance.ReadGlobalFont();
        yield return ResourceMan.Instance.ReadGlobalAssets();
    }

    IEnumerator StartUp() {
        LoadExternalFiles();
        LoadLuaFiles();
        yield return ReadLocalData();
    }

    void LoadBootFiles()
    {
        Bean<Locale>.Instance.Clear();
        Bean<Locale>.Instance.InitBoot();
        AppConfig.boot.Init();
        AppConfig.debug.Init();
        AppConfig.update.Init();
    }

    void LoadExternalFiles()
    {
        using (new OProfiler("LoadExternalFiles"))
        {
            using (new OProfiler("load locale"))
            {
                Bean<Locale>.Instance.InitLocal();
                Bean<ClientConfig>.Instance.InitConfigs();
            }

            return;
        }
    }

    void LoadLuaFiles()
    {
        //程序逻辑入口
        LuaScriptMgr.Instance.Start();
        // The Lua manager must be started and Manager/GameManager loaded before its functions can
        // be called.
        LuaScriptMgr.Instance.DoFile("Manager/GameManager");

        // OnInitOK receives two arguments: null and true.
        object[] param = new object[2];
        param[0] = null;
        param[1] = true;
        LuaScriptMgr.Instance.CallLuaFunction("GameManager.OnInitOK", param);

        //将debug dlg的管理器调整为 1，作为lua tips的管理器
        LuaScriptMgr.Instance.CallLuaFunction("GameManager.ChangeDlgManager", null, 1);
    }

    IEnumerator ReadLocalData()
    {
        using (new OProfiler("load data"))
        {
            if (!DataContainer.Instance.Init())
            {
                // A failed DataContainer.Init stops the sequence with DFException carrying
                // DataInit_Fail instead of yielding.
                throw new DFException(Result.DataInit_Fail, "ReadLocalData DataContainer");
            }
            yield return null;
        }
    }
}
