/*
 * Runs a prompt dialog with OK and cancel buttons that can also count down and close itself when
 * the time runs out. MessageBox stores the message and the three handlers and refreshes the label.
 * Init wires the buttons and labels and shows any text stored before it ran. The countdown keeps
 * one TimeMan timer id in mTimerId and is renewed each second by TimerCallBack through
 * UpdateMsgBoxInfo. OK, cancel, timeout and closing each clear the stored handlers once they have
 * acted.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 提示对话框
    /// </summary>
    public class DlgConfirm : DlgBase
    {
        public const string NAME = "ui_hint";

        [HideInInspector]
        public System.Action onClickOk;
        /// <summary>
        /// Runs when the countdown reaches zero, after the OK and cancel handlers have been
        /// cleared, so neither of those fires on timeout.
        /// </summary>
        public System.Action onTimeCallBack;
        [HideInInspector]
        public System.Action onClickCancel;
        protected UILabel mLab;
        /// <summary>
        /// 提示内容
        /// </summary>
        protected string mText = "";

        /// <summary>
        /// Text for the second label; OnClose empties it.
        /// </summary>
        protected string mContentText = "";

        private UILabel mContantLab;

        /// <summary>
        /// Seconds left in the countdown; zero or less means no countdown is shown.
        /// </summary>
        private float remain_time;
        /// <summary>
        /// Id of the running one-second TimeMan timer, or 0 when none runs.
        /// </summary>
        private ulong mTimerId;

		/// <summary>
		/// Stops a pending countdown tick so no tick arrives after the dialog is destroyed.
		/// </summary>
		void OnDestroy()
        {
            base.OnDestroy();
            if (mTimerId > 0)
                TimeMan.RemoveTimer(mTimerId);
		}

        protected  override void Init()
        {
            base.Init();

            // Switches the panel to its selection layout: "Select" is shown and "Inform" and
            // "Show" are hidden. The buttons and labels below are looked up under "Select".
            DlgBase.AddFullScreenCollider(this);
            GameObject selectObj = Util.FindChildBreadth(mUIPanel.gameObject, "Select");
            if(selectObj != null && !selectObj.activeSelf)
            {
                selectObj.SetActive(true);
            }

            GameObject inform = Util.FindChildBreadth(mUIPanel.gameObject, "Inform");
            if (inform != null && inform.activeSelf)
            {
                inform.SetActive(false);
            }

            GameObject show = Util.FindChildBreadth(mUIPanel.gameObject, "Show");
            if (show != null && show.activeSelf)
            {
                show.SetActive(false);
            }

            GameObject okBtn = Util.FindChildBreadth(selectObj, "OK_Btn");
            if (okBtn != null)
            {
                UIEventListener.Get(okBtn).onClick = ClickOk;

            }
            GameObject cancelBtn = Util.FindChildBreadth(selectObj, "Close_Btn");
            if (cancelBtn != null)
            {
                UIEventListener.Get(cancelBtn).onClick = ClickCancel;
            }

            //label
            GameObject lableObj = Util.FindChildBreadth(selectObj, "Info_Label1");
            if (lableObj != null)
            {
                mLab = lableObj.GetComponent<UILabel>();
                // Applies text and countdown from a MessageBox call made before Init found the
                // label. With a countdown, this restarts the one-second tick without changing the
                // seconds left.
                UpdateMsgBoxInfo();
              
            }

            GameObject ContantText = Util.FindChildBreadth(selectObj, "Info_Label2");
            if (ContantText != null)
            {
                mContantLab = ContantText.GetComponent<UILabel>();
                if (mContantLab != null)
                    mContantLab.text = mContentText;
            }
           
        }

        public void ClickOk(GameObject sender)
        {
            if (mTimerId != 0)
            {
                TimeMan.RemoveTimer(mTimerId);
                mTimerId = 0;
            }
            // Both handlers are dropped only when an OK handler was present.
            if (onClickOk != null)
            {
                onClickOk();
                onClickOk = null;
                onClickCancel = null;
            }
            Show(false);
        }

        public void ClickCancel(GameObject sender)
        {
            if (mTimerId != 0)
            {
                TimeMan.RemoveTimer(mTimerId);
                mTimerId = 0;
            }
            if (onClickCancel != null)
            {
                onClickCancel();
                onClickOk = null;
                onClickCancel = null;
            }
            Show(false);
        }

        /// <summary>
        /// 通用MessageBox 服务器不广播的弹窗
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="onOk"></param>
        /// <param name="onCancel"></param>
        /// <param name="continuedSeconds">倒计时时间</param>
        /// <param name="timeCallBack">倒计时回调</param>
        public void MessageBox(string msg, System.Action onOk, System.Action onCancel,float continuedSeconds=0,System.Action timeCallBack=null)
        {
            // A cancel handler still pending from the previous question is run before it is
            // replaced, so a new message counts as cancelling the old one.
            mText = msg;
            this.remain_time = continuedSeconds;


            if (onClickCancel != null)
            {
                onClickCancel();
                onClickOk = null;
                onClickCancel = null;
            }

            this.onClickOk = onOk;
            this.onTimeCallBack = timeCallBack;
            this.onClickCancel = onCancel;

            // Stops the previous question's countdown before the new one is set up.
            if (mTimerId > 0)
                TimeMan.RemoveTimer(mTimerId);

            UpdateMsgBoxInfo();
        }

        private void UpdateMsgBoxInfo()
        {
            // With time left, formats the localized countdown string with the message and the
            // seconds and starts a one-second timer; otherwise shows the plain message. Example:
            // with 3 seconds the label shows 3, ticks show 2 and then 1, and the third tick fires
            // the timeout.
            if (remain_time > 0)
            {
                if (mLab != null)
                    mLab.text = string.Format(Bean<Locale>.Instance.GetBaseString("MESSAGE_TEIME"), mText, remain_time);

                if (mTimerId > 0)
                    TimeMan.RemoveTimer(mTimerId);
                mTimerId = TimeMan.StartTimer(1000, TimerCallBack);
            }
            else
            {
                if (mLab != null)
                    mLab.text = mText;
            }
        }
        /// <summary>
        /// 显示MessageBox内容
        /// </summary>
        /// <param name="msg"></param>
        public void ShowMessage(string msg)
        {
            // Replaces only the text. Handlers and any countdown stay, and the next tick reformats
            // the label with this text.
            mText = msg;
            if (mLab != null)
                mLab.text = mText;
        }

        void TimerCallBack(ulong tId)
        {
            // Each tick's timer is removed, and while time remains UpdateMsgBoxInfo starts a new
            // one, so every second runs on its own timer.
            remain_time--;
            TimeMan.RemoveTimer(tId);
            // The stored id is cleared only when this tick belongs to the timer it refers to.
            if (tId == mTimerId)
                mTimerId = 0;
            if (remain_time > 0)
            {
                UpdateMsgBoxInfo();
            }
            else
            {
                mTimerId = 0;
                // Because the button handlers are cleared before the timeout callback runs, a
                // MessageBox call made inside that callback finds no old cancel handler to run.
                onClickOk = null;
                onClickCancel = null;
                if (onTimeCallBack != null)
                {
                    onTimeCallBack();
                }    
                onClickOk = null;
                onClickCancel = null;
                Show(false);
            }
        }

        public override void OnClose()
        {
            base.OnClose();
            // Closing the dialog counts as cancel when a cancel handler is still pending.
            if (onClickCancel != null)
            {
                onClickCancel();
                onClickOk = null;
                onClickCancel = null;
            }

            mContentText = "";
            if (mContantLab != null)
                mContantLab.text = mContentText;
        }
    }
}
