using UnityEngine;

/// <summary>
/// line is the number of columns and rows the number of rows in the atlas; each becomes 1/value of
/// the texture scale.
/// </summary>
[System.Serializable]
public class SINGLESEQUENCE
{
    /// <summary>
    /// is use
    /// </summary>
    public bool useSingleSequence;
    /// <summary>
    /// 图集行数
    /// </summary>
    public int line = 5;
    /// <summary>
    /// 图集列数
    /// </summary>
    public int rows = 2;
    /// <summary>
    /// 间隔
    /// </summary>
    public int fps = 10;
}
