/*
 * Drives the boot-time loading screen from a stack of UIProgressItem entries. UIProgressLock
 * pushes an item when it is created and pops it on Dispose, so a using block brackets one loading
 * step. DlgProgress takes over the scene object ui_loadinitialize, prepares its widgets and keeps
 * the stack: a push shows the screen, and a pop adds the finished item's Factor to the Progress of
 * the item below, or hides the screen once the stack is empty. Each frame, Update works out
 * overall progress from the whole stack, moves the shown bar smoothly toward it and shows the top
 * item's message with animated dots.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace EvteVex
{
    /// <summary>
    /// Scoped push and pop of one progress item; Dispose checks the app state again to pick the
    /// manager to pop from.
    /// </summary>
    public class UIProgressLock : IDisposable
    {
        readonly private UIProgressItem item;
        public UIProgressLock(UIProgressItem item)
        {
            this.item = item;

            // During BOOT_UP the item goes to AppMananger; otherwise it goes to ResourceAddonMan,
            // if that instance exists.
            if (Bean<AppMananger>.Instance.StateMachine.StateType == APP_STATE.BOOT_UP)
            {
                Bean<AppMananger>.Instance.PushLoadingProgress(item);
            }
            else if (Bean<ResourceAddonMan>.Instance != null)
            {
                Bean<ResourceAddonMan>.Instance.PushLoadingProgress(item);
            }
        }

        public void Dispose()
        {
            if (Bean<AppMananger>.Instance.StateMachine.StateType == APP_STATE.BOOT_UP)
            {
                Bean<AppMananger>.Instance.PopLoadingProgress();
            }
            else if (Bean<ResourceAddonMan>.Instance != null)
            {
                Bean<ResourceAddonMan>.Instance.PopLoadingProgress();
            }
        }
    }

    /// <summary>
    /// 加载进度界面
    /// </summary>
    public class DlgProgress : MonoBehaviour
    {
        // Prefab res name.
        private const string mName = "ui_loadinitialize";

        /// <summary>
        /// Both arrays have room for two entries, but only the first BGAtlasNum are filled and
        /// read.
        /// </summary>
        GameObject[] LoadingBg = new GameObject[2];
        UISprite[] BGSprite = new UISprite[2];
        const int BGAtlasNum = 1;

        /* refs */
        private GameObject objLoading;                      // 用设计的prefab

        UILabel LoadingHintLabel;                          //加载提示

        private UILabel LoadingProgress;                    // 进度条百分比

        private UISlider mProgressSli;                      //UI 进度条 

        /// <summary>
        /// Progress stack whose last entry is the top; the top's message, download text and
        /// download progress are what get shown.
        /// </summary>
        private List<UIProgressItem> mLoadingMsgItems = new List<UIProgressItem>();

        private UITexture mBGTex;
        /// <summary>
        /// Overlay whose alpha is 1 minus the shown progress, so it fades out as loading advances.
        /// </summary>
        private UITexture mBGTexAlpha;

        // cache
        private float mTargetProgress;
        private float mLastProgress;

        //下载相关
        private UISlider DownloadSlider;
        private UILabel DownloadLabel;
        GameObject DownloadObj;

        /// <summary>
        /// Cycles from 0 to 4 every half second and sets how many dots follow the message.
        /// </summary>
        private int mRunningHint;
        private float mRunningHintTimer;

        private void Awake()
        {
            Init();
        }

        public void Init()
        {
            // GameObject.Find only finds an active object with this name; without it, Init returns
            // and every widget field stays null.
            objLoading = GameObject.Find(mName);
            if (objLoading == null)
            {
                return;
            }

            //给资源二次初始化的进度条分配空间
            UIProgressItem item = new UIProgressItem(1);
            PushLoadingProgress(item);

            objLoading.transform.parent = gameObject.transform;

            // size
            UIRoot root = objLoading.GetComponent<UIRoot>();
            if (root != null)
            {
                // Height over width is compared with 9/16: at 1280x1024 the ratio is 0.8, so
                // manualHeight = round(1280/1280*1024) = 1024; at 1920x1080 or wider it stays 720.
                if (((float)Screen.height / (float)Screen.width) > (9f / 16f))
                {
                    root.manualHeight = Mathf.RoundToInt(1280f / Screen.width * Screen.height);
                }
                else
                {
                    root.manualHeight = 720;
                }
            }

            //show all child node
            Transform transParent = objLoading.transform.GetChild(0);
            if (transParent != null)
            {
                int iChildNum = transParent.childCount;
                for (int i = 0; i < iChildNum; ++i)
                {
                    Transform trans = transParent.GetChild(i);
                    if (trans != null)
                    {
                        trans.gameObject.SetActive(true);
                    }
                }
                // Hides Prompt_0 to Prompt_11 that the loop above had shown; only the prompt for
                // the current language version is turned back on below.
                for (int i = 0; i <= 11; ++i)
                {
                    GameObject go = Util.FindChildBreadth(transParent.gameObject, "Prompt_" + i);

                    if (go != null)
                    {
                        go.SetActive(false);
                    }
                }
            }

            DownloadObj = Util.FindChildBreadth(objLoading, "Download");
            if (DownloadObj)
            {
                DownloadObj.SetActive(false);
            }

            GameObject LoadingSlideObj = Util.FindChildBreadth(objLoading, "Load_Slider");
            if (LoadingSlideObj)
            {
                mProgressSli = LoadingSlideObj.GetComponent<UISlider>();
                if (mProgressSli)
                {
                    mProgressSli.value = 0f;
                }
            }

            GameObject BG1Obj = Util.FindChildBreadth(objLoading, "BG1");
            if (BG1Obj)
            {
                if (!BG1Obj.activeSelf)
                {
                    BG1Obj.SetActive(true);
                }
                mBGTex = BG1Obj.GetComponent<UITexture>();
            }

            GameObject mBGAlphaObj = Util.FindChildBreadth(objLoading, "BG1_Alpha");
            if (mBGAlphaObj)
            {
                if (!mBGAlphaObj.activeSelf)
                {
                   mBGAlphaObj.SetActive(true);
                }
                mBGTexAlpha = mBGAlphaObj.GetComponent<UITexture>();
                if (mBGTexAlpha)
                {
                    mBGTexAlpha.alpha = 1;
                }
            }

            GameObject percentObj = Util.FindChildBreadth(objLoading, "Label");
            if (percentObj)
            {
                LoadingProgress = percentObj.GetComponent<UILabel>();

                if (LoadingProgress)
                {
                    // Starts at 0%, because initialization progress runs first and resources
                    // download after it.
                    LoadingProgress.text = string.Format("{0}%", 0);   //初始化ui的时候是先从0~90 再下载资源，所以是先从0%开始
                }
            }

            for (int i = 0; i < BGAtlasNum; ++i)
            {
                LoadingBg[i] = Util.FindChildBreadth(objLoading, "BG" + (i + 1));
                if (LoadingBg[i])
                {
                    BGSprite[i] = LoadingBg[i].GetComponent<UISprite>();
                }
            }

            // The hint label is chosen by the resource language version and is shown with empty
            // text until Update fills it.
            LoadingHintLabel = Util.FindChildComponent<UILabel>(objLoading, "Prompt_" + LuaUtil.GetResLanguageVersion());
            LoadingHintLabel.gameObject.SetActive(true);
            LoadingHintLabel.text = "";

            if (DownloadObj)
            {
                DownloadSlider = Util.FindChildComponent<UISlider>(objLoading, "DownloadSlider");
                DownloadLabel = Util.FindChildComponent<UILabel>(objLoading, "DownloadLabel");
                // The download slider starts at zero; Update writes to it only while the Download
                // node is active.
                DownloadSlider.value = 0f;
            }

            Singleton<MusicPlayer>.Instance.PlayProgressMusic("patch_empire");
        }

        public void Show(bool isShow)
        {
            // dlg root's active
            if (gameObject.activeSelf != isShow)
            {
                gameObject.SetActive(isShow);
            }

            // The loaded prefab root is toggled together with this object.
            if (objLoading.activeSelf != isShow)
            {
                objLoading.SetActive(isShow);
            }
        }

        private void RandomBG()
        {
            if (LoadingBg[0] != null)
            {
                if (!LoadingBg[0].activeSelf)
                {
                    LoadingBg[0].SetActive(true);
                }

                for (int i = 1; i < BGAtlasNum; ++i)
                {
                    if (LoadingBg[i] && LoadingBg[i].activeSelf)
                    {
                        LoadingBg[i].SetActive(false);
                    }
                }
            }

            // Range(0, 0) returns 0, so index 0 is always picked.
            int IndexBG = UnityEngine.Random.Range(0, 0);

            for (int i = 0; i < BGAtlasNum; ++i)
            {
                if (i == IndexBG)
                {
                    if (LoadingBg[i] != null)
                    {
                        if (!LoadingBg[i].activeSelf)
                        {
                            LoadingBg[i].SetActive(true);
                        }

                        // Range(0, 10) gives 0 to 9, so Load1 and Load2 each come up for half of
                        // the values.
                        if (UnityEngine.Random.Range(0, 10) >= 5)
                        {
                            if (BGSprite[i] != null)
                            {
                                BGSprite[i].spriteName = "Load1";
                            }
                        }
                        else
                        {
                            if (BGSprite[i] != null)
                            {
                                BGSprite[i].spriteName = "Load2";
                            }

                        }
                    }
                }
                else
                {
                    if (LoadingBg[i] && LoadingBg[i].activeSelf)
                    {
                        LoadingBg[i].SetActive(false);
                    }
                }
            }
        }

        private void Update()
        {
            // The target only rises, so a temporary drop in computed progress never moves the bar
            // back until ClearContent resets it.
            if (CurrentProgress >= mTargetProgress)
            {
                mTargetProgress = CurrentProgress;
            }

            if (mTargetProgress - mLastProgress > 0.01f)
            {
                // Each step covers half of deltaTime times the gap, with a floor of 0.005: target
                // 0.5, shown 0.2, deltaTime 0.016 gives 0.0024, which is raised to 0.005.
                float lerp = Time.deltaTime * 0.5f;
                lerp = Mathf.Clamp01(lerp);
                //如果载入时间过长
                float progress = (mTargetProgress - mLastProgress) * lerp;
                // Once the target reaches 0.9, a step covers at least 20% of the gap: target 0.95
                // and shown 0.5 give a step of 0.09.
                if (mTargetProgress >= 0.9f)
                {
                    float temp = (mTargetProgress - mLastProgress) * .2f;
                    progress = Mathf.Max(progress, temp);
                }

                progress = Mathf.Max(progress, 0.005f);

                mLastProgress += progress;
            }
            else
            {
                // When the gap is 0.01 or less, the shown value jumps to the target and never
                // moves below it.
                mLastProgress = Mathf.Max(mLastProgress, mTargetProgress);
            }

            // UI update
            if (LoadingHintLabel)
            {
                // running hint action
                string content = CurrentLoadingMsg;
                if (!string.IsNullOrEmpty(content))
                {
                    // Advances the dot count every 0.5 real seconds and wraps after five dots.
                    if (Time.realtimeSinceStartup - mRunningHintTimer > 0.5f)
                    {
                        ++mRunningHint;
                        mRunningHint %= 5;
                        mRunningHintTimer = Time.realtimeSinceStartup;
                    }
                    string run = ".";
                    if (mRunningHint == 1)
                    {
                        run = "..";
                    }
                    else if (mRunningHint == 2)
                    {
                        run = "...";
                    }
                    else if (mRunningHint == 3)
                    {
                        run = "....";

                    }
                    else if (mRunningHint == 4)
                    {
                        run = ".....";
                    }

                    LoadingHintLabel.text = content + run;
                }
            }

            if (LoadingProgress != null)
            {
                // Rounded to a whole percent: 0.456 shows as "46%".
                LoadingProgress.text = string.Format("{0:F0}%", mLastProgress * 100);   //保留整数位
            }

            if (mProgressSli)
            {
                mProgressSli.value = mLastProgress;
            }

            if(mBGTexAlpha)
            {
                mBGTexAlpha.alpha = Mathf.Clamp01(1f - mLastProgress);
            }

            // The download text and slider update only while the Download node is active, which
            // ShowDownLoadObj controls.
            if (DownloadObj != null && DownloadLabel != null && DownloadObj.activeSelf)
            {
                DownloadLabel.text = DownLoadMsg;
            }

            if (DownloadObj != null && DownloadSlider != null && DownloadObj.activeSelf)
            {
                DownloadSlider.value = updatetProgress;
            }
        }

        /// <summary>
        /// 推入载入的内容
        /// </summary>
        /// <param name="item"></param>
        public void PushLoadingProgress(UIProgressItem item)
        {
            if (item == null)
            {
                return;
            }

            if (mLoadingMsgItems != null)
            {
                UIProgressItem last = null;
                if (mLoadingMsgItems != null && mLoadingMsgItems.Count > 0)
                {
                    last = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                }
                // Cuts the new Factor so that the previous top's Progress plus the Factor does not
                // pass 1: with Progress 0.7 and Factor 0.5, the Factor becomes 0.3.
                if (last != null && last.Progress + item.Factor - 1f > 0.0001f)
                {
                    item.Factor = 1f - last.Progress;
                }

                mLoadingMsgItems.Add(item);
            }

            //只有二次加载阶段，资源进度分配条才会显示
            if (mLoadingMsgItems != null && mLoadingMsgItems.Count > 0)
            {
                // Any successful push shows the screen.
                Show(true);
            }
        }

        /// <summary>
        /// 推出刚载入的内容
        /// </summary>
        public void PopLoadingProgress()
        {
            float result = 0f;
            if (mLoadingMsgItems != null && mLoadingMsgItems.Count > 0)
            {
                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                if (item != null)
                {
                    result = item.Factor;
                }

                // Removes the top item and keeps its Factor to credit to the item below.
                mLoadingMsgItems.RemoveAt(mLoadingMsgItems.Count - 1);
            }

            if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
            {
                // With nothing left on the stack, the screen is hidden and there is no item to
                // credit.
                Show(false);
                return;
            }

            UIProgressItem item2 = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
            if (item2 != null)
            {
                // Credits the popped Factor, capped at 1, to the new top: a popped Factor of 0.3
                // on a top at 0.7 brings it to 1.0.
                item2.Progress += Mathf.Min(1f, result);
            }
        }

        /// <summary>
        /// 下载进度，剩余时间显示和隐藏
        /// </summary>
        public void ShowDownLoadObj(bool isShow)
        {
            if (DownloadObj == null)
            {
                return;
            }

            // Does nothing if the Download node is missing or already in the requested state.
            if (DownloadObj.activeSelf == isShow)
            {
                return;
            }

            DownloadObj.SetActive(isShow);
        }

        /// <summary>
        /// 清理下层内容
        /// </summary>
        public void ClearContent(bool hideDlg)
        {
            if (mLoadingMsgItems != null)
            {
                mLoadingMsgItems.Clear();
            }

            // Resetting both values makes the next screen start from 0% and not ease down from the
            // old value.
            mLastProgress = 0f;
            mTargetProgress = 0f;

            if (hideDlg)
            {
                Show(false);
            }
        }

        /// <summary>
        /// 显示的信息
        /// </summary>
        private string CurrentLoadingMsg
        {
            get
            {
                if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
                {
                    // With an empty stack or a null top, the localized BOOTUPING string is shown.
                    return Bean<Locale>.Instance.GetBootString("BOOTUPING");
                }
                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                if (item == null)
                {
                    return Bean<Locale>.Instance.GetBootString("BOOTUPING");
                }

                return item.Message;
            }
        }

        private string DownLoadMsg
        {
            get
            {
                // With an empty stack or a null top, the download text is empty.
                if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
                {
                    return "";
                }
                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                if (item == null)
                {
                    return "";
                }
                return item.DownLoadMessage;
            }
        }

        private float updatetProgress
        {
            get
            {
                if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
                {
                    return 0;
                }
                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];

                if (item == null)
                {
                    return 0;
                }

                // Values below 1e-9 count as zero; anything else is capped at 1.
                if (item.Progress < 0.000000001f) //面板显示为0的时候不处理
                {
                    return 0;
                }

                return Mathf.Min(1f, item.Progress);
            }
        }
        /// <summary>
        /// 显示的进度
        /// </summary>
        private float CurrentProgress
        {
            get
            {
                if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
                {
                    return 0;
                }
                float progress = 0f;
                float factor = 1f;
                // Each item's Progress is weighted by the product of its own Factor and the
                // Factors of every item below it: [F 1, P 0.5] and [F 0.3, P 0.5] give 1*0.5 +
                // 0.3*0.5 = 0.65.
                for (int i = 0; i < mLoadingMsgItems.Count; ++i)
                {
                    UIProgressItem item = mLoadingMsgItems[i];
                    if (item != null)
                    {
                        factor *= item.Factor;
                        progress += Mathf.Min(1f, factor) * Mathf.Min(1f, item.Progress);
                    }
                }
                return progress;
            }
        }

        private bool IsImmediatProgress
        {
            get
            {
                // Reports the top item's flag, and false when the stack is empty or its top is
                // null.
                if (mLoadingMsgItems == null || mLoadingMsgItems.Count <= 0)
                {
                    return false;
                }
                UIProgressItem item = mLoadingMsgItems[mLoadingMsgItems.Count - 1];
                if (item == null)
                {
                    return false;
                }
                return item.IsImmediatProgress;
            }
        }
    }
}
