/*
 * Keeps the one active dialog manager for the UI as a Bean singleton and tracks which UI_TYPE it
 * serves. ChangeUIDlgManager disposes the current manager before it builds the next one, so no
 * more than one exists at a time. Update and LateUpdate pass through to that manager only while
 * one is set. Clear releases it when the framework shuts down.
 */
using UnityEngine;

namespace EvteVex
{
    public class UIManager : Bean<UIManager>
    {
        

        public UIDlgManager CurUIDlgMan
        {
            get
            {
                return mCurUIDlgMan;
            }
        }
        public UIDlgManagerBootUp UIDlgManBootUp
        {
            get
            {
                // Null whenever the current manager is not the boot-up kind, or when no manager is
                // set.
                return mCurUIDlgMan as UIDlgManagerBootUp;
            }
        }
        UIDlgManager mCurUIDlgMan = null;

        // 当前UI类型
        public UI_TYPE CurUIType
        {
            get
            {
                return mCurUIType;
            }
        }
        UI_TYPE mCurUIType = UI_TYPE.NONE;

        // 1.其他的Manager Init里调用
        public override void Init()
        {
            mCurUIType = UI_TYPE.NONE;
        }

        // 2.Framework退出时调用
        public void Clear()
        {
            ReleaseCurUIDlgMan();
        }

        // 释放当前UIManager
        void ReleaseCurUIDlgMan()
        {
            if (mCurUIDlgMan != null)
            {
                mCurUIDlgMan.Dispose();
                mCurUIDlgMan = null;
            }
            // The type is reset even when no manager existed, so CurUIType never names a manager
            // that has been disposed.
            mCurUIType = UI_TYPE.NONE;
        }

        // 切换UIDialog管理器
        // BeanMan中尽量不要调这个函数
        // 由Game根据状态去调用
        public bool ChangeUIDlgManager(UI_TYPE uiType)
        {
            // Asking for the current type again returns true without building the manager again.
            if (mCurUIType == uiType)
            {
                return true;
            }

            // The old manager is released before the new type is checked. Asking for an
            // unsupported type therefore still leaves no manager and a type of NONE.
            ReleaseCurUIDlgMan();

            if (uiType == UI_TYPE.NONE)
            {
                return true;
            }
            if (uiType == UI_TYPE.BOOTUP)
            {
                UIDlgManagerBootUp man = new UIDlgManagerBootUp();
                if (man == null)
                {
                    return false;
                }
                // If Init fails, the new manager is dropped, mCurUIDlgMan stays null and the type
                // stays NONE.
                if (!man.Init())
                {
                    return false;
                }
                mCurUIDlgMan = man;
            }
            else
            {
                // BOOTUP is the only type that builds a manager here; every other non-NONE type
                // returns false.
                return false;
            }
            mCurUIType = uiType;
            return true;
        }

        public void Update()
        {
            if (mCurUIDlgMan != null)
            {
                mCurUIDlgMan.Update();
            }
        }

        public void LateUpdate()
        {
            if (mCurUIDlgMan != null)
            {
                mCurUIDlgMan.LateUpdate();
            }
        }
    }
}
