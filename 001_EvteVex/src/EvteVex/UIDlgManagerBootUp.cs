/*
 * Provides the dialog manager for the boot-up stage. It has no UI camera of its own, and it sends
 * message boxes and short hints to a single "ui_hint" dialog of type DlgConfirm, which it opens
 * and closes through ShowDialog and IsDialogShow. RegisterDlgInstance maps a dialog name to the
 * component type added to that dialog's root, so only the three names it lists can be created
 * here.
 */
using System;
using UnityEngine;

namespace EvteVex
{
    public class UIDlgManagerBootUp : UIDlgManager
    {
        /// <summary>
        /// Always null: this manager exposes no main UI camera.
        /// </summary>
        public override UICamera MainUICamera
        {
            get
            {
                return null;
            }
        }

        //框架初始化
        public override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }
            return true;
        }

        public override void Update()
        {
            base.Update();
        }

        public void Begin()
        {
        }

        public override void MessageBox(string msg, System.Action onOk, System.Action onCancel, int seconds, System.Action timeCallBack)
        {
            // The base class receives the message with a null time callback, and the real
            // timeCallBack goes only to the dialog. So the countdown callback fires from
            // DlgConfirm and not from the base.
            base.MessageBox(msg, onOk, onCancel, seconds, null);
            DlgConfirm dlg = ShowDialog("ui_hint", true) as DlgConfirm;
            if (dlg != null)
            {
                dlg.MessageBox(msg, onOk, onCancel, seconds, timeCallBack);
            }
            // An empty message is still shown; it is only logged as an error after the dialog has
            // been given it.
            if (string.IsNullOrEmpty(msg))
            {
                LogMan.Logout(LogMan.Tag.Error, "MessageBox get a empty string");
            }
        }

         // 短时间显示的界面，类似提示界面，（debug模式消息提示，资源下载提示等）
        public override void ShowMessage(string msg)
        {
            DlgConfirm dlg = ShowDialog("ui_hint", true) as DlgConfirm;
            if (dlg != null)
            {
                dlg.ShowMessage(msg);
            }
        }
        
        // 销毁短时间提示
        // 类似debug模式消息提示，资源下载提示等界面
        public override void HideMessageBox()
        {
            base.HideMessageBox();
            // Hiding is skipped when the hint is not open, so an already closed dialog is not
            // asked to close again.
            if (IsDialogShow("ui_hint"))
            {
                ShowDialog("ui_hint", false);
            }
            
        }

        protected override DlgBase RegisterDlgInstance(string dlgName, GameObject uiRoot)
        {
            // Unity's bool conversion also treats a destroyed GameObject as false, so a destroyed
            // root yields null here too.
            if (!uiRoot)
            {
                return null;
            }
            DlgBase dlg = null;
            // Any name not listed falls through with dlg still null, and the caller gets null for
            // that dialog.
            switch (dlgName)
            {
                case "ui_hint":
                    dlg = uiRoot.AddComponent<DlgConfirm>();
                    break;
                case "ui_dbgconsole":
                    dlg = uiRoot.AddComponent<DlgDbgConsole>();
                    break;
                case DlgModalMessage.NAME:
                    dlg = uiRoot.AddComponent<DlgModalMessage>();
                    break;
            }
            return dlg;
        }
    }
}
