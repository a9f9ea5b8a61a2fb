using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Put on a dialog's prefab: the group the dialog belongs to, and the dialogs and groups that
/// must close when it opens (read by the Lua dialog manager through DlgMutexPropertyWrap).
/// </summary>
public class DlgMutexProperty : MonoBehaviour
{
    public int group = 0;
    public List<string> shouldCloseDlgs = new List<string>();
    public List<int> shouldCloseGroups = new List<int>();
}
