using UnityEngine;

/// <summary>
/// Plays the frames in order at fps, looping; frames must not be empty when enabled.
/// </summary>
[System.Serializable]
public class SEQUENCE
{
    /// <summary>
    /// 是否帧动画
    /// </summary>
    public bool useFrameSequentialAni;
    /// <summary>
    /// fps
    /// </summary>
    public int fps = 10;
    /// <summary>
    /// 图集
    /// </summary>
    public Texture[] frames;
}
