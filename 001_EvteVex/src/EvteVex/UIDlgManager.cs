/*
 * Keeps every created dialog in a name-keyed map and an ordered list, and creates dialogs on
 * demand through the overridable RegisterDlgInstance, which returns null in this base class. List
 * order sets panel depth: after SetDirty, the next Update reassigns depths to shown dialogs by
 * their index, so later entries draw above earlier ones. LateUpdate runs a cache sweep at most
 * once every two seconds, and the sweep destroys hidden dialogs that have gone unused too long.
 * HideAllDialog saves each dialog's visibility and hides it, and ReShowAllDialog restores the
 * saved state. ShowDialog records requests made between those two calls, so the requests take
 * effect on restore.
 */
using System;
using System.Collections.Generic;
using EvteVex;
using UnityEngine;

using Exception = System.Exception;

namespace EvteVex {
public class UIDlgManager : IDisposable
{
    /// <summary>
    /// One list entry per created dialog. mLastOpTime holds Time.realtimeSinceStartup from the
    /// dialog's last lookup and drives the idle timeout in UpdateCach.
    /// </summary>
    public class DialogAsset
    {
        public DlgBase mDlg;
        public float mLastOpTime;
        public bool mVisible;
    }


    /// <summary>
    /// Once the list holds this many entries, the sweep destroys every eligible hidden dialog
    /// regardless of idle time.
    /// </summary>
    private static int MAX_SHOW_DIALOGS = 8;//界面最大数量
    private bool mNeedUpdateOrder = false;
    private int mMaxPanelDepth = 0;
    /// <summary>
    /// Highest depth reserved by the last UpdateOrder: one 500-wide slot above the topmost shown
    /// dialog.
    /// </summary>
    public int MaxPanelDepth { get { return mMaxPanelDepth; } }

    private float mLastUpdateCachTime = 0.0f;

    /// <summary>
    /// Index i owns depth slot i, so moving an entry to the end brings its dialog to the top once
    /// the order is next updated.
    /// </summary>
    public List<DialogAsset> mLstDialogAssets = new List<DialogAsset>();
    private Dictionary<string, DlgBase> mMapDialogs = new Dictionary<string, DlgBase>();
    private List<UIFont> mFonts = new List<UIFont>();

    public static int DLG_MAX_PANEL_COMPONENTS = 500;
    public static int DLG_PANEL_DEPTH_DELTA = 100000;

    /// <summary>
    /// The sweep never destroys a dialog named here. The array holds no names, so no dialog is
    /// exempt.
    /// </summary>
    private static string[] ALWAYS_EXIST_DLGS = new string[] { };

    // 记录界面隐藏之前的显示状态
    private Dictionary<string, bool> mVisibleBeforeHide = new Dictionary<string, bool>();

    /// <summary>
    /// When true, the 30 second idle timeout is ignored, but dialogs are still destroyed when the
    /// sweep clears the whole cache.
    /// </summary>
    private bool mForceDonnotDestroyWhenTimeout = false;
    public bool ForceDonnotDestroyWhenTimeout
    {
        get { return mForceDonnotDestroyWhenTimeout; }
        set { mForceDonnotDestroyWhenTimeout = value; }
    }
    /// <summary>
    /// Set between HideAllDialog and ReShowAllDialog. While it is set, ShowDialog only records the
    /// requested visibility and keeps dialogs hidden.
    /// </summary>
    private bool mForceHideAllDialog = false;
    public virtual UICamera MainUICamera
    {
        get
        {
            return null;
        }
    }
    public void SetDirty()
    {
        mNeedUpdateOrder = true;
    }

    /// <summary>
    /// Collects the dynamic fonts among all loaded UIFont objects so that ReloadDynamicFonts can
    /// mark them changed.
    /// </summary>
    public void InitializeDynamicFonts()
    {
        for (int i=0; i< UnityEngine.Resources.FindObjectsOfTypeAll(typeof(UIFont)).Length; ++i)
        {
            var font = UnityEngine.Resources.FindObjectsOfTypeAll(typeof(UIFont))[i] as UIFont;
            if (font.isDynamic)
                mFonts.Add(font);
        }
    }
    public void ReloadDynamicFonts()
    {
        for (int i = 0; i < mFonts.Count; ++i)
            mFonts[i].MarkAsChanged();
    }

