using UnityEngine;

/// <summary>
/// Colors are visited cyclically; fewer than two entries switch the changer off in Start.
/// </summary>
[System.Serializable]
public class COLORCHANGER
{
    /// <summary>
    /// use color changer
    /// </summary>
    public bool useColorChanger;
    /// <summary>
    /// 平滑
    /// </summary>
    public bool smooth = true;
    /// <summary>
    /// colors
    /// </summary>
    public Color[] colors = new Color[3]{
        Color.red,Color.green,Color.blue
    };
    /// <summary>
    /// colors change speed
    /// </summary>
    public float colorSpeed = 1f;
}
