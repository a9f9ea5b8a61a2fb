/// <summary>
/// Protocol-level enums: handler results, connection phase, camp masks, battle camps, cooldown
/// slots and times, object state bits and attribute indices. PRTCL_HRET and PRTCL_STATE sit outside
/// the GNET namespace. Some masks share bits across meanings, so what a value means depends on the
/// enum it is read as.
/// </summary>
public enum PRTCL_HRET
{
    PRTCL_HRET_IGNORE = 0,
    PRTCL_HRET_DONE = 1,
    /// <summary>
    /// Implicitly 2, the count of the results before it.
    /// </summary>
    PRTCL_HRET_NUM
}
/// <summary>
/// Internal by default, with 0 as the state before login.
/// </summary>
enum PRTCL_STATE
{
    PRTCL_STATE_NONE = 0,
    PRTCL_STATE_LOGIN = 1,
    PRTCL_STATE_GAME = 2
}
namespace GNET
{
    /// <summary>
    /// Bit values without [Flags]. CAMP_PLAYER (1), CAMP_MONSTER (16) and CAMP_NPC (32) equal
    /// CAMP_BATTLE_INST_1, _5 and _6, so a mask test alone cannot tell them apart.
    /// </summary>
    enum CAMP
    {
        CAMP_PLAYER = 1,		
        CAMP_MONSTER = 1 << 4,
        CAMP_NPC = 1 << 5,

        CAMP_BATTLE_INST_1 = 1 << 0,
        CAMP_BATTLE_INST_2 = 1 << 1,
        CAMP_BATTLE_INST_3 = 1 << 2,
        CAMP_BATTLE_INST_4 = 1 << 3,
        CAMP_BATTLE_INST_5 = 1 << 4,	
        CAMP_BATTLE_INST_6 = 1 << 5,		
        CAMP_BATTLE_INST_7 = 1 << 6,		
        CAMP_BATTLE_INST_8 = 1 << 7,
        
        CAMP_BATTLE_INST_FRIEND_1 = 1 << 8,	
        CAMP_BATTLE_INST_FRIEND_2 = 1 << 9,	
        CAMP_BATTLE_INST_FRIEND_3 = 1 << 10,
        CAMP_BATTLE_INST_FRIEND_4 = 1 << 11,
        CAMP_BATTLE_INST_FRIEND_5 = 1 << 12,	
        CAMP_BATTLE_INST_FRIEND_6 = 1 << 13,	
        CAMP_BATTLE_INST_FRIEND_7 = 1 << 14,
        CAMP_BATTLE_INST_FRIEND_8 = 1 << 15,
        
        /// <summary>
        /// Bits 0 to 15 together give 0xFFFF, which is 65535.
        /// </summary>
        CAMP_BATTLE_INST_ALL = CAMP_BATTLE_INST_1 | CAMP_BATTLE_INST_2 | CAMP_BATTLE_INST_3 | CAMP_BATTLE_INST_4 | CAMP_BATTLE_INST_5 | CAMP_BATTLE_INST_6 | CAMP_BATTLE_INST_7 | CAMP_BATTLE_INST_8
            | CAMP_BATTLE_INST_FRIEND_1 | CAMP_BATTLE_INST_FRIEND_2 | CAMP_BATTLE_INST_FRIEND_3 | CAMP_BATTLE_INST_FRIEND_4 | CAMP_BATTLE_INST_FRIEND_5 | CAMP_BATTLE_INST_FRIEND_6 | CAMP_BATTLE_INST_FRIEND_7 | CAMP_BATTLE_INST_FRIEND_8
    } 
    
    /// <summary>
    /// NONE is 0 and BATTLE_CAMP_MAX is 5, one past the last camp.
    /// </summary>
    public enum BATTLE_CAMP
    {
        BATTLE_CAMP_NONE,
        BATTLE_CAMP_1,
        BATTLE_CAMP_2,
         BATTLE_CAMP_3,
        BATTLE_CAMP_4,
        BATTLE_CAMP_MAX
    }
    
