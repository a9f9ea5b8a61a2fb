/*
 * Shows one message on a top dialog and hides it after a set number of real-time seconds or when
 * asked. ShowMessage stores the start time and duration, then passes the display step through
 * InvokeFunc to _showMessage. HideModalMessage hides at once if a message is showing; otherwise it
 * sets mPostHide so that Update hides the next message as soon as it appears.
 */
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// 顶部滚动消息框
    /// 
    /// </summary>
    public class DlgModalMessage : DlgBase
    {
        public const string NAME = "UI_ModalMessage";

        // 显示消息
        private UILabel mLab;

        private float mStartTime;
        private float mContinuedTime;
        /// <summary>
        /// Set by _showMessage and cleared by HideModalMessage.
        /// </summary>
        private bool mShowing;
        private bool mPostHide;//阻止了一次显示消息，直接隐藏

        protected override void Init()
        {
            base.Init();
            mLab = Util.FindChildComponent<UILabel>(mUIPanel.gameObject, "Content");
            if (mLab)
            {
                mLab.text = null;
            }
        }

        //////////////////////////////////////////////////////////////////////////

        private void Update()
        {
            // 倒计时到就隐藏
            if (IsShow() && mContinuedTime > 0.0f)
            {
                // Uses real time, so timeScale does not affect it; ShowMessage(msg, 3) at 10.0
                // hides on the first frame after 13.0.
                float seconds = Time.realtimeSinceStartup - mStartTime;
                if (seconds > mContinuedTime)
                {
                    HideModalMessage();
                }
            }

            //在ShowMessageRep看到这里为真，表面已经开始显示，之前对HdieModlaMessage的调用是不滚的
            if (mPostHide)
            {
                // Handles a hide request that came before any message was showing.
                if (mShowing)
                {
                    HideModalMessage();
                }
            }
        }

        //////////////////////////////////////////////////////////////////////////

        public void ShowMessage(string msg, float _continuedSeconds)
        {
            mContinuedTime = _continuedSeconds;
            mStartTime = Time.realtimeSinceStartup;

            InvokeFunc(_showMessage, msg);
        }

        public void ShowMessage(string msg)
        {
            // -1 turns off the countdown, because Update only counts when the duration is above
            // zero.
            mContinuedTime = -1.0f;
            mStartTime = Time.realtimeSinceStartup;

            InvokeFunc(_showMessage, msg);
        }

        protected void _showMessage(params object[] param)
        {
            if (!IsShow())
            {
                Show(true);
            }

            if (mLab)
            {
                // param[0] must be a string, which both ShowMessage overloads pass.
                mLab.text = (string)(param[0]);
            }

            mShowing = true;
        }

        public void HideModalMessage()
        {
            //不存在滚动中的消息,后面的滚动消息不显示
            if (!mShowing)
            {
                mPostHide = true;
                return;
            }

            mPostHide = false;
            mShowing = false;
            Show(false);
        }
    }
}
