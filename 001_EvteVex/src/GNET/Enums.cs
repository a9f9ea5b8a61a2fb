/*
 * Declares the network layer's callback delegates and the enumerations shared by session handling,
 * error and skill results, item and matter kinds, and movement. Some enums are sequential codes
 * whose numbers come from their position, so inserting a member in the middle renumbers every
 * later one. Others are bit masks built mostly from single-bit values that combine with |.
 */
namespace GNET
{
	/// <summary>
	/// Receives the session, an event code, the idMsg, idGS and idRpc numbers, a message object and
	/// the raw bytes, and returns an int.
	/// </summary>
	public delegate int callback_t (GNET.IO.Session session, int iEvent, int idMsg, int idGS, int idRpc, object msgObj, byte[] data);
	public enum SESSION_EVENT
	{
		EVENT_NEWMSG,
		EVENT_ADDSESSION,
		EVENT_DELSESSION,
		EVENT_ABORTSESSION,
		EVENT_PINGRETURN,
		EVENT_DISCONNECT
	}
	public delegate int PrtHandle(object msg);
	public delegate int PtrRpcHandle(object rpcMsg, int rpcId);
	public delegate int GSCmdHandle(object gsMsg);
	public delegate int GSCmdHandleFromLua(GNET.BaseGNetData data);
	public enum SKILL_DAMAGE_TYPE
	{
		/// <summary>
		/// Single-bit values that can be combined, so CRIT | ATTACK gives 6. SKILL_DEAD sits at
		/// 0x8000, which leaves the bits 0x20 to 0x4000 unused.
		/// </summary>
		SKILL_DAMAGE_DODGE = 1,
		SKILL_DAMAGE_CRIT = 2,
		SKILL_DAMAGE_ATTACK = 4,
		SKILL_DAMAGE_BLESS = 8,
		SKILL_DAMAGE_IMMUNE = 0x10,
		SKILL_DEAD = 0x8000
	}
	public enum ERROR_TYPE
	{
		/// <summary>
		/// Every value is implicit, from ERR_SUCCESS = 0 up to ERR_SKILL_COOLDOWN = 51. Adding a
		/// member anywhere but the end changes each later number; ERR_MINE_CAMP, for example, is
		/// 46.
		/// </summary>
		ERR_SUCCESS,
		ERR_FATAL,
		ERR_LOGOUT,
		ERR_DO_SKILL_FAILED,
		ERR_DO_ATTACK_FAILED,
		ERR_TARGET_DISTANCE,
		ERR_POSITION,
		ERR_ITEM_CANNOT_EQUIP,
		ERR_MSG_MMLOAD,
		ERR_SERV_CANNOT_USE,
		ERR_SERV_REQUEST,
		ERR_PACKAGE_FULL,
		ERR_SERV_BUY_FROM_SYS,
		ERR_ITEM_CANNOT_PICKUP,
		ERR_COOLDOWN,
		ERR_CANNOT_LEARN_SKILL,
		ERR_CANNOT_MAIL_OP,
		ERR_IN_OTHER_ACTION,
		ERR_NOT_ENOUGH_MONEY,
		ERR_PLAYER_LEVEL,
		ERR_CANNOT_AUCT_OP,
		ERR_INVALID_MALL_REQ,
		ERR_ITEM_CANNOT_USE,
		ERR_TASK_NOT_AVAILABLE,
		ERR_CANNOT_FUNC_OP,
		ERR_MINE_LOCKED,
		ERR_MINE_DISTANCE,
		ERR_MINE_FAILED,
		ERR_MONEY_FULL,
		ERR_LIPNMA_LEN_ERR,
		ERR_LIPNMA_BATCHID_NOEXIST,
		ERR_LIPNMA_INVALIDRANGE,
		ERR_LIPNMA_CHKING,
		ERR_LIPNMA_SAME_BATCHID,
		ERR_LIPNMA_SAME_CLASSID,
		ERR_LIPNMA_NOT_THE_TIME,
		ERR_LIPNMA_NOT_FOUND,
		ERR_LIPNMA_ALREADY_USED,
		ERR_LIPNMA_TRY_AGAIN,
		ERR_SKILL_BE_REPELED,
		ERR_CENTER_FUNC_FORBID,
		ERR_CRUISE_SPOUSE_NOT_NEAR,
		ERR_NOT_MARRIED,
		ERR_CRUISE_NOW,
		CANNOT_EQUIP_ITEM_IN_FIGHT,
		ERR_EXP_INST_GLOBAL,
        ERR_MINE_CAMP,
		ERR_CAPTURE_NPC_LOCKED,
		ERR_CAPTURE_NPC_DISTANCE,
		ERR_CAPTURE_NPC_FAILED,
		ERR_CAPTURE_NPC_DEATH,
		/// <summary>
		/// Same name as SKILL_ERROR_TYPE.ERR_SKILL_COOLDOWN but a different number, 51 against 2.
		/// </summary>
		ERR_SKILL_COOLDOWN,
	}
	internal enum PLAYER_OP_RESULT
	{
		PLAYER_OP_RESULT_MONEYTREE_SUCC,
		PLAYER_OP_RESULT_WIPE_OUT_TRANS_INST_SUCC,
		PLAYER_OP_RESULT_LUCKY_WHEEL_SUCC,
		PLAYER_OP_RESULT_DECOMPOSE_SUCC
	}
	public enum PLAYER_LOGOUT_TYPE
	{
		PLAYER_LOGOUT_FULL,
		PLAYER_LOGOUT_PART,
		PLAYER_LOGOUT_DROP,
		PLAYER_LOGOUT_KICKOUT,
		PLAYER_LOGOUT_KICKOUT_FORLOGIN,
		PLAYER_LOGOUT_DISCONN
	}
	public enum PROP_ATKDEF : int
	{
		PROP_ATKDEF_GOLD		= 0,
		PROP_ATKDEF_WIND		= 1,
		PROP_ATKDEF_ICE			= 2,
		PROP_ATKDEF_FIRE		= 3,
		PROP_ATKDEF_POISON		= 4,
		PROP_ATKDEF_ELECTRIC	= 5,
		PROP_ATKDEF_COUNT		= 6,
	}
	public enum SKILL_ERROR_TYPE
	{
		/// <summary>
		/// Values are written out from 0 to 21, so each stays fixed if members are reordered.
		/// </summary>
		ERR_SKILL_SUCCESS = 0,
		ERR_SKILL_DISTANCE = 1,
		ERR_SKILL_COOLDOWN = 2,
		ERR_SKILL_INTERNAL = 3,
		ERR_SKILL_NOT_AVAILABLE = 4,
		ERR_SKILL_NOT_FOUND = 5,
		ERR_SKILL_TARGET_SELF = 6,
		ERR_SKILL_TARGET_NOT_ACTIVE = 7,
		ERR_SKILL_INDEX = 8,
		ERR_SKILL_SEQUENCE_CHANGED = 9,
		ERR_SKILL_LEARN = 10,
		ERR_SKILL_MAX_LEVEL = 11,
		ERR_SKILL_OCCU = 12,
		ERR_SKILL_TYPE = 13,
		ERR_SKILL_TRIGGER_RATIO = 14,
		ERR_SKILL_CANCEL = 15,
		ERR_SKILL_SCENE = 16,
		ERR_SKILL_MOVE_POS = 17,
		ERR_SKILL_TEMP = 18,
		ERR_SKILL_FIGHT_TYPE = 19,
		ERR_SKILL_TARGET_LAND = 20,
		ERR_SKILL_NO_NEXT = 21,
	}
	public enum SUBOBJ_MOVE_MASK
	{
		WEAPON		= 0x1,
		CIRCLE		= 0x2,
		HITBACK		= 0x4,
		SPECSIZE	= 0x8
	}
	public enum FORBID_MASK
	{
		/// <summary>
		/// Each member is one bit, so restrictions stack: MOVE | SKILL is 5, and (mask &amp;
		/// ATTACK) != 0 tests for a single one.
		/// </summary>
		MOVE		= 0x1,
		ATTACK		= 0x2,
		SKILL		= 0x4,
		ANIM		= 0x8,
		ROOT		= 0x10,
		KNOCKDOWN	= 0x20,
		HITFLY		= 0x40
	}
	internal enum ITEM_OBTAIN_REASON
	{
		ITEM_OBTAIN_FROM_SHOP_BUY,
		ITEM_OBTAIN_FROM_PICKUP,
		ITEM_OBTAIN_FROM_PICKUP_AFTER_TRADE,
		ITEM_OBTAIN_FROM_TASK,
		ITEM_OBTAIN_FROM_EQUIP_UNEMBED,
		ITEM_OBTAIN_FROM_EQUIP_INHIRIT,
		ITEM_OBTAIN_FROM_ITEM_COMBINE,
		ITEM_OBTAIN_FROM_MALL,
		ITEM_OBTAIN_FROM_GIFTPACK,
		ITEM_OBTAIN_FROM_AWARD,
		ITEM_OBTAIN_FROM_CARD,
		ITEM_OBTAIN_FROM_TREASURE,
		ITEM_OBTAIN_FROM_MINE,
		ITEM_OBTAIN_FROM_GUILD_TURNTABLE,
		ITEM_OBTAIN_FROM_EMAIL,
		/// <summary>
		/// Values 0 to 14 are implicit up to ITEM_OBTAIN_FROM_EMAIL; from here they are set by hand
		/// starting at 16, so 15 names no reason.
		/// </summary>
		ITEM_OBTAIN_FROM_LUCKY_WHEEL=16,
		ITEM_OBTAIN_FROM_EXCHANGE_LUCKY_ITEM = 17,
		ITEM_OBTAIN_FROM_OP_ACT=18,
		ITEM_OBTAIN_FROM_DEBUG = 19,
		ITEM_OBTAIN_FROM_DECOMPOSE = 20,
		ITEM_OBTAIN_FROM_BRAND_EVOLVE=21,
	}