    /// <summary>
    /// Slot indices run 0–9 implicitly, potions take 50–53, and then come fixed starts: skills at
    /// 1024 and skill groups at 24576 (24 × 1024).
    /// </summary>
    public enum COOL_DOWN
    {
        COOLDOWN_INDEX_ARRANGE_PACKAGE = 0,
        COOLDOWN_INDEX_TRANSMIT,				
        COOLDOWN_INDEX_SET_FORCE_ATTACK,		
        COOLDOWN_INDEX_ADD_EMAIL,				
        COOLDOWN_INDEX_ARRANGE_STORE_PACKAGE,	
        COOLDOWN_INDEX_TRANSMIT_CUR_MAP,		
        COOLDOWN_INDEX_PROCESS_MAIL,			
        COOLDOWN_INDEX_PROCESS_AUCT,
        COOLDOWN_INDEX_PROCESS_FUNC,
        COOLDOWN_INDEX_WORLD_CHAT,
        COOLDOWN_INDEX_POTION_START = 50,		
        COOLDOWN_INDEX_POTION_MAX = 53,		
        COOLDOWN_INDEX_SWITCH_EQUIP_SHOW_HIDE_START = 70,
        COOLDOWN_MAX = 80,					
        COOLDOWN_INDEX_SKILL_START = 1024,		
        COOLDOWN_INDEX_SKILL_GROUP_START = 24576	
    }
    
    /// <summary>
    /// These are durations, not indices. Each value is set explicitly, and the declaration order
    /// does not follow COOL_DOWN.
    /// </summary>
    public enum COOL_TIME
    {
        COOLDOWN_TIME_ARRANGE_PACKAGE =    60000,			
        COOLDOWN_TIME_TRANSMIT =       1000,				
        COOLDOWN_TIME_SET_FORCE_ATTACK =   300000,		
        COOLDOWN_TIME_SWITCH_EQUIP_SHOW_HIDE = 4000,
        COOLDOWN_TIME_ADD_EMAIL =          5000,				
        COOLDOWN_TIME_ARRANGE_STORE_PACKAGE = 60000,	
    }
    
    /// <summary>
    /// Single-bit ulong flags, all within the low 32 bits. Bits 17–19, 26 and 27 have no member,
    /// and the NPC bits use 28–31.
    /// </summary>
    public enum AO_STATE : ulong
    {
         AO_STATE_DEATH        = 0x00000001UL,	
         AO_STATE_GFX          = 0x00000002UL,	
         AO_STATE_IN_TEAM      = 0x00000004UL,	
         AO_STATE_TEAM_LEADER  = 0x00000008UL,	
         AO_STATE_IN_GROUP     = 0x00000010UL,	
         AO_STATE_GROUP_LEADER = 0x00000020UL,	
         AO_STATE_COUNTRY_DUTY = 0x00000040UL,	
         AO_STATE_SPOUSE       = 0x00000080UL,	
         AO_STATE_INVADER      = 0x00000100UL,	
         AO_STATE_GUILD        = 0x00000200UL,	
         AO_STATE_MOUNT        = 0x00000400UL,
         AO_STATE_TRANSFORM    = 0x00000800UL,
         AO_STATE_FLY          = 0x00001000UL,
         AO_STATE_FIGHT        = 0x00002000UL,	
         AO_STATE_CAPTURE      = 0x00004000UL,	
         AO_STATE_GOD_LEVEL_WEAPON     = 0x00008000UL,
         AO_STATE_PROTECT_TIME        = 0x00010000UL,
         AO_STATE_PK_PROTECT   = 0x00100000UL,
         AO_STATE_CRUISE       = 0x00200000UL,
         AO_STATE_FORBID_BE_CHOSEN       = 0x00400000UL,
         AO_STATE_SNEAK                   = 0x00800000UL,
         AO_STATE_TITLE         = 0x01000000UL,
         AO_STATE_ENTRUST       = 0x02000000UL,
         AO_STATE_NPC_INITIATIVE = 0x10000000UL,
			AO_STATE_NPC_CORPSE_REMAIN  = 0x20000000UL,
			AO_STATE_NPC_DUMMY_PLAYER	= 0x40000000UL,	
			AO_STATE_NPC_OWNER_NPC = 0x80000000UL,
    }

    /// <summary>
    /// Implicit indices 0–21: PROP_ATTACK1–6 take 4–9, PROP_DEFENCE1–6 take 10–15, and
    /// CRIT_DAMAGE_RATE is 21.
    /// </summary>
    public enum ATTR
    {
        MAX_HP_LOW,
        MAX_HP_HIGH,	
        ATTACK,			
        DEFENCE,		
        PROP_ATTACK1,
        PROP_ATTACK2,	 
        PROP_ATTACK3,		
        PROP_ATTACK4,
        PROP_ATTACK5,		
        PROP_ATTACK6,	
        PROP_DEFENCE1,
        PROP_DEFENCE2,
        PROP_DEFENCE3,
        PROP_DEFENCE4,	
        PROP_DEFENCE5,
        PROP_DEFENCE6,	
        SPEED,			
        HIT_LEV,		
        DODGE_LEV,		
        CRIT_LEV,		
        ANTI_CRIT_LEV,	
        CRIT_DAMAGE_RATE,
    }
}
