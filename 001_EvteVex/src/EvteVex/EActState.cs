namespace EvteVex
{
    /// <summary>
    /// An actor's act state shown on its head panel; the states from ESTATE_NEUTRAL to
    /// ESTATE_SURVIVE each have an icon.
    /// </summary>
    public enum EActState
    {
        ESTATE_NONE = 0,
        ESTATE_NEUTRAL = 1,
        ESTATE_SURVIVE = 6,
    }
}