	internal enum MATTER_TYPE
	{
		/// <summary>
		/// Covers the same kinds as DYOBJ_TYPE under different numbers and order: MINE is 3 here
		/// and 4 there, and the god weapon is 6 here and 9 there. Converting between the two
		/// therefore needs a mapping rather than a cast.
		/// </summary>
		MATTER_TYPE_NORMAL,
		MATTER_TYPE_TRANSMIT,
		MATTER_TYPE_DYN_OBJECT,
		MATTER_TYPE_MINE,
		MATTER_TYPE_BATTLE_MINE,
		MATTER_TYPE_BATTLE_FLAG,
		MATTER_TYPE_GOD_LEVEL_WEAPON,
		MATTER_TYPE_TREASURE_BOX,
		MATTER_TYPE_INST_GATE,
		MATTER_TYPE_GUIDE_MOVE,
		MATTER_TYPE_GUIDE_WALL,
		MATTER_TYPE_KING,
		MATTER_TYPE_STRONGPOINT_FLAG,
		MATTER_TYPE_STARCITY_OWNER,
	}

	internal enum LEARN_SKILL_TYPE
	{
		SELF_LEARN_SKILL_INIT,
		SELF_LEARN_SKILL_LEVELUP_SUCC,
		SELF_LEARN_SKILL_LEVELUP_FAILED,
	}

