/*
 * Defines protocol enums for activity info, delivery kinds and the error codes a response can
 * carry. DL_ERROR_TYPE values cluster in bands of a hundred by name prefix, with 0 as success.
 */
namespace GNET
{
    /// <summary>
    /// The only member is 0.
    /// </summary>
    public enum ACTIVITY_INFO_TYPE
    {
        ACTIVITY_INFO_TYPE_ONLINE_TIME = 0,
    }

    /// <summary>
    /// Only two kinds, 0 and 1.
    /// </summary>
    public enum DELIVER_TYPE
    {
        SAVA_CONFIG_DATA = 0,
        HELLALIST_DATA = 1,
    }

    /// <summary>
    /// Every value is explicit, so existing codes keep their numbers when members are added.
    /// Unnamed values such as 22–99 or 700 print as plain numbers.
    /// </summary>
    public enum DL_ERROR_TYPE
    {
        ERR_SUCCESS = 0,
        ERR_EXCEPTION = 1,
        ERR_NOTFOUND = 2,
        ERR_QUERYPLAYERINFO = 3,
        ERR_SAMENAME = 4,
        ERR_MAXPLAYER = 5,
        ERR_DELETE_PLAYER = 6,
        ERR_UNDELETE_PLAYER = 7,
        ERR_PLAYER_LOGIN = 8,
        ERR_PLAYER_STATE = 9,
        ERR_USER_BUSY = 10,
        ERR_USER_ALREADY_LOGIN = 11,
        ERR_KICKOUT = 12,
        ERR_PLAYER_MAP = 13,
        ERR_SERVER_INIT = 14,
        ERR_PLAYER_ALREADY_LOGIN = 15,
        ERR_NO_SPACE = 16,
        ERR_TIMEOUT = 17,
        ERR_NO_MAP = 18,
        ERR_DB_SAVE_PLAYER = 19,
        ERR_CENTER_LOGIN = 20,
        ERR_USER_FULL = 21,

        ERR_RELATION_TARGET_OFFLINE = 100,
        ERR_RELATION_COUNT_LIMIT = 101,
        ERR_RELATION_REFUSE = 102,
        ERR_RELATION_IS_MEMBER = 103,

        ERR_TEAM_LEADER_REFUSE = 200,
        ERR_TEAM_TARGET_REFUSE = 201,
        ERR_TEAM_TARGET_HAS_TEAM = 202,
        ERR_TEAM_TARGET_TEAM_FULL = 203,
        ERR_TEAM_TARGET_SINGLE = 204,

        ERR_GUILD_INVALID = 300,

        ERR_CHAT_INVALID = 400,
        ERR_CHAT_TOO_FAST = 401,
        ERR_CHAT_FORBID = 402,

        ERR_ARENA_INVALID = 500,

        ERR_GROUP_NO_PERMISSION = 600,
        ERR_GROUP_COND_HAS_TEAM = 601,
        ERR_GROUP_COND_COUNTRY = 602,
        ERR_GROUP_COND_LEVEL = 603,
        ERR_GROUP_COND_FIGHT_VALUE = 604,
        ERR_GROUP_COND_FULL = 605,
        ERR_GROUP_COND_FORBID_JOIN = 606,
        ERR_GROUP_TARGET_REFUSE = 607,

        /// <summary>
        /// This band starts at 701 and the next one at 801, so 700 and 800 have no name.
        /// </summary>
        ERR_SDK_CHECK_FAILED = 701,
        ERR_FORBID_LOGIN = 702,
        ERR_MAIL_FULL = 703,
        ERR_INTERNAL = 704,
        ERR_PACKAGE_FULL = 705,

        ERR_INSTANCE_COUNTER_MAX = 801,
        ERR_ENERGY_NOT_ENOUGH = 802,
        ERR_INSTANCE_NO_MAP = 810,
        ERR_INSTANCE_NO_TEMPL = 811,
        ERR_INSTANCE_CREATE = 812,
        ERR_INSTANCE_CREATE_ALLOC_BUT_INVALID = 813,

        ERR_SWITCH_HELLA_STATE = 900,
        ERR_SWITCH_HELLA_DB = 901,
        ERR_SWITCH_HELLA_CD = 902,
        ERR_SWITCH_HELLA_INST = 903,

        ERR_DST_PLAYER_OFFLINE = 1000,
        ERR_HAS_FILTER_WORD = 1001,
        ERR_OP_TOO_FAST = 1002,

        ERR_SELF_AUCTION_MAX = 1100,
        ERR_PLAYER_USER_NOT_MATCH = 1101,
        ERR_MANAGER_VALUE_INVALID = 1102,
        ERR_MAIL_PARAM_INVALID = 1103,
        ERR_AUCTION_PARAM_INVALID = 1104,

        /// <summary>
        /// The 1200s band mixes prefixes, and MMORDER codes appear here and again at 1501.
        /// </summary>
        ERR_LIPNMA_ALREADY_USED = 1201,
        ERR_BF_ENTER_ALREADY = 1202,
        ERR_MMORDER_TEMPL_NOEXIST = 1203,
        ERR_MMORDER_TEMPL_NOMATCH = 1204,
        ERR_MMORDER_GEN_ORDERID_CD = 1205,
        ERR_MMORDER_ACTIVITY_ERR = 1206,
        ERR_MMORDER_ALREADY_DEALT = 1207,

        ERR_KINGGUILD_ERR = 1300,

        ERR_QUEUE_FULL = 1400,

        /// <summary>
        /// The 1500s band mixes this MMORDER code with the AUTH codes from 1510 on.
        /// </summary>
        ERR_MMORDER_DEALT = 1501,
        ERR_AUTH_SDK = 1510,
        ERR_AUTH_SDK_DB = 1511,
        ERR_AUTH_CHANNEL = 1512,
        ERR_AUTH_INTERNAL = 1513,
        ERR_AUTH_ACCOUNT_NOT_EXIST = 1514,
        ERR_AUTH_TOKEN = 1515,
        ERR_AUTH_ACCOUNT_TOKEN_VALID = 1516,
        ERR_AUTH_ACCOUNT_ALREADY_EXIST = 1517,

        /// <summary>
        /// 1600 to 1608 are consecutive, with no gaps.
        /// </summary>
        ERR_SWITCH_ZEUS_STATE = 1600,
        ERR_SWITCH_ZEUS_DB = 1601,
        ERR_SWITCH_ZEUS_INST = 1602,
        ERR_SWITCH_ZEUS_ERR = 1603,
        ERR_SWITCH_USER_CENTER_ALREADY = 1604,
        ERR_SWITCH_CHECK = 1605,
        ERR_SWITCH_IDENTITY_TIMEOUT = 1606,
        ERR_SWITCH_IDENTITY_NOT_MATCH = 1607,
        ERR_SWITCH_SEND_MSG = 1608,

        ERR_SHUTDOWN_SHUTTING = 1700,
    }
}
