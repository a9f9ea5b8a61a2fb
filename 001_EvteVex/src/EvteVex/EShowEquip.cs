namespace EvteVex
{
    /// <summary>The shown equipment slots; Player keeps ESE_COUNT of them (mShowEquips).</summary>
    public enum EShowEquip
    {
        ESE_COUNT = 3,
    }
}
