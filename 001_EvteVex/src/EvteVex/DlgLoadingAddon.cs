/*
 * Loads the download-progress prefab ui_loaddownload asynchronously under this object and keeps
 * its labels and slider in line with ResourceAddonMan's progress. Awake starts LoadRoution through
 * Co and keeps a breaker for it. The coroutine marks the bundle and its dependencies for
 * allocation, waits for them, clones the root and parents it, then calls onLoad, which positions
 * the root and runs Init to find the widgets. mStatus moves from None to Loading and then to
 * Loaded, Failed or back to None, and OnDestroy stops a pending load and releases both allocation
 * marks. Update polls the progress every frame and writes it to whichever widgets Init found.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

namespace EvteVex
{
    /// <summary>
    /// 一个界面一个实例
    /// 不要定义静态实例！
    /// </summary>
    public class DlgLoadingAddon : MonoBehaviour
    {
        /// <summary>
        /// The same name is used to load the bundle and to release it in OnDestroy.
        /// </summary>
        private const string mName = "ui_loaddownload";          // ui_loadinitialize ui_loaddownload

        /* 更新下载相关 */
        private UILabel mDownloadSizeLab;                        // 下载字节数
        /// <summary>
        /// These widgets are null until Init finds them, and Update skips any that are still null.
        /// </summary>
        private UILabel mCompletePercentLab;                     // 完成百分比
        private UISlider mCompletePercentSlider;                 // slider

        // cache
        private float mTargetProgress;
        private float mLastProgress;
        /// <summary>
        /// Handle that OnDestroy uses to stop a load that is still running.
        /// </summary>
        private Co.Breaker mBreaker;

        /// <summary>
        /// Load state, shared by LoadRoution, WaitForLoading and the onLoad callback.
        /// </summary>
        private Status mStatus;

        private void Awake()
        {
            mStatus = Status.None;

            // When the clone failed, obj is null and nothing happens, so Init never runs and the
            // widgets stay null.
            Action<GameObject> onLoad = delegate(GameObject obj)
            {
                if (obj != null)
                {
                    // addchild
                    Transform objTrans = obj.transform;
                    objTrans.parent = transform;
                    objTrans.localPosition = Vector3.zero;
                    objTrans.localRotation = Quaternion.identity;

                    // the root's scale always one.
                    if (obj.GetComponent<UIRoot>() == null)
                    {
                        objTrans.localScale = Vector3.one;
                    }

                    // An exception in Init is logged with the object's name and stack trace and
                    // does not escape into the load coroutine.
                    try
                    {
                        Init();
                    }
                    catch (System.Exception ex)
                    {
                        LogMan.Logout(LogMan.Tag.Error, "DlgBase Init Failed : {0} {1}\n{2}", gameObject.name, ex.Message, ex.StackTrace);
                    }
                }
            };

            // load res.
            Co.Start(LoadRoution(mName, onLoad), out mBreaker, Co.Reason.LoadDlg, mName);
        }

        /// <summary>
        /// 异步加载，对象外保持一份。
        /// 返回的对象即 root obj
        /// </summary>
        /// <returns></returns>
        private IEnumerator LoadRoution(string file, Action<GameObject> onComplete)
        {
            // wait.
            if (mStatus != Status.None)
            {
                // A second call made while a load is running waits for it to leave Loading, then
                // ends without calling its own onComplete.
                while (mStatus == Status.Loading)
                {
                    yield return null;
                }
                yield break;
            }
            mStatus = Status.Loading;

            GameObject uiRoot = null;

            // beBreaked stays true unless the try body reaches its last line, so the finally block
            // can tell an interrupted run from a finished one.
            bool beBreaked = true;
            try
            {
                // load bundle.
                Bean<ResourceMan>.Instance.MarkAllocDependent(file, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.IMMEDIAT);
                Bean<ResourceMan>.Instance.MarkAlloc(file, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.IMMEDIAT);
                // Suspends until ResourceMan reports the resource; only afterwards is the bundle
                // checked and cloned.
                yield return Bean<ResourceMan>.Instance.WaitRes(file, false);
                if (Bean<BundleLoader>.Instance.IsLoaded(file))
                {
                    uiRoot = Bean<BundleLoader>.Instance.CloneLoaded<GameObject>(file);
                }

                if (uiRoot)
                {
                    mStatus = Status.Loaded;
                    Util.AddChild(gameObject, uiRoot);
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
                    // An interrupted run goes back to None so a later load can start again; a run
                    // that finished without a root becomes Failed and is logged.
                    mStatus = beBreaked ? Status.None : Status.Failed;
                    if (!beBreaked)
                    {
                        LogMan.Logout(LogMan.Tag.Error, "DlgLoading LoadRoution Failed");
                    }
                }
            }
        }

        /// <summary>
        /// Changes the active state only when it differs from the requested one.
        /// </summary>
        public void Show(bool isShow)
        {
            // dlg root's active
            if (gameObject.activeSelf != isShow)
            {
                gameObject.SetActive(isShow);
            }
        }

        public bool IsShow()
        {
            return gameObject.activeSelf;
        }

        /// <summary>
        /// Yields each frame until the load has ended as Loaded or Failed; callers run it as a
        /// coroutine.
        /// </summary>
        public IEnumerator WaitForLoading(Action act)
        {
            while (mStatus == Status.None || mStatus == Status.Loading)
            {
                yield return null;
            }
        }

        private void OnDestroy()
        {
            if (mBreaker != null)
            {
                // Stops the load before its bundle marks are released below.
                mBreaker.Break();
                mBreaker = null;
            }

            /* 释放依赖的对象 */
            Bean<ResourceMan>.Instance.MarkDelloc(mName, true);
            Bean<ResourceMan>.Instance.MarkDellocDependent(mName, BundleLoader.LOAD_DIR.PREFAB);
        }

        /// <summary>
        /// 初始化显示内容
        /// </summary>
        private void Init()
        {
            // Localizes the labels before they are looked up and cached.
            Bean<UILocalizeTool>.Instance.ResetUILabelInfo(gameObject);

            // get components
            GameObject nodeProgress = Util.FindChildBreadth(gameObject, "Download");
            if (nodeProgress)
            {
                mCompletePercentLab = Util.FindChildComponent<UILabel>(nodeProgress, "DownloadSliderLabel");
                mDownloadSizeLab = Util.FindChildComponent<UILabel>(nodeProgress, "DownloadLabel");
                mCompletePercentSlider = Util.FindChildComponent<UISlider>(nodeProgress, "DownloadSlider");
                // The slider starts at zero until Update writes the first progress value.
                mCompletePercentSlider.value = 0f;
            }
        }

        private void Update()
        {
            float curentProgress = Bean<ResourceAddonMan>.Instance.UpdateProgress;

            // UI update
            if (mCompletePercentLab != null)
            {
                // Progress is treated as a fraction; 0.456 becomes 45.6 and is shown as "46%".
                mCompletePercentLab.text = string.Format("{0:F0}%", curentProgress * 100);
            }

            // UI update
            if (mDownloadSizeLab != null)
            {
                mDownloadSizeLab.text = Bean<ResourceAddonMan>.Instance.CurrentLoadingMsg;
            }

            if (mCompletePercentSlider != null)
            {
                mCompletePercentSlider.value = curentProgress;
            }
        }
    }
}
