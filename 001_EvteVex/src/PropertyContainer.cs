using UnityEngine;

/// <summary>
/// Two integers and an object kept on a UI object, such as a list cell's item index
/// (DlgBase.SetItemData/GetItemData, and Lua through PropertyContainerWrap).
/// </summary>
public class PropertyContainer : MonoBehaviour
{
    public int mData = 0;
    public int mData2 = 0;
    public object mObject = null;

    public int Data
    {
        get { return mData; }
        set { mData = value; }
    }

    public int Data2
    {
        get { return mData2; }
        set { mData2 = value; }
    }

    public object ObjectData
    {
        get { return mObject; }
        set { mObject = value; }
    }
}
