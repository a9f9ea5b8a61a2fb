/*
 * Closes a UI panel on a click. After a short delay from enabling, each frame checks whether the
 * current input action is a click and LuaUtil.IsHidePanelTip returns true for this object. If both
 * hold, it asks Lua to close the object and then runs an optional Lua callback.
 */
using UnityEngine;
using LuaInterface;
using EvteVex;

class PanelRayCast : MonoBehaviour 
{
    private LuaFunction luaSelfCallBack;
    float delayTime;

    public void OnEnable()
    {
        delayTime = 0.1f;
    }

    /// <summary>
    /// 是否点击面板外层取消界面
    /// </summary>
    public int isTopPanel;
    private bool isPause = false;
    private UIPanel _Mypanel = null;
    private UIPanel MyPanel
    {
        get
        {
            if (null == _Mypanel)
            {
                _Mypanel = this.gameObject.GetComponent<UIPanel>();
            }
            return _Mypanel;
        }
    }

    public void Update()
    {
        if (isPause)
            return;
        // Clicks in the first 0.1 s after each enable are ignored, and while paused the delay does
        // not count down.
        if (delayTime > 0)
        {
            delayTime -= Time.deltaTime;
            return;
        }
        if (this.gameObject && Bean<ProcessingInputInterface>.Instance.CurrentAction.eType == EAction.EACTION_CLICK )
        {
            if (LuaUtil.IsHidePanelTip(gameObject))
            {
                // Lua receives null as the first argument, then this object, then the isTopPanel
                // value.
                object[] parms = new object[] { 
                    null,
                    gameObject,
                    isTopPanel//判断是否是顶部界面！
                };

                Bean<LuaScriptMgr>.Instance.CallLuaFunction("DlgBase.CloseCastGameObject", parms);
                if (luaSelfCallBack != null)
                {
                    luaSelfCallBack.Call();
                }
            }
        }
    }
    public void SetLuaFun(LuaFunction luaFun)
    {
        this.luaSelfCallBack = luaFun;
    }

    public void Pause()
    {
        isPause = true;
    }

    public void Continue()
    {
        isPause = false;
    }
}
