/*
 * Base behaviour for a UI dialog whose content is a prefab loaded asynchronously when the
 * component wakes. Awake starts LoadDialogRoution, which reference-counts the prefab and any extra
 * resources through ResourceMan, clones the prefab under this object and runs Init. mStatus moves
 * from None to Loading to Loaded or LoadError, and InvokeFunc and Show either act at once or wait
 * through WaitForLoading. All coroutines share mBreaker, which OnDestroy breaks before releasing
 * each resource the dialog allocated. Show, Init and the outside-click close work through the
 * current UIDlgManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Co = EvteVex.Co;

namespace EvteVex
{
    public class DlgBase : MonoBehaviour
    {
        /// <summary>
        /// Runs func with param now if the dialog is loaded, otherwise after loading finishes; if
        /// loading ends in LoadError, func never runs.
        /// </summary>
        public void InvokeFunc(DlgBase.AveraFunc func, params object[] param)
		{
			Action act = () =>
			{
				func(param);
			};
			if (mStatus == Status.Loaded)
			{
				act();
				return;
			}
			Co.Start(WaitForLoading(act), mBreaker, Co.Reason.WaitForLoading, mName);
		}

        public delegate void AveraFunc(params object[] param);

        /// <summary>
        /// Reference resolution; the ratio 720 / 1280 = 0.5625 is the threshold Init uses for the
        /// UIRoot height.
        /// </summary>
        public const int MANUAL_WIDTH = 1280;
        public const int MANUAL_HEIGHT = 720;
        protected Status mStatus = Status.None;
        public Status DlgStatus { get { return mStatus; } }
        /// <summary>
        /// Moves the dialog beside the mouse. On the right half of the screen it sits half its
        /// collider width plus 20 units to the left of the panel, otherwise to the right. Example:
        /// collider width 300 with the mouse at x 1000 on a 1280-wide screen gives an offset of
        /// -170. Nothing moves if the panel has no BoxCollider.
        /// </summary>
        public void showTipPos()
        {
            var dlgCollider = mUIPanel.GetComponent<BoxCollider>();
            if (dlgCollider == null)
            {
                return;
            }
            float width = dlgCollider.size.x;//宽
            float xlen;
            if (Input.mousePosition.x > Screen.width / 2)
                xlen = -(width / 2 + 20f); //出现在鼠标左边
            else
                xlen = width / 2 + 20f;//出现在鼠标右边

            Vector3 SR = new Vector3(xlen, 0, 0);
            // Resets the dialog first, so the offset is measured from the panel with the dialog at
            // its origin and not from the previous tip position.
            MyTran.localPosition = Vector3.zero;
            Vector3 v = mUIPanel.transform.TransformPoint(SR);
            v.z = -1;
            MyTran.position = v;
        }
		public int WaitingCounter { get { return mWaitingCounter; } }
		/// <summary>
		/// Number of WaitForLoading coroutines in progress; OnDestroy zeroes it.
		/// </summary>
		private int mWaitingCounter = 0;
		private string mName = null;
		/// <summary>
		/// Caches gameObject.name on first read; a null or empty cached name is fetched again on
		/// each read.
		/// </summary>
		public string DlgName
		{
			get
			{
				if (string.IsNullOrEmpty(mName))
				{
					mName = gameObject.name;
				}

				return mName;
			}
		}
		public UIPanel UI_Panel
		{
			get
			{
				return mUIPanel;
			}
		}

		/// <summary>
		/// Panels with these object names, and everything beneath them, keep their depth in
		/// FixPanelDepth.
		/// </summary>
		private readonly static string[] PanelNotFixDepth = { "System_Broadcast" , "Instance_Broadcast", "UI_Roll"};

		protected UIPanel mUIPanel;
		/// <summary>
		/// When true, OnPostClick ignores the next click; Show(true) re-arms it, so the first click
		/// after opening never closes the dialog.
		/// </summary>
		protected bool mEscapeFirstClick = true;
		private int mData = 0;
		public int Data
		{
			get
			{
				return mData;
			}
			set
			{
				mData = value;
			}
		}

		/// <summary>
		/// Enables the close-on-outside-click behaviour in OnPostClick.
		/// </summary>
		protected bool mClickOutSideClose = false;
		protected bool mIsLeftRightShow = false;
		/// <summary>
		/// Extra prefabs allocated together with the dialog in LoadDialogRoution and released in
		/// OnDestroy.
		/// </summary>
		protected List<string> mLstRequestResource = new List<string>();
		protected Co.Breaker mBreaker = null;
		/// <summary>
		/// Prefabs added later through LoadAppendentRes; names in this list are skipped on repeat
		/// requests and are released in OnEnterGameWorld or OnDestroy.
		/// </summary>
		protected List<string> mAppendResource = new List<string>();
		public static Dictionary<int, string> DUPLICATE_DLG_SUFFIX = new Dictionary<int, string>
		{
			 {2,"[2]suffix"},
		};

		/// <summary>
		/// The name of the prefab behind the dialog: DlgName without the duplicate suffix, as Awake
		/// loads it and OnDestroy releases it. DUPLICATE_DLG_SUFFIX must contain key 2, or this
		/// lookup throws.
		/// </summary>
		string AssetName
		{
			get { return DlgName.EndsWith(DUPLICATE_DLG_SUFFIX[2]) ? DlgName.Replace(DUPLICATE_DLG_SUFFIX[2], "") : DlgName; }
		}

		/// <summary>
		/// Stores an int on obj through a PropertyContainer and adds the component when it is
		/// missing; a null or destroyed obj is ignored.
		/// </summary>
		public static void SetItemData(GameObject obj, int data)
		{
			if (!obj)
				return;
			var dataComp = obj.GetComponent<PropertyContainer>();
			if (!dataComp)
				dataComp = obj.AddComponent<PropertyContainer>();
			dataComp.Data = data;
		}

		public static void SetItemData2(GameObject obj, int data)
		{
			if (!obj)
				return;
			var dataComp = obj.GetComponent<PropertyContainer>();
			if (!dataComp)
				dataComp = obj.AddComponent<PropertyContainer>();
			dataComp.Data2 = data;
		}

		/// <summary>
		/// Returns -1 when obj or its PropertyContainer is missing, which callers cannot tell apart
		/// from a stored -1.
		/// </summary>
		public static int GetItemData(GameObject obj)
		{
			if (!obj)
				return -1;
			var dataComp = obj.GetComponent<PropertyContainer>();
			if (!dataComp)
				return -1;
			return dataComp.Data;
		}

        public static int GetItemData2(GameObject obj)
        {
            if (!obj)
                return -1;
            var dataComp = obj.GetComponent<PropertyContainer>();
            if (!dataComp)
                return -1;
            return dataComp.Data2;
        }

        public static T GetBelongComponent<T>(GameObject obj) where T : MonoBehaviour
        {
            return obj.GetComponentInParent<T>();
        }

        /// <summary>
        /// Sizes the panel's BoxCollider, adding one if needed, to Screen.currentResolution so it
        /// spans the screen; returns false only when the dialog has no panel yet, as before Init.
        /// </summary>
        public static bool AddFullScreenCollider(DlgBase dlg)
        {
            UIPanel panel = dlg.UI_Panel;
            if (panel == null) return false;
            BoxCollider collider = panel.GetComponent<BoxCollider>();
            if (collider == null)
            {
                collider = panel.gameObject.AddComponent<BoxCollider>();
            }
            collider.size = new Vector3(Screen.currentResolution.width, Screen.currentResolution.height, 1);
            return true;
        }

		private Transform _MyTran;
		private Transform MyTran
		{
			get { return _MyTran; }
		}

		/// <summary>
		/// Starts loading as soon as the component wakes. OnAwake runs before Co.Start, so anything
		/// it adds to mLstRequestResource is allocated along with the dialog prefab.
		/// </summary>
		protected void Awake()
		{
			_MyTran = transform;

			mStatus = Status.None;

			// Completion callback. It parents the clone under this dialog with zero local position
			// and rotation, keeps the scale of a clone that carries a UIRoot, and runs Init. A
			// null clone from a failed load skips all of it, and Init exceptions are logged
			// instead of being rethrown into the loading coroutine.
			System.Action<GameObject> action =
				(GameObject obj) =>
				{
					if (obj != null)
					{
						var tran = obj.transform;
						tran.parent = MyTran;
						tran.localPosition = Vector3.zero;
						tran.localRotation = Quaternion.identity;
						if (obj.GetComponent<UIRoot>() == null && tran != null)
							tran.localScale = Vector3.one;

						try
						{
							Init();
						}
						catch (Exception e)
						{
							Debug.LogError(string.Format("DlgBase Init Failed : {0}  {1}\n{2}", gameObject.name, e.Message, e.StackTrace));
						}
					}
				};

			OnAwake();

			Co.Start(LoadDialogRoution(AssetName, mLstRequestResource, action), out mBreaker, Co.Reason.LoadDlg, DlgName);
		}

        /// <summary>
        /// 对Ngui控件反射设置 表格翻译结果
        /// </summary>
        void DoLocalize()
        {
            UILocalize[] labels = gameObject.GetComponentsInChildren<UILocalize>();
            if (labels != null && labels.Length != 0)
            {
                for (int ix = 0; ix < labels.Length; ++ix)
                {
                    if (labels[ix])
                    {
                        labels[ix].OnLocalize();
                    }
                }
            }
        }

		/// <summary>
		/// Stops any pending load or wait coroutines, then releases every allocated resource with
		/// the same MarkDelloc and MarkDellocDependent pair: requested extras, then appended
		/// extras, then the dialog prefab itself.
		/// </summary>
		protected void OnDestroy()
		{
			mWaitingCounter = 0;
			if (mBreaker != null)
			{
				mBreaker.Break();
				mBreaker = null;
			}

			var shareResMan = Bean<ResourceMan>.Instance;
			
			if (mLstRequestResource != null && mLstRequestResource.Count > 0)
			{
				for (var i = 0; i < mLstRequestResource.Count; ++i)
				{
					if (!string.IsNullOrEmpty(mLstRequestResource[i]))
					{
						shareResMan.MarkDelloc(mLstRequestResource[i], true);
						shareResMan.MarkDellocDependent(mLstRequestResource[i], BundleLoader.LOAD_DIR.PREFAB);
					}
				}
			}
			if (mAppendResource != null && mAppendResource.Count > 0)
			{
				for (var i = 0; i < mAppendResource.Count; ++i)
				{
					if (!string.IsNullOrEmpty(mAppendResource[i]))
					{
						shareResMan.MarkDelloc(mAppendResource[i], true);
						shareResMan.MarkDellocDependent(mAppendResource[i], BundleLoader.LOAD_DIR.PREFAB);
					}
				}
			}
			shareResMan.MarkDelloc(AssetName, true);
			shareResMan.MarkDellocDependent(AssetName, BundleLoader.LOAD_DIR.PREFAB);
		}
		protected virtual void OnAwake()
		{

		}

		/// <summary>
		/// Releases appended resources and clears the list, so a later LoadAppendentRes for the
		/// same name loads it again instead of being skipped.
		/// </summary>
		public virtual void OnEnterGameWorld()
		{
			if (mAppendResource != null && mAppendResource.Count > 0)
			{
				for (var i = 0; i < mAppendResource.Count; ++i)
				{
					if (!string.IsNullOrEmpty(mAppendResource[i]))
					{
						Bean<ResourceMan>.Instance.MarkDelloc(mAppendResource[i], true);
						Bean<ResourceMan>.Instance.MarkDellocDependent(mAppendResource[i], BundleLoader.LOAD_DIR.PREFAB);
					}
				}
			}
			mAppendResource.Clear();
		}

		public virtual void OnOpen()
		{
		}

		public virtual void OnClose()
		{

		}
		#region 初始化Dlg界面深度及Panel 保证Dlg 界面处于可操作状态 即Panel.depth>0

		/// <summary>
		/// Runs once the prefab clone is attached. It treats the first child as the panel root and
		/// marks the current dialog manager dirty. When the panel root has a UIRoot, it also fits
		/// the manual height to the screen.
		/// </summary>
		protected virtual void Init()
		{
            Bean<UILocalizeTool>.Instance.ResetUILabelInfo(this.gameObject);
			Transform panelTran = MyTran.GetChild(0);
			if (panelTran == null)
			{
				LogMan.Logout(LogMan.Tag.Error, "DlgBase Init no child found in " + DlgName);
				return;
			}

			GameObject child = panelTran.gameObject;
			mUIPanel = child.GetComponent<UIPanel>();
			if (mUIPanel)
			{
                if (Bean<UIManager>.Instance.CurUIDlgMan != null)
                    Bean<UIManager>.Instance.CurUIDlgMan.SetDirty();
                else
                    LogMan.Logout(LogMan.Tag.Error, "DlgBase Init CurUIDlgMan is null " + DlgName);
			}
			else
			{
				LogMan.Logout(LogMan.Tag.Error, "DlgBase Init no panel found in " + DlgName);
			}

            UIRoot root = child.GetComponent<UIRoot>();
            if (root == null)
            {
                return;
            }
            // Screens taller than 0.5625 scale the height from the 1280 reference width; the rest
            // use 720. Example: 1024x768 gives 0.75, so manualHeight = round(1280 / 1024 * 768) =
            // 960, while 1920x1080 equals 0.5625 exactly and gets 720.
            if ((float)Screen.height / (float)Screen.width > 0.5625f)
            {
                root.manualHeight = Mathf.RoundToInt((float)DlgBase.MANUAL_WIDTH / Screen.width * Screen.height);
            }
            else
            {
                root.manualHeight = MANUAL_HEIGHT;
            }
		}


        /// <summary>
        /// Adds depth to every UIPanel under the dialog's panel, the panel itself included.
        /// Example: FixPanelDepth(100) turns panels at depths 0 and 3 into 100 and 103. The offset
        /// passes by reference but never changes, so each panel gets the same amount, and calling
        /// twice adds it twice.
        /// </summary>
        public void FixPanelDepth(int depth)
        {
            int myDepth = depth;
            if (mUIPanel != null)
            {
                GoThroughUpdateDepth(mUIPanel.gameObject, ref myDepth);
            }
        }

        int CompareGameObject(GameObject obj1, GameObject obj2)
        {
            return string.Compare(obj1.name, obj2.name);
        }

        bool WhetherInIgnoreList(string name)
        {
            for (int i = 0; i < PanelNotFixDepth.Length; i++)
            {
                if (PanelNotFixDepth[i] == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stops at any object whose name is in PanelNotFixDepth, which skips its whole subtree.
        /// </summary>
        void GoThroughUpdateDepth(GameObject obj, ref int depth)
        {
            if (WhetherInIgnoreList(obj.name))
            {
                return;
            }
            UIPanel panel = obj.GetComponent<UIPanel>();
            if(null != panel)
            {
                panel.depth += depth;
            }
            
            Transform ctans = obj.transform;
            int childCount = ctans.childCount;
            for (var i = 0; i < childCount; ++i)
            {
                GameObject childObj = ctans.GetChild(i).gameObject;
                GoThroughUpdateDepth(childObj, ref depth);
            }
        }

        /// <summary>
        /// Closes the dialog on a click outside it when mClickOutSideClose is set. The first click
        /// after Show(true) is consumed, and a non-UI click hides the dialog at once. A UI click
        /// hides it only when its point, taken into the panel's local space, lies outside the
        /// BoxCollider on x or y; without a collider, a UI click never closes it.
        /// </summary>
        public void OnPostClick()
        {
            if (!mClickOutSideClose)
            {
                return;
            }
            if (mEscapeFirstClick)
            {
                mEscapeFirstClick = false;
                return;
            }
            var action = Bean<ProcessingInputInterface>.Instance.CurrentAction;
            Global.Assert(action.eType == EAction.EACTION_CLICK);
            if (!action.bUIAction)
            {
                Show(false);
                return;
            }
            var collider = mUIPanel.GetComponent<BoxCollider>();
            if (collider != null)
            {
                var panelTran = mUIPanel.transform;
                var vec = UICamera.currentCamera.ScreenToWorldPoint(action.vVec);
                vec = panelTran.InverseTransformPoint(vec);
                var min = panelTran.position + collider.center - collider.size / 2;
                var max = panelTran.position + collider.center + collider.size / 2;
                if (vec.x > max.x || vec.x < min.x || vec.y > max.y || vec.y < min.y)
                {
                    Show(false);
                }
            }
        }
        #endregion

        #region 界面激活相关 Acitive/Show 目前采用的是GameObject.setActive 控制界面是否渲染1.2
        /// <summary>
        /// Toggles the GameObject and records the operation time. On show, it also closes dialogs
        /// excluded by this one and moves this one to the end of the manager's list. OnOpen or
        /// OnClose then runs now if loaded, or after loading. With no current UIDlgManager nothing
        /// happens, not even the active change.
        /// </summary>
        public virtual void Show(bool isShow)
        {
            Action act =
                () =>
                {
                    // Re-reads the manager when the action runs, so a deferred call does nothing
                    // if no manager is current by then.
                    UIDlgManager man = Bean<UIManager>.Instance.CurUIDlgMan;
                    if (man == null) return;
                    if (isShow)
                    {
                        man.SetDirty();
                        OnOpen();
                    }
                    else
                    {
                        OnClose();
                    }
                };
            UIDlgManager manager = Bean<UIManager>.Instance.CurUIDlgMan;
            if (manager == null) return;
            if (gameObject.activeSelf != isShow)
            {
                gameObject.SetActive(isShow);
            }
            //打开1、该界面置于界面最底层 2、关闭界面到场景底层 2.1、去掉不兼容的激活界面
            manager.UpdateDlgOpTime(this);
            if (isShow)
            {
                manager.CloseExclusionDlg(DlgName);
                manager.MoveDlgToEnd(this);
				mEscapeFirstClick = true;
            }
			if (mStatus == Status.Loaded)
			{
				act();
			}
			else
			{
                Co.Start(WaitForLoading(act), mBreaker, Co.Reason.WaitForLoading, mName);
			}
        }

		/// <summary>
		/// Counts itself in mWaitingCounter and polls each frame until the status leaves None and
		/// Loading. It then waits one more frame before calling act; a LoadError logs a warning and
		/// drops act. The finally block keeps the counter balanced whether the iterator finishes or
		/// is disposed early.
		/// </summary>
		public IEnumerator WaitForLoading(Action act)
		{
			mWaitingCounter++;
			try
			{
				while (mStatus == Status.None || mStatus == Status.Loading)
				{
					yield return null;
				}

				if (mStatus != Status.Loaded)
				{
					LogMan.Logout(LogMan.Tag.Warning, "WaitForLoading yield break : {0} {1}", mStatus.ToString(), DlgName);
					yield break;
				}
				yield return null;

				if (act != null)
				{
					act();
				}
			}
			finally
			{
				mWaitingCounter--;
			}
		}

		public virtual bool IsShow()
		{
			return gameObject.activeSelf;
		}
		#endregion

        protected HostPlayer GetHostPlayer()
        {
            if (Singleton<Game>.Instance != null)
                return Singleton<Game>.Instance.GetHostPlayer();

            return null;
        }

        protected UIDlgManager GetUIManager()
        {
            return Bean<UIManager>.Instance.CurUIDlgMan;
        }

        protected DlgBase GetDialog(string dlgName)
        {
            if (Bean<UIManager>.Instance.CurUIDlgMan != null)
            {
                return (Bean<UIManager>.Instance.CurUIDlgMan.GetDialog(dlgName));
            }

            return null;
        }

        public virtual void ProcessUIEvent(UIUpdateEvent e, object eventArgs)
        {

        }

        /// <summary>
        /// Runs the extra load on the shared breaker, creating one if none exists, so OnDestroy
        /// also stops these loads.
        /// </summary>
        protected void LoadAppendentRes(string reqResource, System.Action onComplete)
        {
            if (mBreaker == null)
            {
                LoadingCoroutine.PushCoroutine(LoadRequestResRoution(reqResource, onComplete), out mBreaker);
            }
            else
            {
                LoadingCoroutine.PushCoroutine(LoadRequestResRoution(reqResource, onComplete), mBreaker);
            }
        }

        /// <summary>
        /// Skips names already requested; otherwise waits until the dialog is Loaded and records
        /// the name. It then allocates the prefab and its dependencies and calls onComplete only if
        /// the bundle reports it loaded. The name is recorded before the empty check, so an empty
        /// name is listed but never loaded.
        /// </summary>
        private IEnumerator LoadRequestResRoution(string requestResource, System.Action onComplete)
        {
            // Works as an early exit: the loop body returns on its first pass.
            while(mAppendResource.Contains(requestResource))
            {
                yield break;
            }
            while(mStatus != Status.Loaded )
            {
                yield return null;
            }
            mAppendResource.Add(requestResource);
            if (!string.IsNullOrEmpty(requestResource))
            {
                var shareResMan = Bean<ResourceMan>.Instance;
                shareResMan.MarkAllocDependent(requestResource, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                shareResMan.MarkAlloc(requestResource, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);

                yield return shareResMan.WaitDependentRes(requestResource, BundleLoader.LOAD_DIR.PREFAB);
                yield return shareResMan.WaitRes(requestResource, false);
                if (Bean<BundleLoader>.Instance.IsLoaded(requestResource))
                {
                    onComplete();
                }
            }
        }

        /// <summary>
        /// Only the first caller loads; later calls wait while the status is Loading and then exit.
        /// Dependencies are allocated before each prefab, for the dialog and every extra resource,
        /// and the dialog's dependencies and prefab are both awaited before cloning.
        /// </summary>
        private IEnumerator LoadDialogRoution(string dlgName, List<string> lstResource
            , Action<GameObject> onComplete)
        {
            bool debug = false;
			if (mStatus != Status.None)
			{
				while (mStatus == Status.Loading)
				{

					yield return null;
				}
				if (debug)
				{
					LogMan.Logout(LogMan.Tag.Log, "LoadDialogRoution : {0} {1}", dlgName, mStatus.ToString());
				}
				yield break;
			}

			mStatus = Status.Loading;
            GameObject uiRoot = null;
            bool beBreaked = true;
			try
			{
				//load it
				var shareResMan = Bean<ResourceMan>.Instance;
				shareResMan.MarkAllocDependent(dlgName, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
				shareResMan.MarkAlloc(dlgName, BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);

				if (lstResource != null && lstResource.Count > 0)
				{
					for (var i = 0; i < lstResource.Count; ++i)
                    {
                        if (!string.IsNullOrEmpty(lstResource[i]))
                        {
                            shareResMan.MarkAllocDependent(lstResource[i], BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                            shareResMan.MarkAlloc(lstResource[i], BundleLoader.LOAD_DIR.PREFAB, BundleLoader.LOAD_TYPE.WWWW);
                        }	
					}
                }

				if (debug)
				{
					LogMan.Logout(LogMan.Tag.Log, "LoadDialogRoution yield return WaitRes : {0}", dlgName);
				}

				yield return shareResMan.WaitDependentRes(dlgName, BundleLoader.LOAD_DIR.PREFAB);
				yield return shareResMan.WaitRes(dlgName, true);

				if (debug)
				{
					LogMan.Logout(LogMan.Tag.Log, "LoadDialogRoution after WaitRes : {0}", dlgName);
				}

				if (Bean<BundleLoader>.Instance.IsLoaded(dlgName))
				{
					uiRoot = Bean<BundleLoader>.Instance.CloneLoaded<GameObject>(dlgName);
				}

				// Loaded is set before onComplete, so Init and any waiter see the dialog as
				// loaded; a failed clone still calls onComplete, passing null.
				if (uiRoot)
				{
					mStatus = Status.Loaded;
					if(debug)
					{
						LogMan.Logout(LogMan.Tag.Log, "LoadDialogRoution Loaded : {0}", dlgName);
					}
				}

				if (onComplete != null)
				{
					onComplete(uiRoot);
				}
				beBreaked = false;
			}
			finally
			{
                // beBreaked is still true if the iterator was stopped or threw before the end,
                // which resets the status to None so a later load can start again; reaching the
                // end without a clone marks LoadError.
                if (mStatus != Status.Loaded)
                {
                    mStatus = beBreaked ? Status.None : Status.LoadError;
                    if (!beBreaked)
                    {
                        LogMan.Logout(LogMan.Tag.Error, "LoadDialogRoution Failed : {0}", DlgName);
                    }
                }
			}
		}
    }
}
