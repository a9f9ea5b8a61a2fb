namespace GardaTra
{
    /// <summary>
    /// Graphics quality chosen from the device level.
    /// </summary>
    public enum QUALITY_LEVEL
    {
        LOW,
        MIDDLE,
        HIGH,
    }
}