	internal enum TRANSFORM_OP_RESULT
	{
		TRANSFORM_OP_RESULT_INC_STAR_SUCC,
		TRANSFORM_OP_RESULT_INC_STAR_FAILED,
		TRANSFORM_OP_RESULT_INC_LEV_SUCC,
		TRANSFORM_OP_RESULT_INC_LEV_FAILED,
	}

	internal enum EQUIP_SHOW_HIDE
	{
		EQUIP_SHOW_HIDE_FASHION_MODE_INDEX = 0,
		EQUIP_SHOW_HIDE_SWING_INDEX,
		EQUIP_SHOW_HIDE_INDEX_COUNT,
    }

	public enum GP_MOVE_MODE : ushort
	{
		/// <summary>
		/// MOVE is 0, so it cannot be detected by masking; the other members are single bits that
		/// combine, so START | STOP is 0x30.
		/// </summary>
		MOVE       = 0x0,
		JUMP       = 0x1,
		START      = 0x10,
		STOP       = 0x20,
		PATH_MOVE  = 0x80
	}

	public enum MOVE_MODE
	{
		/// <summary>
		/// The modes 0 to 5 fit below 0x20, so they can share a value with the STOP, LOCKING_TARGET
		/// and SPECIAL_MOVE bits. RUN | LOCKING_TARGET is 0x41, and masking that with 0x1F gives
		/// back RUN.
		/// </summary>
		MOVE_MODE_NONE				= -1,
		MOVE_MODE_WALK				= 0,
		MOVE_MODE_RUN				= 1,
		MOVE_MODE_BEAT_BACK			= 2,
		MOVE_MODE_RETURN			= 3,
		MOVE_MODE_FLIGHT			= 4,
		MOVE_MODE_FALL				= 5,
		MOVE_MODE_STOP				= 0x20,
		MOVE_MODE_LOCKING_TARGET	= 0x40,
		MOVE_MODE_SPECIAL_MOVE      = 0x80,

