namespace GNET
{
    /// <summary>
    /// What a message handler returns; SUCCESS is PRTCL_HRET_DONE.
    /// </summary>
    public enum PMSG_RES
    {
        ERROR = 0,
        SUCCESS = 1
    }

    /// <summary>
    /// The step of the login that Lua's UIManager.LoginExternalCall is told of.
    /// </summary>
    public enum LoginAction
    {
        LoginSuccess,
        QueryingRole
    }

    /// <summary>
    /// The SDK a login request names; the password login sends GAMEAPP.
    /// </summary>
    public enum SDKType
    {
        GAMEAPP
    }

    /// <summary>
    /// Message types that have no message class of their own.
    /// </summary>
    public enum PROTOCOL
    {
        GS_MSG_REGIONINFO = 625,
        MSG_COUNTRYWARCHAT_RSP = 2461
    }

    /// <summary>
    /// Game-server command ids of the host player (values of proto.S2CPROTO.S2CID).
    /// </summary>
    public enum SRVCMD
    {
        CMD_SELF_SHOW = 10,
        CMD_SELF_BRIEF_INFO = 11,
        CMD_SELF_DEATH = 105,
        CMD_SELF_ATTR = 150,
        CMD_SELF_INC_ATTRIBUTE = 151,
        CMD_SET_COOLDOWN = 411
    }

    /// <summary>
    /// Game-server command ids (values of proto.S2CPROTO.S2CID).
    /// </summary>
    public enum PROTOCOL_TYPE_DEF
    {
        PROTOCOL_ERR_MSG = 1,
        PROTOCOL_SKILLERROR = 3,
        PROTOCOL_NOSIGHTLIST = 22,
        PROTOCOL_DUMMY_PLAYER_INFO = 357
    }

    /// <summary>
    /// Game-server command ids of matters, gathering and instances (values of proto.S2CPROTO.S2CID).
    /// </summary>
    public enum CsCmdIDDefine
    {
        CSCMD_MATTER_SHOWINFO_LIST = 370,
        CSCMD_MATTER_ENTER = 371,
        CSCMD_MATTER_BE_PICKEDUP = 372,
        CSCMD_PLAYER_NOTIFY_START_COLLECT = 373,
        CSCMD_PLAYER_NOTIFY_STOP_COLLECT = 374,
        CSCMD_BATTLEFLAG_CHANGE_CAMP = 560,
        CSCMD_NOTIFY_SLF_INST_GATE_INFO = 583,
        CSCMD_NOTIFY_SLF_FINISH_INST_GATE = 584
    }
}

namespace SERVER_PACKET
{
    /// <summary>
    /// Game-server command ids (values of proto.S2CPROTO.S2CID).
    /// </summary>
    public enum S2C_CMD
    {
        CMD_MOVE_SEQ = 26,
        CMD_TRANSMIT_POS = 27,
        CMD_NOTIFY_POSITION = 30,
        CMD_SELF_NOTIFY_FORBID = 101,
        CMD_SELF_DISPEL_FORBID = 102,
        CMD_SELF_BE_HURT = 103,
        CMD_OBJ_HURT_RESULT = 104,
        CMD_SELF_CHOOSE_TARGET = 108,
        CMD_SELF_CANCEL_TARGET = 109,
        CMD_SELF_NOTIFY_TIMEFORBID = 115,
        CMD_SELF_BE_HEAL = 118,
        CMD_OBJ_HEAL_RESULT = 119,
        CMD_SELF_GAIN_MONEY_WITH_POS = 306,
        CMD_NPC_BRIEF = 350,
        CMD_NPC_ENTER = 351,
        CMD_NPC_SHOW = 352,
        CMD_NPCDEATH = 353,
        CMD_SELF_COOLDOWN_DATA = 410,
        CMD_REGION_STATUS = 600
    }
}