    /// <summary>
    /// Returns false when the dialog has no list entry, for example after the sweep removed it.
    /// </summary>
    public bool UpdateDlgOpTime(DlgBase dlg)
    {
        for (int i = 0; i < mLstDialogAssets.Count; ++i)
        {
            if (mLstDialogAssets[i].mDlg == dlg)
            {
                mLstDialogAssets[i].mLastOpTime = Time.realtimeSinceStartup;
                return true;
            }
        }
        return false;
    }
    public int FindDlgIndex(DlgBase dlg)
    {
        for (int i = 0; i < mLstDialogAssets.Count; ++i)
        {
            if (mLstDialogAssets[i].mDlg == dlg )
            {
                return i;
            }
        }
        return -1;
    }
    public void MoveDlgToEnd(string name)
    {
        DlgBase dlg = GetDialog(name);
        if (dlg != null)
            MoveDlgToEnd(dlg);
    }
    /// <summary>
    /// Does nothing when the dialog is not listed or is already last. It does not set the dirty
    /// flag, so the new depth applies only after a later SetDirty.
    /// </summary>
    public void MoveDlgToEnd(DlgBase dlg)
    {
        int index = FindDlgIndex(dlg);
        if (index >= 0 && index != mLstDialogAssets.Count-1)
        {
            DialogAsset b = mLstDialogAssets[index];
            mLstDialogAssets.RemoveAt(index);
            mLstDialogAssets.Add(b);
        }
    }
    /// <summary>
    /// Removes only the first list entry with that name and leaves the map entry, so GetDialog
    /// still returns the dialog but the sweep no longer sees it.
    /// </summary>
    public bool RemoveFromDlgList(string dlgname)
    {
        for (int i = 0; i < mLstDialogAssets.Count; ++i)
        {
            if (mLstDialogAssets[i].mDlg != null && mLstDialogAssets[i].mDlg.DlgName == dlgname)
            {
                mLstDialogAssets.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Destroys every listed dialog's GameObject and empties the map and font list. Saved
    /// visibility in mVisibleBeforeHide is kept.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < mLstDialogAssets.Count; ++i)
        {
            DlgBase dlg = mLstDialogAssets[i].mDlg;
            if (dlg != null)
            {
                UnityEngine.Object.Destroy(dlg.gameObject);
            }
        }
        mLstDialogAssets.Clear();
        mMapDialogs.Clear();
        mFonts.Clear();
    }


    public void Dispose()
    {
        Clear();
    }

    public virtual bool Init()
    {
        mNeedUpdateOrder = false;
        return true;
    }

    public virtual void Update()
    {
        UpdateOrder();
    }

    /// <summary>
    /// Walks the list from the end so RemoveAt does not skip the entry after a removed one. A
    /// dialog is eligible when it is hidden, not loading and has WaitingCounter at or below zero.
    /// An eligible dialog is destroyed if it has been idle for more than 30 seconds or whenever
    /// autoClearCachOverTime holds.
    /// </summary>
    private void UpdateCach(bool forceClearCach)
    {
        if (!forceClearCach)
        {
            if (Time.realtimeSinceStartup - mLastUpdateCachTime < 2.0f)
                return;
        }
        mLastUpdateCachTime = Time.realtimeSinceStartup;
        // Example: with caching enabled and 8 or more entries, a hidden dialog used 5 seconds ago
        // is still destroyed. With 7 entries it stays until it has been idle for 30 seconds.
        bool autoClearCachOverTime = !ResourceMan.Instance.Cache || forceClearCach || mLstDialogAssets.Count >= UIDlgManager.MAX_SHOW_DIALOGS;

        for (int i = mLstDialogAssets.Count - 1; i >= 0; --i)
        {
            DialogAsset da = mLstDialogAssets[i];
            // A dialog destroyed elsewhere compares equal to null here, and its entry is dropped.
            if (da.mDlg == null) 
            {
                mLstDialogAssets.RemoveAt(i);
                continue;
            }
            bool alwaysExist = false;
            for (int j = 0; j < ALWAYS_EXIST_DLGS.Length; j++)
            {
                if (ALWAYS_EXIST_DLGS[j].Equals(da.mDlg.DlgName))
                {
                    alwaysExist = true;
                    break;
                }
            }
            //main ui 主城不释放
            if (!alwaysExist && !da.mDlg.IsShow() && da.mDlg.DlgStatus != Status.Loading 
                && da.mDlg.WaitingCounter <= 0)
            {
                if (((!ForceDonnotDestroyWhenTimeout && (Time.realtimeSinceStartup - da.mLastOpTime > 30.0f))
                    || autoClearCachOverTime))
                {
                    // The map is keyed by the dialog's DlgName. If the key is missing, an error is
                    // logged, but the dialog is still destroyed and unlisted.
                    if (!mMapDialogs.Remove(da.mDlg.DlgName))
                    {
                        LogMan.Logout(LogMan.Tag.Error, "Remove Dlg Error: " + da.mDlg.DlgName);
                    }
                    UnityEngine.Object.Destroy(da.mDlg.gameObject);
                    mLstDialogAssets.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Forced sweep: it skips the two second throttle and ignores idle time, so every eligible
    /// hidden dialog is destroyed.
    /// </summary>
    public void ReceiveMemoryWarning()
    {
        UpdateCach(true);
    }

    public void LateUpdate()
    {
        UpdateCach(false);

        //发送点击，点透屏幕，关闭当前界面
        EAction pAction = ProcessingInputInterface.Instance.CurrentAction.eType;
        // On a click, every listed dialog gets OnPostClick, whether it is shown or not.
        if (pAction == EAction.EACTION_CLICK)
        {
            DlgBase curDlg = null;
            for (int i = 0; i < mLstDialogAssets.Count; ++i)
            {
                curDlg = mLstDialogAssets[i].mDlg;
                if(curDlg == null){
                	continue;
                }
                curDlg.OnPostClick();
            }
        }
    }
    /// <summary>
    /// Runs only after SetDirty. Hidden dialogs and dialogs without a panel keep their old depth
    /// but still occupy their index slot. Example: index 1 with panel depth 300 gets
    /// FixPanelDepth(500*2 - 300 + 100000 = 100700), which is the slot base 101000 minus its
    /// current depth.
    /// </summary>
    private void UpdateOrder()
    {
        if (!mNeedUpdateOrder)
            return;
        DlgBase dlg = null;
        UIPanel panel = null;
        for (int i = 0; i < mLstDialogAssets.Count; ++i)
        {
            dlg = mLstDialogAssets[i].mDlg;
            if (dlg == null) continue;
            if (!dlg.IsShow()) 
            {
                continue;
            }
            panel = dlg.UI_Panel;
            if (panel == null) continue;
            int curDepth = panel.depth;
            int fixDepth = DLG_MAX_PANEL_COMPONENTS * (i + 1) - curDepth + DLG_PANEL_DEPTH_DELTA;
            dlg.FixPanelDepth(fixDepth);

            // Overwritten for each shown dialog, so it ends one slot above the last shown one.
            // When no dialog is shown it keeps its previous value.
            mMaxPanelDepth = DLG_MAX_PANEL_COMPONENTS * (i + 2) + DLG_PANEL_DEPTH_DELTA;
        }
        mNeedUpdateOrder = false;
    }
    /// <summary>
    /// Never creates a dialog. Returns null for unknown names and for the null entry left by a
    /// failed creation.
    /// </summary>
    public DlgBase GetDialogWithoutCreate(string dlgName)
    {
        if (mMapDialogs.ContainsKey(dlgName))
        {
            DlgBase dlg = mMapDialogs[dlgName];
            return dlg;
        }
        return null;
    }

    /// <summary>
    /// Each lookup refreshes the dialog's last-use time and so resets its 30 second timeout. A
    /// dialog that a scene load destroyed, or whose creation failed, is made again.
    /// </summary>
    public DlgBase GetDialog(string dlgName)
    {
        if (mMapDialogs.ContainsKey(dlgName) && mMapDialogs[dlgName])
        {
            DlgBase cached = mMapDialogs[dlgName];
            UpdateDlgOpTime(cached);
            return cached;
        }

        bool profilingDialogs = false;
        if (profilingDialogs)
        {
            LogMan.Logout(LogMan.Tag.Log, "GetDialog " + dlgName);
        }
        var dialogGameObject = Util.CreateGameObject(dlgName);
        mMapDialogs[dlgName] = null;
        DlgBase dlg = RegisterDlgInstance(dlgName, dialogGameObject);

        if (dlg)
        {
            if (profilingDialogs)
            {
                LogMan.Logout(LogMan.Tag.Log, "GetDialog RegisterDlgInstance success : " + dlgName);
            }
            // On success the dialog becomes hidden and cached; on failure the null entry remains
            // until the next GetDialog tries again.
            mMapDialogs[dlgName] = dlg;
            DialogAsset da = new DialogAsset();
            da.mDlg = dlg;
            mLstDialogAssets.Add(da);
            UpdateDlgOpTime(dlg);

            // A newly created dialog starts inactive and is made visible through ShowDialog.
            if (dialogGameObject.activeSelf)
                dialogGameObject.SetActive(false);
        }
        else
        {
            if (profilingDialogs)
            {
                LogMan.Logout(LogMan.Tag.Log, "GetDialog RegisterDlgInstance Failed :" + dlgName);
            }
            UnityEngine.Object.Destroy(dialogGameObject);
        }
        return dlg;
    }

    // Get Dialog by dupicate sufix
    public DlgBase GetSecondDialog(string dlgName)
    {
        // Each call builds a new instance under the suffixed key and replaces any earlier map
        // entry for that key. The instance is registered with the base name and renamed only after
        // registration succeeds.
        string dialogIngameName = dlgName + DlgBase.DUPLICATE_DLG_SUFFIX[2];
        var dialogGameObject = Util.CreateGameObject(dialogIngameName);
        mMapDialogs[dialogIngameName] = null;
        DlgBase dlg = RegisterDlgInstance(dlgName, dialogGameObject);
        if (dlg)
        {
            dialogGameObject.name = dialogIngameName;
            mMapDialogs[dialogIngameName] = dlg;
            DialogAsset da = new DialogAsset();
            da.mDlg = dlg;
            mLstDialogAssets.Add(da);
            UpdateDlgOpTime(dlg);

            if (dialogGameObject.activeSelf)
                dialogGameObject.SetActive(false);
        }
        else
        {
            UnityEngine.Object.Destroy(dialogGameObject);
        }
        return dlg;
    }
    /// <summary>
    /// The flag makes a second call a no-op, so the states saved by the first call are not
    /// overwritten with all-false. States are saved under the map key, including those of dialogs
    /// that are already hidden.
    /// </summary>
    public void HideAllDialog()
    {
        if (mForceHideAllDialog)
            return;
        mForceHideAllDialog = true;

        DlgBase dlg = null;
        var dialogEnum = mMapDialogs.GetEnumerator();
        while (dialogEnum.MoveNext())
        {
            dlg = dialogEnum.Current.Value;
            if(dlg != null)
            {
                bool visibleBackup = false;
                if(mVisibleBeforeHide.TryGetValue(dialogEnum.Current.Key, out visibleBackup))
                {
                    mVisibleBeforeHide[dialogEnum.Current.Key] = dlg.IsShow();
                }
                else
                {
                    mVisibleBeforeHide.Add(dialogEnum.Current.Key, dlg.IsShow());
                }
                if(dlg.IsShow())
                    dlg.Show(false);
            }
            
        }
        dialogEnum.Dispose();
    }
    /// <summary>
    /// Dialogs without a saved entry keep their current state. The saved state is looked up by
    /// GameObject name.
    /// </summary>
    public void ReShowAllDialog()
    {
        if (!mForceHideAllDialog)
            return;
        mForceHideAllDialog = false;
        DlgBase dlg = null;
        // Showing a dialog moves it to the end of the list, so the walk goes over a copy.
        var assets = new List<DialogAsset>(mLstDialogAssets);
        for (int i = 0; i < assets.Count; i++)
        {
            dlg = assets[i].mDlg;
            if (dlg != null)
            {
                string name = dlg.name;
                bool visibleBackup = false;
                if (mVisibleBeforeHide.TryGetValue(name, out visibleBackup))
                {
                    dlg.Show(visibleBackup);
                }
            }
        }

    }
    public void OnEnterGameWorld()
    {
        for (int i = 0; i < mLstDialogAssets.Count; i++ )
        {
            DlgBase dlg = mLstDialogAssets[i].mDlg;
            if (dlg != null)
            {
                dlg.OnEnterGameWorld();
            }
        }
    }

    protected virtual DlgBase RegisterDlgInstance(string dlgName, GameObject uiRoot)
    {
        return null;
    }

    

    /// <summary>
    /// A null entry left by a failed creation counts as not shown.
    /// </summary>
    public bool IsDialogShow(string dlgName)
    {
        if (mMapDialogs.ContainsKey(dlgName) && mMapDialogs[dlgName])
            return mMapDialogs[dlgName].IsShow();
        return false;
    }


    /// <summary>
    /// A hide request never creates a dialog. The requested state is saved even while everything is
    /// force-hidden, so ReShowAllDialog applies it later. onComplete runs right after Show with the
    /// dialog's GameObject, and it is not called when no dialog results.
    /// </summary>
    public DlgBase ShowDialog(string dlgName, bool isShow = true, System.Action<GameObject> onComplete = null)
    {
        DlgBase dlg = null;
        if (!isShow)
            dlg = GetDialogWithoutCreate(dlgName);
        else
            dlg = GetDialog(dlgName) ;

        if (dlg != null)
        {
            bool visibleBackup = false;
            if (mVisibleBeforeHide.TryGetValue(dlg.DlgName, out visibleBackup))
            {
                mVisibleBeforeHide[dlg.DlgName] = isShow;
            }
            else
            {
                mVisibleBeforeHide.Add(dlg.DlgName, isShow);
            }
            dlg.Show(isShow && !mForceHideAllDialog);
            if (onComplete != null) onComplete(dlg.gameObject);
            return dlg;
        }
        return null;
    }

    /// <summary>
    /// needClose becomes true for names listed in exceptDlgs, and those are the dialogs left alone.
    /// Every other created dialog is hidden directly, so mVisibleBeforeHide is unchanged.
    /// </summary>
    public void CloseAllExcept(string[] exceptDlgs)
    {
        DlgBase dlg = null;
        
        bool needClose = false;
        var dialogEnum = mMapDialogs.GetEnumerator();
        while (dialogEnum.MoveNext())
        {
            dlg = dialogEnum.Current.Value;
            if (dlg == null) continue;
            needClose = false;
            for (int i = 0; i < exceptDlgs.Length; i++)
            {
                if (exceptDlgs[i].Equals(dlg.DlgName))
                {
                    needClose = true;
                    break;
                }
            }
            if (!needClose)
            {
                dlg.Show(false);
            }
        }
        dialogEnum.Dispose();
    }

    /// <summary>
    /// 关闭所有与指定界面互斥的界面，目前使用于点击主界面的Npc，探索界面切换到别的界面时使用
    /// </summary>
    /// <param name="curDlgName"></param>
    private static string[] EXCLUSION_DLG_NAME = new string[] { "dlg_main_city", "dlg_main_explore",
            "dlg_main_bounty", "dlg_main_tasklst", "dlg_main_social", "dlg_main_game_entrance",
            "dlg_online_award", "dlg_new_sevenday_login", "dlg_appstore_modal", "dlg_new_welfare"};
    /// <summary>
    /// Acts only when curDlgName belongs to the group. Every other group member that exists and is
    /// shown is then hidden through ShowDialog, which also stores false as its saved visibility.
    /// Nothing is created.
    /// </summary>
    public void CloseExclusionDlg(string curDlgName)
    {
        string[] names = EXCLUSION_DLG_NAME;
        bool exist = false;
        for (int i = 0; i < names.Length; i++)
        {
            if (names[i].Equals(curDlgName))
            {
                exist = true;
                break;
            }
        }
        if (exist)
        {
            for (int i = 0; i < names.Length; i++)
            {
                string name = names[i];
                if (name != curDlgName && GetDialogWithoutCreate(name) != null && IsDialogShow(name))
                {
                    ShowDialog(name, false);
                }
            }
        }
    }

    /// <summary>
    /// The base versions of the message methods do nothing. Subclasses supply the display.
    /// </summary>
    public virtual void ShowMessage(string msg)
    {
    }

    public virtual void ShowModalMessage(string msg)
    {
    }

    public virtual void MessageBox(string msg, Action onOk = null, Action onCancel = null, int seconds = 0, Action timeCallBack = null)
    {
    }
    public virtual void HideMessageBox()
    {
    }

}
}
