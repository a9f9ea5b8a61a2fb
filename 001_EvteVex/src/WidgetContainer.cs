/*
 * Base MonoBehaviour for a UI widget that can be shown and hidden. Show switches the GameObject's
 * active state and then calls the OnOpen or OnClose hook, which subclasses override.
 * SetButtonState enables or disables a button and recolours its label. It holds one integer Data
 * value, which defaults to 0.
 */
using UnityEngine;

namespace EvteVex {
public class WidgetContainer : MonoBehaviour
{
    public WidgetContainer()
    {
    }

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
    int mData = 0;

    protected string mWidgetName;


    public virtual  void Init()
    {
    }

    public void Show(bool bShow)
	{
        if (gameObject == null)
		{
            return;
		}
		
		// SetActive is called only when the state really changes, but OnOpen or OnClose still runs
		// on every call, even if the state was already the requested one.
		if (gameObject.activeSelf != bShow)
		{
            gameObject.SetActive(bShow);
		}
        if (bShow)
        {
            HostPlayer hostPlayer = Singleton<Game>.Instance.GetHostPlayer();

            OnOpen();
        }
        else
        {
            OnClose();
        }
	}

    public bool IsShow()
    {
        // Checks activeSelf, so it returns true even when a parent object is inactive and the
        // widget cannot be seen.
        if (gameObject && gameObject.activeSelf)
        {
            return true;
        }
        return false;
    }

    public virtual void UpdateWidget()
    {

    }
    virtual protected void OnOpen()
    {

    }

    virtual protected void OnClose()
    {

    }

    public virtual void Destory()
    {
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// 设置按钮是否可用
    /// </summary>
    /// <param name="btn"></param>
    /// 是否可用
    /// <param name="isEnable"></param>
    /// 第一个颜色为启用 gradientTop，第二个颜色为启用 gradientBottom，第三个颜色为启用 effectColor
    /// <param name="dataParam"></param>
    protected void SetButtonState(UIButton btn, bool isEnable, params Color[] dataParam)
    {
        // Uses the first UILabel found on the button or its children; without a label, only
        // isEnabled changes.
        UILabel lable = btn.GetComponentInChildren<UILabel>();

        if (isEnable)
        {
            btn.isEnabled = true;
            if (lable)
            {
                // When enabling, dataParam must hold at least three colours (indexes 0 to 2), or
                // this throws IndexOutOfRangeException.
                lable.gradientTop = dataParam[0];
                lable.gradientBottom = dataParam[1];
                lable.effectColor = dataParam[2]; ;
            }
        }
        else
        {
            btn.isEnabled = false;
            if (lable)
            {
                // A disabled button always gets the same look: a white-to-grey gradient with a
                // black effect colour, whatever dataParam holds.
                lable.gradientTop = new Color32(255, 255, 255, 255);
                lable.gradientBottom = new Color32(70, 70, 70, 255);
                lable.effectColor = new Color32(0, 0, 0, 255);
            }          
        }

    }


}
}
