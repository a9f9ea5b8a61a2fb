namespace EvteVex
{
    /// <summary>Bits of a hit's modifier word that the effects read.</summary>
    [System.Flags]
    public enum CombatDamageModifier : uint
    {
        CDM_BIT_MISSED = 1,
    }
}
