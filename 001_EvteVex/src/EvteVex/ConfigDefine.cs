/*
 * Declares shared enumerations for configuration kinds, NPC and dynamic object types, gather
 * states, settings, colours, patrol and walk options, and the work states and priorities of two
 * actor kinds. Most numbers are implicit, so inserting a member renumbers the ones after it.
 * Several enums end in a NUM member equal to their member count.
 */
namespace EvteVex
{
	public enum EHangReason
	{
		EHR_BATTLE = 0,
		EHR_GATHER,
	}

	public enum EPathType
	{
		EPT_SERVER = 0,
		EPT_CLIENT,
	}

	public enum CONFIG_TYPE
	{
		/// <summary>
		/// With NONE at -1, the real kinds run from PATH = 0 to EVENTCONTROLLER = 9, so NUM is 10.
		/// </summary>
		NONE = -1,
		PATH = 0,
		NPC_GEN,
		FIGHTING,
		DYOBJ,
		MINE,
		SCENE,
		TRANS_POINT,
		CONTROLLER,
		FLY,
		EVENTCONTROLLER,
		NUM,
	}

	public enum ENpcType
	{
		ENPCTYPE_NPC = 0,
		ENPCTYPE_MONSTER,
		ENPCTYPE_BOSS,
	}

	public enum DYOBJ_TYPE : int
	{
		UNKNOWN		= 0,
		DROP_ITEM	= 1,
		TRANS_PORT	= 2,
		SCENE_OBJ	= 3,
		MINE		= 4,
		BATTLE_MINE	= 5,
		BATTLE_FLAG	= 6,
		TREASURE_BOX= 7,
		INST_GATE	= 8,
		GOD_WEAPON	= 9,
		GUIDE_MOVE	= 10,
		GUIDE_WALL	= 11,
		KING		= 12,
		STRONGPOINT_FLAG	= 13,
		STRONGPOINT_STARCITY_OWNER = 14,
    }

	public enum DESC_TYPE
	{
		NORMAL = 0,
		NPC_BUY,
		NPC_SELL,
		BOOTHBUY,
		BOOTHSELL,
		EWARD,
		PRODUCE,
		REPAIR,
		TRADE,
		VIEW,
		SHOP,
	}

	// 采集物状态
	public enum DYOBJ_GATHERSTATE
	{
		GatherState_None = -1,
		GatherState_RoleLevel = 0,
		GatherState_CanCapture,
		GatherState_NotCamp,
		GatherState_NotHaveItem,
		GatherState_NotHaveTask,
		GatherState_NotMaxCount,
		GatherState_NotHaveTool,

		/// <summary>
		/// Set by hand to 6, which is also GatherState_NotHaveTool's value (RoleLevel 0 counts up
		/// to NotHaveTool 6), so the two names compare equal.
		/// </summary>
		GatherState_Count = 6,
	}

	public enum DEVICE_LEVEL : byte
	{
		/// <summary>
		/// Stored in a byte; from HIGH = 1 to LOW = 3 a larger number names a lower tier, and NONE
		/// is 0.
		/// </summary>
		NONE	= 0,
		HIGH	= 1,
		MIDDLE	= 2,
		LOW		= 3,
	}

    public enum GameSettingstate
    {
        /// <summary>
        /// Values repeat across groups: 1 is WIFI, InWar, Medium, onlyFriend, FriendDIY and
        /// Frequents at once, so a value alone does not say which setting it belongs to.
        /// </summary>
        GameSettingstate_Close = 0,
        GameSettingstate_WIFI = 1,
        GameSettingstate_ALL = 2,

        GameSettingstate_InWar = 1,
        GameSettingstate_Forver = 2,

        GameSettingstate_High = 0,
        GameSettingstate_Medium = 1,
        GameSettingstate_Low = 2,

        GameSettingstate_onlyFriend = 1,

        GameSettingstate_FriendDIY = 1,

        GameSettingstate_Frequents = 1,
    }

	public enum COLOR
	{
		PINK = 0,
		RED,
		WHITE,
		BLUE,
		DOMAIN_GREEN,
		DOMAIN_ORANGE,
		DOMAIN_PINK,
		DOMAIN_BLUE,

		NPC_BOSS,
		NPC_SERVER,
		NPC_MONSTER,

		NUM,
	}

	public enum EPatrolVelocity:uint
	{
		EPATROLV_SLOW = 0,
		EPATROLV_FAST,
	}
	public enum ENpcAttackMode:uint
	{
		EATTACK_NONE = 0,
		EATTACK_INITIATIVE,
		EATTACK_PASSIVE,
	}
	public enum EWalkMode:uint
	{
		EWM_WALK = 0,
		EWM_RUN,
	}
	public enum EPathMode:uint
	{
		EPM_SINGLE = 0,
		EPM_RECICLE,
		EPM_REPEAT,
	}
	public enum ERegionSafety:uint
	{
		ESAFETY_SAFE = 0,
		ESAFETY_UNSAFE,
	}

	public enum EPatrolMode:uint
	{
		EPATROLMODE_STOPEND = 0,		//按顺序巡逻但不往回走
		EPATROLMODE_GOBACK,				//按顺序巡逻但会往回走
		EPATROLMODE_LOOP,				//循环巡逻
	}

	public enum EApperanceChangeReason : uint
	{
		EACR_RIDE = 0,				// 骑乘
		EACR_TRANSFORM,				// 变身
		EACR_TRUSTEESHIP,			// 托管
		EACR_CLIENT,
	}

	public enum EAction : uint
	{
		EACTION_NONE	= 0,
		EACTION_ONE		= 1,
		EACTION_CLICK	= 2,
		EACTION_SLIDE	= 3,
		EACTION_ROTATE	= 4,
		EACTION_TWO		= 5,
		EACTION_ZOOM	= 6,
	}

	public enum CHANGESCENCEEFF
	{
		EFF_NONE = 0,
		EFF_WATERRIPPLE,
	}

	public enum EP_WORK
	{
		/// <summary>
		/// Same-named states carry different numbers than in HP_WORK (DEAD is 2 here and 3 there;
		/// NUM_WORK is 9 against 19), so a cast between the two enums changes the state.
		/// </summary>
		WORK_INVALID = -1,
		STAND,
		MOVETOPOS,
		DEAD,
		CASTSKILL,
		FLASHPATHMOVE,
		PARAD,
		HIT_EFFECT,
		SCROLLAHEAD,
		KNOCKDOWN,
		NUM_WORK,
	}

	public enum HP_WORK
	{
		WORK_INVALID = -1,
		STAND,
		MOVETOPOS,
		ATTACK,
		DEAD,
		REVIVE,
		TRACE,
		CASTSKILL,
		FLASHMOVE,
		FLASHPATHMOVE,
		MOVESEEK,
		MOVEMAP,
		TALKING,
		HUNT_TREASURE,
		ATTACKSEEK,
		PARAD,
		HIT_EFFECT,
		IMMOBILIZE,
		TRUSTEESHIP,
		LOCK_TIME,
		NUM_WORK,
	}

	public enum EP_WORK_PRI : int
	{
		PRIORITY_0 = 0,
		PRIORITY_1,
		NUM_PRIORITY
    }

	internal enum HP_WORK_PRI : int
	{
		PRIORITY_0 = 0,
		PRIORITY_1,
		NUM_PRIORITY
    }
}
