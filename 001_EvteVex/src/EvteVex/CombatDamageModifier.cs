namespace EvteVex
{
    /// <summary>Bits of a hit's modifier word that the effects read: the same bits as DAMAGE_TYPE.</summary>
    [System.Flags]
    public enum CombatDamageModifier : uint
    {
        CDM_BIT_MISSED = DAMAGE_TYPE.DAMAGE_TYPE_MISS,
    }
}
