/*
 * Scene kinds, reasons for tracing toward a target, and touch or mouse input states, each with
 * explicit values so they can be matched against stored numbers.
 */
namespace EvteVex
{
    public enum SCENE_TYPE
    {
        BIG_WORLD = 1,
        PVE_INSTANCE = 2,
        PVP_INSTANCE = 3,
        CAMP_PVP = 4,
        GUILD_PVP = 5,
        PK_3V3 = 6,
        THREE_STAR = 7,
        PK_SAME_CAMP_PVE = 8,
        EXP_INSTANCE = 9,
        BOSS_FAMILY = 10,
        RED_CASTLE = 11,
        GOLD_MINE = 13,
    };

    public enum TRACE_REASON
    {
        /// <summary>
        /// NONE is -1, so a default-initialized value is ATTACK rather than no reason.
        /// </summary>
        NONE = -1,
        ATTACK = 0,
        PICKUP = 1,
        TALK = 2,
        SPELL = 3,
        GATHER = 4,
        TREASURE_HUNT = 5,
    };

    public enum TouchStatus
    {
        none = 0,
        TouchNarrow = 1,
        TouchAmplification = 2,
        TouchRotating = 3,
        TouchonClick = 4,
        onMouseUp = 5,
        onMouse = 6,
        onMouseDown = 7,
        onWheel = 8,
        M_onMouseUp = 9,
        M_onMouse = 10,
        M_onMouseDown = 11,
    };
}
