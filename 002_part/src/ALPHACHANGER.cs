/// <summary>
/// Values are entered on a 0 to 255 scale and divided by 255 in Start, so Start must run only once.
/// </summary>
[System.Serializable]
public class ALPHACHANGER
{
    /// <summary>
    /// use alpha changer
    /// </summary>
    public bool useAlphaChanger;
    /// <summary>
    /// min alpha
    /// </summary>
    public float alphaMin;
    /// <summary>
    /// max alpha
    /// </summary>
    public float alphaMax = 255f;
    /// <summary>
    /// alpha changer speed
    /// </summary>
    public float alphaSpeed = 1f;
}