		MOVE_MODE_OPTIMIZE_SWITCH	= 0x8000,		// optmize the class of GMoveMode's size
		MOVE_MODE_OPTIMIZE_FLAG		= 0x4000,
	}

	public enum ZEUS_SWITCH_TYPE
	{
		ZST_INVALID = -1,
		ZST_NORMAL_ZEUS_TO_CENTER_ZEUS = 0,
		ZST_CENTER_ZEUS_TO_NORMAL_ZEUS = 1,
	}

	public enum ZEUS_SWITCH_SUB_TYPE
	{
		ZSST_FULL = 0,
		ZSST_PART = 1,
	}

	internal enum REGION_STATUS : int
	{
		REGION_SECURITY_ENTER = 0,
		REGION_SECURITY_LEAVE,
		REGION_PK_NO_PENALTY_ENTER,
		REGION_PK_NO_PENALTY_LEAVE,
	};

	internal enum REGION_SECURITY : int
	{
		/// <summary>
		/// Its two members match the first two of REGION_STATUS by name and number.
		/// </summary>
		REGION_SECURITY_ENTER = 0,
		REGION_SECURITY_LEAVE,
	};

	public enum PLAYER_REVIVE_TYPE : int
	{
		PLAYER_REVIVE_TYPE_INVALID = 0,
		PLAYER_REVIVE_TYPE_NO_INPLACE = 1,
		PLAYER_REVIVE_TYPE_USE_COUNTER = 2,
		PLAYER_REVIVE_TYPE_USE_ITEM = 3,
		PLAYER_REVIVE_TYPE_USE_GOLD = 4,
    }

	public enum QUICK_MATCH_ERR : int
	{
		/// <summary>
		/// Counting starts at 78, so the five codes run from 78 to 82.
		/// </summary>
		ERR_QUICK_MATCH_NONE = 78,
		ERR_QUICK_MATCH_HAS_TEAM,
		ERR_QUICK_MATCH_NEED_LEADER,
		ERR_QUICK_MATCH_NO_CELL,
		ERR_QUICK_MATCH_NOT_READY,
	}

	public enum GAIN_ACTIVITY_AWARD : int
	{
		ERR_ACTIVITY_SUCCESS = 0,				// 0 领取成功
		ERR_ACTIVITY_TEMPL,						// 1 模板id不对
		ERR_ACTIVITY_NOT_FIND,					// 2 没找到可领取的数据
		ERR_ACTIVITY_AWARD_PACKAGE,				// 3 奖励包不存在
		ERR_ACTIVITY_AWARD_GAINED,				// 4 领过了
		ERR_ACTIVITY_LEVEL,						// 5 等级不合适
		ERR_ACTIVITY_CONTINUE_LOGIN_DAY_NOT_MATCH,// 6 连续签到的天数不对
		ERR_ACTIVITY_ONLINE_TIME_NOT_MATCH,		// 7 在线时间不对
		ERR_ACTIVITY_ONLINE_TIME_NOT_ENOUGH,	// 8 在线时间不够
	}

	public enum GET_AWARD	//领取什么类型奖励
	{
		GET_AWARD_PVP_ARENA	= 1,	// 竞技场
	}
}
