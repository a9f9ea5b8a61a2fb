namespace EvteVex
{
    /// <summary>
    /// What is put behind a created UI object. None: nothing.
    /// </summary>
    public enum BackgroundType
    {
        None,
    }
}
