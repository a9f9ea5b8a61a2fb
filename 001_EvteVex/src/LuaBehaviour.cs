/*
 * Base MonoBehaviour for a Lua-driven dialog. It loads the dialog prefab in a coroutine, places it
 * under this object, and tells a Lua callback whether the load worked. A status field lets only
 * one load run and makes later callers wait on it. The component counts extra resources by name in
 * two lists, marking each one allocated on load and deallocated on unload or destroy. It also
 * keeps Lua click, drag and press handlers keyed by GameObject instance ID so they can be
 * released. When bDlgDebug is on, it records time stamps per dialog that LogoutLoadTime prints.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace EvteVex {
/// <summary>
/// 每一个界面和窗口脚本以及窗口脚本都是继承这个类
/// </summary>
public class LuaBehaviour : MonoBehaviour
{   
    public string Name;
    protected LuaState lua = null;
    /// <summary>
    /// Shared by all instances; when true, Init and LoadDialogRoution record the LoadStats time
    /// stamps.
    /// </summary>
    public static bool bDlgDebug = false;
    protected static bool initialize = false;
    protected Status mStatus;

    /// <summary>
    /// Time stamps for each stage of one dialog load, filled in order: request, coroutine start,
    /// load begin, resource loaded, instance set up, Lua called.
    /// </summary>
    public class LoadStats {
        public System.DateTime reqTime;
        public System.DateTime coBeginTime;
        public System.DateTime beginTime;
        public System.DateTime loadTime;
        public System.DateTime initTime;
        public System.DateTime callLuaTime;
    }
    /// <summary>
    /// Keyed by Name, so a second dialog with the same Name overwrites the earlier entry.
    /// </summary>
    static Dictionary<string, LoadStats> mDicDlgLoadStats = new Dictionary<string, LoadStats>();

    protected void Awake() 
    {
    }
    
    protected void Start() 
    {
    }

    protected void OnClick() 
    {
        CallMethod("OnClick");
    } 

    protected void OnClickEvent(GameObject go) 
    {
        CallMethod("OnClick", go);
    }

    /// <summary>
    /// Call this before LoadDialogRoution: the resources added here are the ones that coroutine
    /// marks for allocation along with the dialog.
    /// </summary>
    public void Init(List<AdditionalDialogRes> res)
    {
        if (bDlgDebug) {
            LoadStats stats = new LoadStats();
            stats.reqTime = System.DateTime.Now;
            mDicDlgLoadStats[this.Name] = stats;
        }
        mListRequireRes.AddRange(res);
    }

    /// <summary>
    /// Marks every entry of mAppendResource for deallocation and then empties the list, so
    /// OnDestroy does not release those entries a second time.
    /// </summary>
    public void OnEnterGameWorld() {
        if (null != mAppendResource && mAppendResource.Count > 0) {
            for (int i = 0; i < mAppendResource.Count; ++i) {
                AdditionalDialogRes info = mAppendResource[i];
                if (!string.IsNullOrEmpty(info.mResName)) {
                    Bean<ResourceMan>.Instance.MarkDelloc(info.mResName, true);
                    Bean<ResourceMan>.Instance.MarkDellocDependent(info.mResName, BundleLoader.LOAD_DIR.PREFAB);
                }
            }
        }
        mAppendResource.Clear();
    }

    /// <summary>
    /// Moves mStatus from Idle to Loading and then to Loaded or Failed. It marks the extra
    /// resources and the dialog prefab for allocation, waits for dependencies and then the prefab,
    /// clones the prefab under this object and calls func with true and this GameObject. A call
    /// made when the status is not Idle only waits for a load already running.
    /// </summary>
    public System.Collections.IEnumerator LoadDialogRoution(string dlgName, LuaFunction func = null)
    {
        LoadStats loadStats = null;
        if (bDlgDebug && mDicDlgLoadStats.TryGetValue(this.Name, out loadStats) && null != loadStats) {
            loadStats.coBeginTime = System.DateTime.Now;
        }
        bool debug = false;
        if (Status.Idle == mStatus)
        {
            mStatus = Status.Loading;


            GameObject uiObj = null;
            // Stays true until the whole try body has run. If an exception escapes, or the
            // iterator is disposed while suspended inside the try, the finally block sees true and
            // sets the status back to Idle so a later call can load again.
            bool beBreaked = true;

            try
            {
                if (null != loadStats) {
                    loadStats.beginTime = System.DateTime.Now;
                }

                if (null != mListRequireRes && mListRequireRes.Count > 0) {
                    for (int i = 0; i < mListRequireRes.Count; ++i) {
                        AdditionalDialogRes info = mListRequireRes[i];
                        if (!string.IsNullOrEmpty(info.mResName)) {
                            Bean<ResourceMan>.Instance.MarkAllocDependent(info.mResName, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                            Bean<ResourceMan>.Instance.MarkAlloc(info.mResName, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                        }
                    }
                }

                Bean<ResourceMan>.Instance.MarkAllocDependent(dlgName, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                Bean<ResourceMan>.Instance.MarkAlloc(dlgName, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);

                if (debug) {
                    LogMan.Logout(LogMan.Tag.Log, "LoadDialogRoution yield return WaitRes : {0}", dlgName);
                }

                // Dependencies are waited on before the prefab itself, in the same order they were
                // marked.
                yield return Bean<ResourceMan>.Instance.WaitDependentRes(dlgName, BundleLoader.LOAD_DIR.PREFAB);
                yield return Bean<ResourceMan>.Instance.WaitRes(dlgName, true);

                if (debug) {
                    LogMan.Logout(LogMan.Tag.Log, "LoadDialogRoution after WaitRes : {0}", dlgName);
                }

                if (null != loadStats) {
                    loadStats.loadTime = System.DateTime.Now;
                }

                // Waits one extra frame after the resources report ready and before cloning.
                yield return null;


                // 实例化并绑定信息
                if (Bean<BundleLoader>.Instance.IsLoaded(dlgName))
                {
                    uiObj = Bean<BundleLoader>.Instance.CloneLoaded<GameObject>(dlgName);
                }

                // When the prefab is not loaded, uiObj stays null, the status stays Loading, and
                // the finally block turns it into Failed.
                if (uiObj)
                {
                    mStatus = Status.Loaded;
                    // 设置父类和位置，角度信息
                    uiObj.transform.parent = this.gameObject.transform;
                    uiObj.transform.localPosition = UnityEngine.Vector3.zero;
                    uiObj.transform.localRotation = UnityEngine.Quaternion.identity;
                    // 外部界面需要更新内部UILabel控件信息
                    UILocalizeTool.Instance.ResetUILabelInfo(this.gameObject);

                    // Scale is reset only for prefabs without a UIRoot, because a UIRoot sets its
                    // own scale.
                    if (uiObj.GetComponent<UIRoot>() == null)
                    { 
                        uiObj.transform.localScale = Vector3.one;
                    }

                    UIRoot uiRoot = uiObj.GetComponent<UIRoot>();
                    if (null != uiRoot) {
                        // 0.5625 is 720/1280. On screens taller than that the height grows so the
                        // width stays at 1280: 1280x960 gives 1280/1280*960 = 960. At 1920x1080
                        // (exactly 0.5625) or a wider 2400x1080, it stays at 720.
                        if ((float)Screen.height / Screen.width > 0.5625f) {
                            uiRoot.manualHeight = Mathf.RoundToInt((float)MANUAL_WIDTH1 / Screen.width * Screen.height);
                        } else {
                            uiRoot.manualHeight = MANUAL_HEIGHT1;
                        }
                    }

                    if (debug) {
                        LogMan.Logout(LogMan.Tag.Log, "LoadDialogRoution Loaded : {0}", dlgName);
                    }
                    if (null != loadStats) {
                        loadStats.initTime = System.DateTime.Now;
                    }
                    // 通知Lua
                    if (func != null)
                    {
                        func.Call(true, this.gameObject);
                    }
                    if (null != loadStats) {
                        loadStats.callLuaTime = System.DateTime.Now;
                    }

                }

                beBreaked = false;
            }
            finally
            {
                if (Status.Loaded != mStatus)
                {
                    // Any outcome other than Loaded makes func get false and null, whether the
                    // load was interrupted (status Idle) or failed (status Failed). Only Failed is
                    // logged as an error.
                    mStatus = beBreaked ? Status.Idle : Status.Failed;

                    // 通知Lua
                    if (func != null)
                    {
                        func.Call(false, null);
                    }

                    if (!beBreaked)
                    {                      
                        LogMan.Logout(LogMan.Tag.Error, "LoadDialogRoution Failed : {0}", dlgName);          
                    }
                }
                // func is released on every outcome of this branch, once it has been called with
                // true or false.
                if (func != null)
                {
                    func.Release();
                    func = null;
                }
            }
        }
        else
        {
            // 如果正在加载则等待加载完成
            while (Status.Loading == mStatus)
            {
                yield return null;
            }
            if (debug) {
                LogMan.Logout(LogMan.Tag.Log, "LoadDialogRoution : {0} {1}", dlgName, mStatus.ToString());      
            }
        }
    }




    /// <summary>
    /// Prints each recorded dialog's stage durations in milliseconds. wait1 is request to coroutine
    /// start, wait2 is coroutine start to load begin, and all is request to Lua call. A stage that
    /// was never reached keeps the default DateTime with zero ticks, so the intervals around it
    /// come out very large or negative.
    /// </summary>
    public static void LogoutLoadTime() {
        foreach(KeyValuePair<string, LoadStats> kvp in mDicDlgLoadStats) {
            if (null != kvp.Value) {
                LoadStats stats = kvp.Value;
                const string FORMAT = "DlgLoad req={0:H:mm:ss.ff}\t wait1={1:f0}\t wait2={2:f0}\t load={3:f0}\t init={4:f0}\t callLua={5:f0}\t all={6:f0}\t dlgName={7}";
                LogMan.Logout(LogMan.Tag.Log, FORMAT,
                              stats.reqTime,
                              new System.TimeSpan(stats.coBeginTime.Ticks - stats.reqTime.Ticks).TotalMilliseconds,
                              new System.TimeSpan(stats.beginTime.Ticks - stats.coBeginTime.Ticks).TotalMilliseconds,
                              new System.TimeSpan(stats.loadTime.Ticks - stats.beginTime.Ticks).TotalMilliseconds,
                              new System.TimeSpan(stats.initTime.Ticks - stats.loadTime.Ticks).TotalMilliseconds,
                              new System.TimeSpan(stats.callLuaTime.Ticks - stats.initTime.Ticks).TotalMilliseconds,
                              new System.TimeSpan(stats.callLuaTime.Ticks - stats.reqTime.Ticks).TotalMilliseconds,
                              kvp.Key);
            }
        }
    }
    
    /// <summary>
    /// lua调用此方法动态请求牵扯的资源
    /// </summary>
    /// <returns></returns>
    public void LoadAppendentRes(string reqResource, bool isTexture, LuaFunction luafunc){
        // The coroutine is queued with mBreaker, the same breaker OnDestroy calls Break on.
        LoadingCoroutine.PushCoroutine(LoadRequestResRoution(reqResource, isTexture, luafunc), mBreaker);
    }

    public void UnLoadAppendentRes(string reqResource) {
        if (string.IsNullOrEmpty(reqResource)) {
            return;
        }
        // Only a resource found in mListRequireRes is deallocated. A name that was never requested
        // is ignored, and removing the entry keeps OnDestroy from releasing it again.
        int index = FindAdditionalResource(mListRequireRes, reqResource);
        if (index >= 0) {
            if (null != Bean<ResourceMan>.Instance) {
                Bean<ResourceMan>.Instance.MarkDelloc(reqResource, true);
                Bean<ResourceMan>.Instance.MarkDellocDependent(reqResource, BundleLoader.LOAD_DIR.PREFAB);
            }
            mListRequireRes.RemoveAt(index);
        }
    }

    private System.Collections.IEnumerator LoadRequestResRoution(string requestResource, bool isTexture, LuaFunction onComplete)
    {
        // Extra resources are requested only once the dialog itself has Loaded. Until then the
        // coroutine yields every frame.
        while (Status.Loaded != mStatus) {
            yield return null;
        }
        // A name already in the list is not allocated again. The callback is called and released
        // at once.
        if (FindAdditionalResource(mListRequireRes, requestResource) >= 0) {
            if (null != onComplete) {
                onComplete.Call();
                onComplete.Release();
            }
        } else {
            AdditionalDialogRes info = new AdditionalDialogRes();
            info.mIsTexture = isTexture;
            info.mResName = requestResource;
            // The entry goes into the list before allocation starts, so OnDestroy or
            // UnLoadAppendentRes can release it even while it is still loading.
            mListRequireRes.Add(info);
            try {
                // With an empty name the entry is still added, but nothing is allocated and
                // onComplete is only released, never called.
                if (!string.IsNullOrEmpty(requestResource)) {
                    Bean<ResourceMan>.Instance.MarkAllocDependent(requestResource, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                    Bean<ResourceMan>.Instance.MarkAlloc(requestResource, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                    yield return Bean<ResourceMan>.Instance.WaitDependentRes(requestResource, BundleLoader.LOAD_DIR.PREFAB);
                    yield return Bean<ResourceMan>.Instance.WaitRes(requestResource, false);
    
                    // onComplete runs only if the bundle really loaded. It is released in the
                    // finally block whether or not it was called.
                    if (Bean<BundleLoader>.Instance.IsLoaded(requestResource)) {
                        if (null != onComplete) {
                            onComplete.Call();
                        }
                    }
                }
            }finally {
                if (null != onComplete) {
                    onComplete.Release();
                }
            }
        }
    }

    /// <summary>
    /// Linear search that returns the index of the first entry with this name, or -1 when none
    /// matches.
    /// </summary>
    private int FindAdditionalResource(List<AdditionalDialogRes> lst, string resName) {
        for (int i = 0; i < lst.Count; ++i) {
            if (lst[i].mResName == resName) {
                return i;
            }
        }
        return -1;
    }

    public Co.Breaker GetBehaviourBreaker() {
        return mBreaker;
    }

    public void AddClick(GameObject go, LuaFunction luafunc)
    {
        if (go == null || luafunc == null) return;
        // Each GameObject can hold only one handler through buttons. A second Add call for the
        // same object is ignored and does not replace the first.
        if (buttons.ContainsKey(go.GetInstanceID())) return;
        buttons.Add(go.GetInstanceID(), luafunc);

        UIEventListener.Get(go).onClick = delegate(GameObject o) {
             // Lua receives go, the object the handler was registered on, not the o passed in by
             // the event.
             luafunc.Call(go);
        };
    }

    public void ReplaceClick(GameObject go, LuaFunction luafunc)
    {
        if (go == null || luafunc == null) return;
        // Only objects already registered can be replaced. The new LuaFunction overwrites the
        // stored one and the object's onClick delegate.
        if (!buttons.ContainsKey(go.GetInstanceID())) return;
        buttons[go.GetInstanceID()] = luafunc;

        UIEventListener.Get(go).onClick = delegate(GameObject o)
        {
            luafunc.Call(go);
        };
    }

	public void OnWillClose(GameObject go, LuaFunction luafunc)
	{
        // With a UIAnimationContainer, luafunc runs after the close animation ends; without one,
        // it runs at once. In both cases it is released after it is called.
        UIAnimationContainer anim = go.GetComponent<UIAnimationContainer>();
        if (LogMan.IS_SHOW_DEBUG) LogMan.Logout(LogMan.Tag.Debug, "OnWillClose name-{0}, PlayAnim-{1}", Name, anim != null);
        if (anim != null)
        {
            UIAnimationExcuter anim_excute = go.GetComponent<UIAnimationExcuter>();
            // Animation name and clip are copied from the container only when the executor is
            // first added. An existing executor keeps what it already has.
            if (anim_excute == null)
            {
                anim_excute = go.AddComponent<UIAnimationExcuter>();
                if (anim_excute != null)
                {
                    anim_excute.mAnimName = anim.mAnimName;
                    anim_excute.mAnim = anim.mAnim;
                }
            }
            anim_excute.PlayerAnimation(delegate() 
            {
                if (luafunc != null)
                {
                    luafunc.Call();
                    luafunc.Release();
                }
            });
        }
        else
        {
            if (luafunc != null)
            {
                luafunc.Call();
                luafunc.Release();
            }
        }
	}

	public bool StopCloseAnimation(GameObject go)
	{
        UIAnimationExcuter anim = go.GetComponent<UIAnimationExcuter>();
        if (anim != null)
        {
            // Returns the executor's own result; false when the object has no UIAnimationExcuter.
            return anim.Stop();
        }
        return false;
    }


	public void AddClickParam(GameObject go, LuaFunction luafunc, string message)
	{
		if (go == null || luafunc == null) return;
		if (buttons.ContainsKey(go.GetInstanceID())) return;
		buttons.Add(go.GetInstanceID(), luafunc);
		
		UIEventListener.Get(go).onClick = delegate(GameObject o) {
			// Lua gets the registered object and the fixed message string that was captured when
			// the handler was added.
			luafunc.Call(go,message);
		};
	}

	public void AddDrag(GameObject go, LuaFunction luafunc)
	{
		if (go == null || luafunc == null) return;
		if (buttons.ContainsKey(go.GetInstanceID())) return;
		buttons.Add(go.GetInstanceID(), luafunc);

		UIEventListener.Get(go).onDrag = delegate(GameObject o, Vector2 delta) {
			// The object and the drag delta are packed into one array that is passed to Call.
			object[] param = new object[] {go, delta};
			luafunc.Call(param);
		};
	}

	public void AddPress(GameObject go, LuaFunction luafunc)
	{
		if (go == null || luafunc == null) return;
		if (buttons.ContainsKey(go.GetInstanceID())) return;
		buttons.Add(go.GetInstanceID(), luafunc);
		
		UIEventListener.Get(go).onPress = delegate(GameObject o, bool isPressed){
			object[] param = new object[] {go, isPressed};
			luafunc.Call(param);
		};
	}
	
	/// <summary>
	/// Unlike AddPress, this does not record the handler in buttons. Repeated calls simply
	/// overwrite onPress, and RemoveClick and ClearClick never release this LuaFunction.
	/// </summary>
	public void AddPressNotButtons(GameObject go, LuaFunction luafunc)
	{
		if (go == null || luafunc == null) return;
		
		UIEventListener.Get(go).onPress = delegate(GameObject o, bool isPressed){
			object[] param = new object[] {go, isPressed};
			luafunc.Call(param);
		};
	}

	public void RemoveClick(GameObject go) {
		if (go == null) return;
		
		LuaFunction luafunc = null;
		// Releases the stored LuaFunction and drops its entry. The delegate set on the object's
		// UIEventListener stays attached.
		if(buttons.TryGetValue(go.GetInstanceID(), out luafunc)) {
            buttons.Remove(go.GetInstanceID());
			luafunc.Release();
			luafunc = null;
		}
	}

    public void ClearClick()
    {
		var iter = buttons.GetEnumerator();
		while (iter.MoveNext())
		{
            // Disposes every stored handler and then empties the dictionary; the listeners on the
            // objects are left as they are.
            if (iter.Current.Value != null)
            {
                iter.Current.Value.Dispose();
            }
		}
        iter.Dispose();
        buttons.Clear();
    }

    /// <summary>
    /// 执行Lua方法
    /// </summary>
    protected object[] CallMethod(string func, params object[] args) {
        // The Lua object is looked up by the inherited Unity object name, not by the Name field.
        return Util.CallMethod(name, func, args);
    }
    
    protected void OnDestroy()
    {
		// The breaker is broken first, so coroutines queued with it are stopped before their
		// resources are released below.
		if (mBreaker != null)
		{
            mBreaker.Break();
            mBreaker = null;
		}
        this.ClearClick();

        if (null != mListRequireRes && mListRequireRes.Count > 0) {
            for (int i = 0; i < mListRequireRes.Count; ++i) {
                AdditionalDialogRes info = mListRequireRes[i];
                if (!string.IsNullOrEmpty(info.mResName) && null != Bean<ResourceMan>.Instance) {
                    Bean<ResourceMan>.Instance.MarkDelloc(info.mResName, true);
                    Bean<ResourceMan>.Instance.MarkDellocDependent(info.mResName, BundleLoader.LOAD_DIR.PREFAB);
                }
            }
        }

        if (null != mAppendResource && mAppendResource.Count > 0) {
            for (int i = 0; i < mAppendResource.Count; ++i) {
                AdditionalDialogRes info = mAppendResource[i];
                if (!string.IsNullOrEmpty(info.mResName) && null != Bean<ResourceMan>.Instance) {
                    Bean<ResourceMan>.Instance.MarkDelloc(info.mResName, true);
                    Bean<ResourceMan>.Instance.MarkDellocDependent(info.mResName, BundleLoader.LOAD_DIR.PREFAB);
                }
            }
        }

        // The dialog is released under this GameObject's name. That pairs with the allocation made
        // under dlgName in LoadDialogRoution only when the two names match.
        string resName = this.gameObject.name;
        if (null != Bean<ResourceMan>.Instance) {
            Bean<ResourceMan>.Instance.MarkDelloc(resName, true);
            Bean<ResourceMan>.Instance.MarkDellocDependent(resName, BundleLoader.LOAD_DIR.PREFAB);
        }
    }
    

    /// <summary>
    /// Key is GetInstanceID of the GameObject that the handler is registered on.
    /// </summary>
    private Dictionary<int, LuaFunction> buttons = new Dictionary<int, LuaFunction>();
    private List<AdditionalDialogRes> mListRequireRes = new List<AdditionalDialogRes>();
    private List<AdditionalDialogRes> mAppendResource = new List<AdditionalDialogRes>();
    protected Co.Breaker mBreaker = new Co.Breaker();
    /// <summary>
    /// Reference design size of 1280x720; LoadDialogRoution uses it to set UIRoot.manualHeight.
    /// </summary>
    public const int MANUAL_WIDTH1 = 1280;
    public const int MANUAL_HEIGHT1 = 720;
}
}
