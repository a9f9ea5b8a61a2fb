/*
 * Skill phase bits, shortcut slot indexes and one hit record per target.
 */
namespace EvteVex
{
    public enum PHASE
    {
        NORMAL = 1,
        READY = 2,
        COOLDOWN = 4,
        GFX = 8,
        WAITNEXTSECTION = 16,
        /// <summary>
        /// The other phases are single bits 1 to 16, and ALL sets the low eight bits, so it covers
        /// every phase.
        /// </summary>
        ALL = 255,
    };

    public enum SHORT_CUT_TYPE
    {
        SKILL_NORMAL_ATTACK = 0,
        SKILL1 = 1,
        SKILL2 = 2,
        SKILL3 = 3,
        SKILL4 = 4,
        SKILL_POTION = 5,
        SKILL_CARD = 6,
        ROLL = 7,
        SKILL_TEMP = 8,
        TAB = 9,
        HELPER = 10,
        /// <summary>
        /// COUNT is 11, the number of slots before it.
        /// </summary>
        COUNT = 11,
    };

    public struct TARGET_DATA
    {
        public ulong idTarget;
        public int damage;
        public int reboundDamage;
        public int absorbDamage;
        public uint modifier;
    }
}
