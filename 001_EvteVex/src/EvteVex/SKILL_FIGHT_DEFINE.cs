namespace EvteVex
{
    /// <summary>A skill template's fight type (skillFightType): 0 is a plain skill, FLY_BE_USED one that may be cast in flight.</summary>
    public enum SKILL_FIGHT_DEFINE
    {
        FLY_BE_USED = 1,
    }
}
