/*
 * Drives the loading screen's progress bar from a stack of progress items, each owning a fraction
 * (Factor) of the range of the item beneath it. Callers wrap a stage in a disposable lock that
 * pushes an item when created and pops it when disposed. DlgLoading pushes, pops and clamps items;
 * popping credits the finished item's Factor to the new top, and the total is computed by
 * multiplying factors down the stack. Update eases the displayed bar toward that total, never
 * backwards, and the window shows itself on the first push and hides when the stack empties. On
 * Awake it asks Lua for a random loading picture and texts, loads the "ui_loadguide" prefab and
 * the picture bundle in a coroutine, and then binds its widgets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace EvteVex
{
/// <summary>
/// Factor is this stage's share of the stage below it on the stack, and Progress is its completion
/// from 0 to 1; both start as given and 0.
/// </summary>
public class UIProgressItem
{
        public UIProgressItem(float factor)
        {
            Factor = factor;
            Progress = 0f;
        }
        public virtual string Message { get; set; }
        public virtual float Progress { get; set; }
        public virtual float Factor { get; set; }
        public virtual bool IsImmediatProgress { get; set; }
        public virtual string DownLoadMessage { get; set; }
    }
    /// <summary>
    /// Holds updater values as plain settable properties.
    /// </summary>
    public class UIMotorUpdater : IUpdater
    {
        public string Info { get; set; }

        public float Progress { get; set; }

        public float Factor { get; set; }

        public string DownLoadInfo { get; set; }
    }

    /// <summary>
    /// Reads message and progress live from an IUpdater, and reports progress 1 with the default
    /// boot string while none is set.
    /// </summary>
    public class UIUpdateMessageItem : UIProgressItem
    {
        public UIUpdateMessageItem(float factor) : base(factor)
        {
        }
        private IUpdater mUpdater;
        public void SetUpdater(IUpdater updater)
        {
            mUpdater = updater;
        }

        public override string Message { get { return mUpdater == null ? Bean<Locale>.Instance.GetBootString("DEFAULT_LOADING") : mUpdater.Info; } }

        public override string DownLoadMessage { get { return mUpdater == null ? "" : mUpdater.DownLoadInfo; } }
        /// <summary>
        /// Only the getter is overridden, so assignments to Progress, such as PopLoadingProgress
        /// adding a popped factor, go to the base property and are not reflected in the value read
        /// here.
        /// </summary>
        public override float Progress
        {
            get
            {
                if (mUpdater == null)
                    return 1f;
                return mUpdater.Progress;
            }
        }
    }


    /* --------------------------------------------------
     * 堆栈锁，当此类被销毁时，自动将注册的UIProgressItem方法弹出。
     * 用法：
     * using(new UILoadingStackLock(new UIProgressItem((0.3f)))
     * {
     *      //block里面表示一个Item中持续的范围
     * }
     * ---------------------------------------------------*/
    /// <summary>
    /// UILoadingStackLock 资源刷信息的堆栈进程管理类
    /// </summary>
    public class UILoadingStackLock : System.IDisposable
    {
        private readonly UIProgressItem item;

        /// <summary>
        /// Pushes on construction and pops on Dispose, so a using block brackets one loading stage;
        /// nested locks must be disposed in reverse order, since Dispose pops whatever is on top,
        /// not this item.
        /// </summary>
        public UILoadingStackLock(UIProgressItem item)
        {
            this.item = item;
            Singleton<Game>.Instance.PushLoadingProgress(item);
        }

        public void Dispose()
        {
            Singleton<Game>.Instance.PopLoadingProgress();
        }
    }

    /// <summary>
    /// DlgLoading 界面进度管理类，
    /// 此类提供一个UI堆栈，每一个新的进度开始，都会自动加入该堆栈，
    /// 1、当有上一个Item的时候，最新的Item如果不提供Factor则默认为剩下的进度，否则以当前Factor为准,
    /// 2、当接收到PopLoadingMeg的时候，弹出堆栈，并将Progress换算至当前的比例,
    /// 3、堆栈不为空时返回CurrentProgress，当前进度在Update中会被缓慢的推至该进度，
    /// 4、当堆栈为空时，关闭窗口。
    /// </summary>
    public class DlgLoading : MonoBehaviour
    {
        /// <summary>
        /// Paired per-slot lists below are filled in Init for Content1..Content15; a slot is added
        /// to the widget lists only when its Content object exists.
        /// </summary>
        private GameObject[] LoadingBg = new GameObject[2];
        private UISprite[] BGSprite = new UISprite[2];
        private List<GameObject> mContent = new List<GameObject>();
        private List<UITexture> BGTexture = new List<UITexture>();
        private List<UILabel> mOpenLvLab = new List<UILabel>();
        private List<UILabel> mDesLab = new List<UILabel>();
        /// <summary>
        /// One-based Content slot chosen by Lua; Show activates only the slot whose index plus one
        /// equals this.
        /// </summary>
        private int mShowId = 1;
        private string mPicName = "";
        private string mLvop = "";
        private string mDesc = "";
        private const string mName = "ui_loadguide";

        private UIPanel mUIPanel;
        private UISlider mProgressSli;
        private Status mStatus;
        private Co.Breaker mBreaker;
        private float mTargetProgress;
        private float mLastProgress;

        /// <summary>
        /// 加载中存储消息队列。
        /// </summary>
        private List<UIProgressItem> mLoadingMsgItems = new List<UIProgressItem>();

        private string BGAtlas = "";

        private string loadBg1 = "Load1";

        private string loadBg2 = "Load2";

        private const int BGAtlasNum = 1;

        private const int ContentNum = 15;

        private Transform _MyTran;
        private Transform MyTran
        {
            get { return _MyTran; }
        }
        /// <summary>
        /// Lua's RandomShowLoad must return at least four values: slot number (parsed as int),
        /// picture bundle name, level text and description.
        /// </summary>
        void Awake()
        {
            _MyTran = transform;
            
            mStatus = Status.None;

            {
                object[] ParamList = Bean<LuaScriptMgr>.Instance.CallLuaFunction("GameManager.RandomShowLoad", false);
                mShowId = Int32.Parse(ParamList[0].ToString());
                mPicName = ParamList[1].ToString();
                mLvop = ParamList[2].ToString();
                mDesc = ParamList[3].ToString();
            }

            // Runs after the prefab is cloned; it is also called with null when loading produced
            // no clone, in which case nothing is bound.
            System.Action<GameObject> OnComplete = (UIRoot) =>
            {
                if (UIRoot != null)
                {
                    Transform tran = UIRoot.transform;
                    tran.parent = MyTran;
                    tran.localPosition = Vector3.zero;
                    tran.localRotation = Quaternion.identity;
                    // Scale is reset only for non-UIRoot objects, leaving a UIRoot's own scaling
                    // in place.
                    if (UIRoot.GetComponent<UIRoot>() == null)
                    {
                        tran.localScale = Vector3.one;
                    }

                    try
                    {
                        Init();
                    }
                    catch (System.Exception err)
                    {
                        // Init failures are logged rather than rethrown so the coroutine still
                        // completes.
                        LogMan.Logout(LogMan.Tag.Error, "DlgBase Init Failed : {0} {1}\n{2}", gameObject.name, err.Message, err.StackTrace);
                    }
                }
            };

            // The breaker lets OnDestroy stop the load coroutine.
            Co.Start(LoadRoution(mName, OnComplete), out mBreaker, Co.Reason.LoadDlg, mName);
        }
        /// <summary>
        /// Loads the chosen picture's bundle and its dependencies so Show can take the texture from
        /// it.
        /// </summary>
        IEnumerator TryLoadBgAtlas()
        {
            Bean<ResourceMan>.Instance.MarkAllocDependent(mPicName, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.IMMEDIAT);
            Bean<ResourceMan>.Instance.MarkAlloc(mPicName, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.IMMEDIAT);
            yield return Bean<ResourceMan>.Instance.WaitDependentRes(mPicName, BundleLoader.LOAD_DIR.PREFAB);
            yield return Bean<ResourceMan>.Instance.WaitRes(mPicName, false);
        }

        void OnDestroy()
        {
            if (mBreaker != null)
            {
                mBreaker.Break();
                mBreaker = null;
            }
            // Releases the prefab bundle marked in LoadRoution.
            Bean<ResourceMan>.Instance.MarkDelloc(mName, true);
            Bean<ResourceMan>.Instance.MarkDellocDependent(mName, BundleLoader.LOAD_DIR.PREFAB);
        }

        private void Init()
        {
            // Assumes the first child is the cloned prefab that OnComplete parented here.
            GameObject obj = MyTran.GetChild(0).gameObject;
            mUIPanel = obj.GetComponent<UIPanel>();
            UIRoot RootCom = obj.GetComponent<UIRoot>();
            if (null != RootCom)
            {
                // Screens taller than 16:9 keep a 1280-wide layout: a 2048x1536 screen has ratio
                // 0.75, giving manualHeight 1280 / 2048 * 1536 = 960; a 1920x1080 screen (ratio
                // 0.5625) gets 720.
                float screenRatio = Screen.height / (float)Screen.width;
                if (screenRatio > 0.5625f)
                {
                    RootCom.manualHeight = Mathf.RoundToInt(1280.0f / Screen.width * Screen.height);					
                }
                else
                {
                    RootCom.manualHeight = 720;		
                }

            }
            
            mProgressSli = Util.FindChildComponent<UISlider>(gameObject, "Load_Slider");
            if (mProgressSli != null)
                mProgressSli.value = 0.0f;

            {
                
                for (int i = 0; i < DlgLoading.ContentNum; i++)
                {
                    mContent.Add(Util.FindChildBreadth(gameObject, "Content" + (i + 1).ToString()));
                    if (mContent[i])
                    {
                        BGTexture.Add(Util.FindChildComponent<UITexture>(mContent[i], "Image"));
                        mOpenLvLab.Add(Util.FindChildComponent<UILabel>(mContent[i], "OpenLevel"));
                        mDesLab.Add(Util.FindChildComponent<UILabel>(mContent[i], "Describe")); 
                    }
                }
            }

            LoadingHintLabel = Util.FindChildComponent<UILabel>(gameObject, "Prompt");
            // A hint chosen by Show before loading finished is applied here once the label exists.
            if (LoadingHintLabel)
                LoadingHintLabel.text = mHint;
        }

        String mHint;
        UILabel LoadingHintLabel;

        public void Show(bool isShow)
        {
            if (gameObject.activeSelf != isShow) //设置Active 是非常消耗时间的 尽量避免赋值相等的情况发生//
            {
                gameObject.SetActive(isShow);
                // Hint and picture are refreshed only when the window goes from hidden to visible,
                // not on repeated Show(true) calls.
                if (isShow)
                {
                    mHint = Bean<Locale>.Instance.GetBaseString("loading_hint") + Bean<Locale>.Instance.GetRandomLoadingTextString();
                    if (LoadingHintLabel)
                        LoadingHintLabel.text = mHint;
                    for (int i = 0; i < mContent.Count; i++)
                        {
                            if (i + 1 == mShowId)
                            {
                                mContent[i].SetActive(true);
                                // The picture's bundle and asset share the same name.
                                BGTexture[i].mainTexture = LuaUtil.LoadAssetFromBundle(mPicName,mPicName) as Texture;
                                mOpenLvLab[i].text = mLvop;
                                mDesLab[i].text = mDesc;
                            }
                            else
                                mContent[i].SetActive(false);
                        }
                }
            }
            // Each Show(true) raises the panel to the current dialog manager's top depth and
            // zeroes the slider; Update then sets the slider back to the eased value on the next
            // frame.
            if (isShow)
            {
                if (Bean<UIManager>.Instance.CurUIDlgMan != null && mUIPanel)
                {
                    mUIPanel.depth = Bean<UIManager>.Instance.CurUIDlgMan.MaxPanelDepth;
                }
                if (mProgressSli)
                    mProgressSli.value = 0;
            }
        }
        /// <summary>
        /// Yields one frame at a time until the prefab load has either finished or failed.
        /// </summary>
        public IEnumerator WaitForLoading(System.Action act)
        {
            while (mStatus == Status.None || mStatus == Status.Loading)
            {
                yield return null;
            }
        }

        /// <summary>
        /// Only the first call loads; a later call while a load is running just waits for it.
        /// beBreaked stays true if the body is left early, by an exception or by the iterator being
        /// disposed mid-load, and the finally block then resets the status to None so a later call
        /// can try again. A run that completes without producing a clone is marked Failed and
        /// logged instead.
        /// </summary>
        IEnumerator LoadRoution(string file, System.Action<GameObject> onComplete)
        {
            if (mStatus != Status.None)
            {
                while (mStatus == Status.Loading)
                    yield return null;
            }
            else
            {
                mStatus = Status.Loading;
                GameObject uiRoot = null;
                bool beBreaked = true;
                try
                {
                    Bean<ResourceMan>.Instance.MarkAllocDependent(file, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.IMMEDIAT);
                    Bean<ResourceMan>.Instance.MarkAlloc(file, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.IMMEDIAT);
                    yield return Bean<ResourceMan>.Instance.WaitDependentRes(file, BundleLoader.LOAD_DIR.PREFAB);
                    yield return Bean<ResourceMan>.Instance.WaitRes(file, false);
                    yield return TryLoadBgAtlas();
                    if (Bean<BundleLoader>.Instance.IsLoaded(file))
                    {
                        uiRoot = Bean<BundleLoader>.Instance.CloneLoaded<GameObject>(file);
                    }

                    if (uiRoot)
                    {
                        mStatus = Status.Loaded;
                        Util.AddChild(gameObject, uiRoot, false, false);
                    }

                    if (onComplete != null)
                    {
                        onComplete(uiRoot);
                    }

                    beBreaked = false;
                }
                finally
                {
                    if (mStatus != Status.Loaded)
                    {
                        mStatus = beBreaked ? Status.None : Status.Failed;

                        if (!beBreaked)
                            LogMan.Logout(LogMan.Tag.Error,"DlgLoading LoadRoution Failed");
                    }
                }
            }
        }

        void Update()
        {
            // Target only moves forward, so a total that drops after a pop never pulls the bar
            // back; ClearContent is the only reset.
            if (CurrentProgress >= mTargetProgress)
                mTargetProgress = CurrentProgress;

            // Gaps over 0.01 are closed by a fraction of the gap each frame. With target 0.5,
            // shown 0.1 and a 0.02 s frame, the step is 0.4 * 0.01 = 0.004, raised to the 0.01
            // floor, giving 0.11. Above 0.9 the step is at least a fifth of the gap: target 0.95,
            // shown 0.5 gives a 0.09 step. No step exceeds the gap, so the bar never passes the
            // target.
            if (mTargetProgress - mLastProgress > 0.01f)
            {
                float factor = Time.deltaTime * 0.5f;
                factor = Mathf.Clamp01(factor);
                float offset = (mTargetProgress - mLastProgress) * factor;
                if (mTargetProgress > 0.9f)
                {
                    float progressLimit = (mTargetProgress - mLastProgress) * 0.2f;
                    offset = Mathf.Max(offset, progressLimit);
                }

                offset = Mathf.Max(offset, 0.01f);

                mLastProgress += offset;
            }
            else
            {
                // Snaps to the target once within 0.01.
                mLastProgress = Mathf.Max(mLastProgress, mTargetProgress);
            }

            if (mProgressSli)
                mProgressSli.value = mLastProgress;
        }

        /// <summary>
        /// Null items are ignored. If the top stage's progress plus the new Factor would exceed 1,
        /// the Factor is cut to what remains: top at 0.7 and a new Factor of 0.5 becomes 0.3.
        /// </summary>
        public void PushLoadingProgress(UIProgressItem item)
        {
            if (item == null)
                return;
            /* ---------------------------------
             * 检查设定的Progress是否到达1.0f
             * ---------------------------------*/
            UIProgressItem topItem = null;
            if (mLoadingMsgItems != null && mLoadingMsgItems.Count > 0)
                topItem = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
            if (topItem != null && topItem.Progress + item.Factor - 1f > 0.0001f)
            {
                item.Factor = 1f - topItem.Progress;
            }

            /* ---------------------------------
             * 放入队列
             * ---------------------------------*/
            if (mLoadingMsgItems != null)
                mLoadingMsgItems.Add(item);

            // The first push onto an empty stack opens the window.
            if (!gameObject.activeSelf && mLoadingMsgItems != null && mLoadingMsgItems.Count > 0)
            {
                Show(true);
            }
        }

        /// <summary>
        /// Removing the top stage counts it as finished: its Factor, capped at 1, is added to the
        /// new top's Progress, so a top at 0.2 with a popped child of Factor 0.3 becomes 0.5.
        /// Popping the last item hides the window, and popping an empty stack just hides it.
        /// </summary>
        public void PopLoadingProgress()
        {
            /* ---------------------------------
             * 从队列弹出一个
             * ---------------------------------*/
            float poppedProgress = 0f;
            if (mLoadingMsgItems != null && mLoadingMsgItems.Count > 0)
            {
                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                if (item != null)
                {
                    poppedProgress = item.Factor;
                }
                mLoadingMsgItems.RemoveAt(mLoadingMsgItems.Count - 1);
            }

            /* ---------------------------------
             * 关闭界面，即刷新为“被加载过”
             * ---------------------------------*/
            if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
            {
                Show(false);
            }
            else
            {
                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                if (item != null)
                    item.Progress += Mathf.Min(1f, poppedProgress);
            }
        }

        /// <summary>
        /// Also resets the eased bar, since Update otherwise never lets it go backwards.
        /// </summary>
        public void ClearContent(bool hideDlg)
        {
            if (mLoadingMsgItems != null)
            {
                mLoadingMsgItems.Clear();
            }
            mLastProgress = 0;
            mTargetProgress = 0;
            if (hideDlg)
            {
                Show(false);
            }
        }

        /// <summary>
        /// 获得当前读取信息
        /// </summary>
        string CurrentLoadingMsg
        {
            get
            {
                if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
                    return string.Empty;

                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                return item == null ? string.Empty : item.Message;
            }
        }

        /// <summary>
        /// 获得当前总进度
        /// </summary>
        float CurrentProgress
        {
            get
            {
                if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
                    return 1f;

                float current = 0f;
                float factor = 1f;
                for (int i = 0; i < mLoadingMsgItems.Count; ++i)
                {
                    UIProgressItem item = mLoadingMsgItems[i];
                    if (item == null)
                        continue;
                    factor *= item.Factor;
                    current += Mathf.Min(1f, factor) * Mathf.Min(1f, item.Progress);
                }
                return current;
            }
        }

    
    }

    /* ----------------------------------------------
     *  加载锁，负责Hold上相应的加载进度
     *  用法：  using(new UIAddonLoadingLock(new UIProgressItem(0.3f)))
     *          {
     *              //block里面表示一个Item中持续的范围
     *          }
     * ----------------------------------------------*/
    public class UIAddonLoadingLock : System.IDisposable
    {
        private readonly UIProgressItem item;

        public UIAddonLoadingLock(UIProgressItem item)
        {
            this.item = item;
            Bean<ResourceAddonMan>.Instance.PushLoadingProgress(item);
        }

        public void Dispose()
        {
            Bean<ResourceAddonMan>.Instance.PopLoadingProgress();
        }
    }
}
