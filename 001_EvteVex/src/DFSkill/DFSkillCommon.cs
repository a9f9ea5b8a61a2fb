/*
 * Declares the enums for skills: time type, bits that forbid use, skill type and subtype, target
 * shape, movement and hotkey slot. Several give NONE the value -1, so a zero value is a real
 * member rather than an unset one.
 */
namespace DFSkill
{
    public  enum SKILL_TIME_TYPE
    {
        NONE = -1,
        SKILL_TIME_TYPE_FINITE = 0,
        SKILL_TIME_TYPE_INSTANT = 1,
    }
    
    /// <summary>
    /// Each value is a single bit and values are meant to be combined, but the type has no [Flags]
    /// attribute, so a combined value of 3 prints as the number.
    /// </summary>
    public    enum SKILL_FORBIT_USABLE
    {
        FORBID_STATE_USABLE_NO_SKILL = 1<<0, 
        FORBID_STATE_USABLE_NO_ACTION = 1<<1, 
        
    }
    
    /// <summary>
    /// Stored as sbyte, with NONE at -1 and 0 as SKILL_TYPE_NORMAL_ATTACK, so a default-initialized
    /// field reads as a normal attack.
    /// </summary>
    public enum SKILL_TYPE : sbyte
    {
        NONE = -1,
        SKILL_TYPE_NORMAL_ATTACK = 0,
        SKILL_TYPE_ACTIVE = 1,
        SKILL_TYPE_PASSIVE = 2,
        SKILL_TYPE_TRIGGER = 3,
        SKILL_TYPE_RUNE = 4,
        
    }
    
    public enum SKILL_SUBTYPE:sbyte
    {
        NONE = 0,
        SKILL_SUBTYPE_ATTACK = 1,
        SKILL_SUBTYPE_BLESS = 2,
    }
    
    /// <summary>
    /// Three bands are marked by BEGIN/END pairs: 0–29, 30–59 and 60–89. Each BEGIN shares its
    /// value with the previous band's END, and TARGET_TYPE_TARGET is also 0, so ToString on such a
    /// value may return either name.
    /// </summary>
    public enum SKILL_TARGET_TYPE : sbyte
    {
        NONE = -1, 
        TARGET_TYPE_MUST_TARGET_BEGIN = 0, 
        TARGET_TYPE_TARGET = 0, 
        TARGET_TYPE_TARGET_CIRCLE = 1, 
        TARGET_TYPE_TARGET_POS_CIRCLE = 2, 
        TARGET_TYPE_TARGET_SECTOR = 3, 
        TARGET_TYPE_TARGET_POS_SECTOR = 4, 
        TARGET_TYPE_TARGET_RECT = 5, 
        TARGET_TYPE_TARGET_POS_RECT = 6, 
        TARGET_TYPE_TARGET_MULTI = 7, 
        TARGET_TYPE_TARGET_FOR_BULLET = 8, 
        TARGET_TYPE_TARGET_MULTI_FOR_BULLET = 9, 
        TARGET_TYPE_MUST_TARGET_END = 30, 
        TARGET_TYPE_NO_TARGET_BEGIN = 30, 
        TARGET_TYPE_SELF = 31, 
        TARGET_TYPE_SELF_CIRCLE = 32, 
        TARGET_TYPE_SELF_SECTOR = 33, 
        TARGET_TYPE_SELF_RECT = 34, 
        TARGET_TYPE_SELF_CIRCLE_FOR_BULLET = 35,
        TARGET_TYPE_SELF_SECTOR_FOR_BULLET = 36,
        TARGET_TYPE_SELF_RECT_FOR_BULLET = 37,
        TARGET_TYPE_NO_TARGET_END = 60, 
        TARGET_TYPE_HOPE_TARGET_BEGIN = 60,
        TARGET_TYPE_HOPE_TARGET_SECTOR = 61,
        TARGET_TYPE_HOPE_TARGET_POS_SECTOR = 62,
        TARGET_TYPE_HOPE_TARGET_RECT = 63,
        TARGET_TYPE_HOPE_TARGET_POS_RECT = 64,
        TARGET_TYPE_HOPE_TARGET_SELF_CIRCLE_OR_TARGET_CIRCLE = 65,
        TARGET_TYPE_HOPE_TARGET_SELF_CIRCLE_OR_SELF_CIRCLE = 66,
        TARGET_TYPE_HOPE_TARGET_END = 90 
    }
    
    /// <summary>
    /// Members without values count up from NONE = 0 to PRE_JUMP = 7. Each later name is an alias
    /// of one of those values.
    /// </summary>
    public   enum SKILL_MOVE_TYPE
  {
      NONE,
      ASSAULT_TO_TARGET, // 冲刺
      FLY_TO_TARGET, // 击飞
      FOLLOW_TARGET, // 跟随
      JUMP, // 跳跃
      PRE_ASSAULT_TO_TARGET, // 前摇-冲刺
      PRE_FOLLOW_TARGET, // 前摇-跟随
      PRE_JUMP, // 前摇-跳跃
      // The same moves under the names the players and NPCs use: 1 a dash along a path, 2 a
      // teleport, 3 a leap (snap and lock), 4 a scroll ahead.
      MOVETYPE_NULL = NONE, MOVETYPE_POS = ASSAULT_TO_TARGET, MOVETYPE_FLASH = ASSAULT_TO_TARGET, SKILL_MOVE_FIX_DIST = ASSAULT_TO_TARGET,
      MOVETYPE_TELEPORT = FLY_TO_TARGET, MOVETYPE_BLINK = FLY_TO_TARGET, SKILL_MOVE_TELEPORT = FLY_TO_TARGET,
      MOVETYPE_SIMPLE_FLY = FOLLOW_TARGET, MOVETYPE_BLINK_KEEPTM = FOLLOW_TARGET, SKILL_MOVE_LEAP_RUN = FOLLOW_TARGET,
      MOVETYPE_FLASH_AHEAD = JUMP, MOVETYPE_FRONTWALK = JUMP, SKILL_MOVE_SCROLL_AHEAD = JUMP,
      /// <summary>
      /// These two continue right after PRE_JUMP = 7, so they do not collide with any alias.
      /// </summary>
      MOVETYPE_FLASH_COMSUME_BUFF = 8, MOVETYPE_FLASH_AHEAD_COMSUME_BUFF = 9,
  }
    /// <summary>
    /// NONE is 0, so the four hotkey slots run from 1 to 4.
    /// </summary>
    public enum SKILL_LOCATION
    {
        NONE = 0,
        SKILL_LOCATION_ASSIST0, // 快捷技能1
        SKILL_LOCATION_ASSIST1, // 快捷技能2
        SKILL_LOCATION_ASSIST2, // 快捷技能3
        SKILL_LOCATION_ASSIST3, // 快捷技能4
    }
}
