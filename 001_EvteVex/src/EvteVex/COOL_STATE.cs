namespace EvteVex
{
    /// <summary>The state of a skill cool-down slot of the host player.</summary>
    public enum COOL_STATE
    {
        COOL_STATE_NO,
        COOL_STATE_START,
        COOL_STATE_END,
    }
}
