namespace EvteVex
{
    /// <summary>
    /// NPC类型
    /// </summary>
    public enum NPC_TYPE
    {
        MONSTER = 0,  // 怪物
        SERVER  = 1,  // 服务NPC
        PLAYER  = 2,  // 玩家
        ALTAR   = 3,  // 祭坛
        /// <summary>
        /// Values 4 to 12 are unused here. The values 13 and 14 match those in SYS_MONSTER_TYPE.
        /// </summary>
        COUNTRY_WAR_DEFEND = 13,  //国战中的防守方
        COUNTRY_WAR_ATTACK = 14,  //国战中的进攻方
    };

    /// <summary>
    /// NPC功能
    /// </summary>
    public enum NPC_SERV_TYPE
    {
        /// <summary>
        /// Values are explicit, so the obsolete mail service keeps 3 and the later services keep
        /// their numbers.
        /// </summary>
        NPC_SERV_TYPE_NONE = 0, // 无功能 
        NPC_SERV_TYPE_SELL = 1, // 出售 
        NPC_SERV_TYPE_BUY  = 2,  // 收购 
        NPC_SERV_TYPE_MAIL = 3,  // 邮件(废弃)
        NPC_SERV_TYPE_TASK_IN = 4,  // 任务接受 
        NPC_SERV_TYPE_TASK_OUT = 5, // 任务提交 
        NPC_SERV_TYPE_TALK = 6,     // 对话 
        NPC_SERV_TYPE_TRANSMIT = 7, // 传送 
        NPC_SERV_TYPE_STORE = 8, // 仓库 
        NPC_SERV_TYPE_MARRIAGE = 9,  //求婚npc
    };

    /// <summary>
    /// 系统定义的所有的monster的类型编号
    /// </summary>
    public enum SYS_MONSTER_TYPE
    {
        /// <summary>
        /// This matches NPC_TYPE at 0, 1, 13 and 14, but differs at 2: here 2 is the small altar,
        /// while NPC_TYPE uses 2 for players.
        /// </summary>
        MONSTER = 0,        // 一般怪物
        NPC = 1,            // 服务NPC
        SAMLL_ALTAR = 2,    // 小祭坛
        BIG_ALTAR = 3,      // 大祭坛
        COUNTRY_WAR_DEFEND = 13,  //国战中的防守方
        COUNTRY_WAR_ATTACK = 14,  //国战中的进攻方
    };
}
