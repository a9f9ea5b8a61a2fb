/*
 * Declares enumerations for inventory kinds, equipment slots, item categories, game and item
 * states, instance types, languages, pickup qualities and character skin parts. ITEM_STATE holds
 * single bits, and INSTANCE_TYPE groups its members into hand-numbered spans.
 */
namespace EvteVex
{
	public enum IVTR_TYPE
	{
		UNKNOWN = -1,
		PACK = 0,
		EQUIPPACK = 1,
		STORE = 2,
	}

	public enum EQUIP
	{
		EQUIP_WEAPON				= 0,
		EQUIP_HEAD					= 1,
		EQUIP_BODY					= 2,
		EQUIP_SHOULDER				= 3,
		EQUIP_WRIST					= 4,
		EQUIP_WAIST					= 5,
		EQUIP_LEG					= 6,
		EQUIP_FOOT					= 7,
		EQUIP_NECK					= 8,
		EQUIP_FINGER				= 9,
		EQUIP_FASHION1				= 10,
		EQUIP_FASHION2				= 11,
		EQUIP_WING					= 12,
		EQUIP_MEDAL					= 13,
		EQUIP_BRAND					= 14,
		/// <summary>
		/// Equals the slot count: fifteen slots numbered 0 to 14.
		/// </summary>
		EQUIP_NUM					= 15,
	}

	public enum ICID : int 
	{
		/// <summary>
		/// ITEM sits apart at -100; the categories run from 1 to 15 and ICID_NUM is 16, one past
		/// the largest, with 0 unassigned.
		/// </summary>
		ITEM		= -100,
		EQUIP		= 1,
		GEM			= 2,
		GUILD_CALL	= 3,
		EXP			= 4,
		COMMON		= 5,
		GOD_GIFT	= 6,
		GIFTPACK	= 7,
		FLOWER		= 8,	
		MOUNT_EXP	= 9,
		SKILLBOOK	= 10,
		POTION		= 11,
		TASK		= 12,
		TITLE		= 13,
		COMMON_MOUNT_TRAIN = 14,
		SCROLL		= 15,
		ICID_NUM	= 16,
	}

	public enum EQUIP_SHOW
	{
		EQUIP_SHOW_WEAPON			= 0,
		EQUIP_SHOW_CLOTH			= 1,
		EQUIP_SHOW_CLOAK			= 2,
		EQUIP_SHOW_NUM				= 3,
	}

	public enum GAME_STATE
	{
		NONE = 0,
  		LOGIN,
		LOADIN,
		LOADOUT,
		INGAME,
	}

	public enum ITEM_STATE : int
	{
		/// <summary>
		/// Each member is its own bit, so states combine with |: BOUND | ITEM_OP_TYPE_NO_SELL is 5.
		/// The enum has no Flags attribute, so such a combined value prints as a number.
		/// </summary>
		BOUND				= 1 << 0,
		BOUNDAFTEREQUIP		= 1 << 1,
		ITEM_OP_TYPE_NO_SELL= 1 << 2,
	}

	public enum INSTANCE_TYPE : int
    {
		NOT_INSTANCE = -1,
		INSTANCE_TYPE_PVE_SINGLE = 0,
		INSTANCE_TYPE_PVE_SINGLE_WITH_OWNER_TEAM = 1,
		/// <summary>
		/// From here values are implicit again, running from 2 up to INSTANCE_TYPE_EXP = 17.
		/// </summary>
		INSTANCE_TYPE_PVE_TEAM,
		INSTANCE_TYPE_PVE_SINGLE_ARENA,
		INSTANCE_TYPE_PVE_GUILD,
		INSTANCE_TYPE_PVE_GUILD_AUCTION,
		INSTANCE_TYPE_PVE_CRUISE,
	    INSTANCE_TYPE_PVE_JUDGE_SINGLE,
	    INSTANCE_TYPE_PVE_JUDGE_TEAM,
		INSTANCE_TYPE_PVE_NEWBIE,
		INSTANCE_TYPE_PVE_GROUP,
		INSTANCE_TYPE_PVE_GOLDMINE,
		INSTANCE_TYPE_GEM,
		INSTANCE_TYPE_GUILD_YANHUI,
		INSTANCE_TYPE_MAIN_STORY_INST,
        INSTANCE_TYPE_MAIN_COUNTRYWAR_INST,
        INSTANCE_TYPE_GOLD,
		INSTANCE_TYPE_EXP,

		/// <summary>
		/// The span markers share values with real members: BEGIN equals BATH at 20, and END equals
		/// PVP_BEGIN and PVP_SINGLE at 30. A test 20 &lt;= v &lt; 30 therefore takes in BATH, MAZE,
		/// TREASURE and FORTRESSES and leaves PVP_SINGLE out.
		/// </summary>
		INSTANCE_TYPE_PVE_FOR_ALL_BEGIN = 20,
		INSTANCE_TYPE_PVE_FOR_ALL_BATH = 20,
		INSTANCE_TYPE_PVE_FOR_ALL_MAZE = 21,
		INSTANCE_TYPE_PVE_FOR_ALL_TREASURE = 22,
		INSTANCE_TYPE_PVE_FORTRESSES = 24,
		INSTANCE_TYPE_PVE_FOR_ALL_END = 30,

		INSTANCE_TYPE_PVP_BEGIN = 30,
		INSTANCE_TYPE_PVP_SINGLE = 30,
		INSTANCE_TYPE_PVP_TEAM = 31,
		INSTANCE_TYPE_PVP_CAMP = 32,
		INSTANCE_TYPE_PVP_GUILD_DOMAIN = 33,
		INSTANCE_TYPE_PVP_GUILD_KING_DOMAIN = 34,
		INSTANCE_TYPE_PVP_REDCASTLE = 35,
		INSTANCE_TYPE_STRONGPOINT_SMALL = 38,
		INSTANCE_TYPE_STRONGPOINT_STARCITY = 39,
    }

    public enum FB_COUNTRYWARMONSTERTYPE
    {
        TYPE_NULL = 0,
        TYPE_PLAYERA = 1,
        TYPE_PLAYERD = 2,
        TYPE_MONSTER = 3,
    }

	public enum ATT_STATUS
	{
		NONE = 0,
		WORKING,
		FINISHED,
	}

	public enum ELanguageVersion : uint
	{
		None = 0,
		CH	= 1,
		TW	= 2,
		EN	= 3,
		TH	= 4,
		VN	= 5,
		TR  = 6,
		RU  = 7,
		ID  = 8,
		JP  = 9,
		KR  = 10,
		DE  = 11,
	}

	public enum AUTOPICKUP_QUIALITY
	{
		AUTOPICKUP_QUIALITY_WHITE 	= 0,
		AUTOPICKUP_QUIALITY_GREEN 	= 1,
		AUTOPICKUP_QUIALITY_BLUE 	= 2,
		AUTOPICKUP_QUIALITY_PURPLE 	= 3,
		AUTOPICKUP_QUIALITY_NUM,
	}

	public enum CHARACTER_SKIN
	{
		NONE = -1,
		BODY = 0,
		CLOAK,
		NUM
	}
}
