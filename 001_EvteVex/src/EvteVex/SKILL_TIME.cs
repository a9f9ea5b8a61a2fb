namespace EvteVex
{
    /// <summary>The time type of a skill section; an instant section does not stop the caster's move.</summary>
    public enum SKILL_TIME
    {
        TIME_INSTANT = 1,
    }
}
