/*
 * Declares the numeric identifiers for remote calls as a protobuf-net enum, so a message field
 * typed RpcID is encoded as its integer value, and the ProtoContract and ProtoEnum names are what
 * a generated .proto schema shows. Every member sets its number explicitly and repeats it in the
 * attribute's Value, so declaration order has no effect on any value, and the members are not
 * listed in numeric order. Values fall into blocks of a hundred whose members share a name theme,
 * and no two members share a number.
 */
namespace proto
{
    /// <summary>
    /// The contract name is given as a literal, so renaming the C# type alone would leave the
    /// schema name as RpcID.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RpcID")]
    public enum RpcID
    {
            
      /// <summary>
      /// In every entry the attribute Value equals the assigned constant, so the number on the wire
      /// and the number in C# are the same; change both together. Changing a number changes what is
      /// encoded, so a message already encoded with the old number would decode to another member
      /// or to an unnamed value. The DB-prefixed LuckyMoney members fill 2801 to 2804, while
      /// AddSysLuckyMoney sits at 1533 in the 15xx block.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadLuckyMoney", Value=2801)]
      ID_DBLoadLuckyMoney = 2801,
            
      /// <summary>
      /// None of the 15xx members carries the DB prefix. That block runs from 1503 to 1539 with
      /// gaps at 1516–1517, 1520–1522, 1527, 1532 and 1535–1536.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_SetLoginQueueNumPerSec", Value=1519)]
      ID_SetLoginQueueNumPerSec = 1519,
            
      /// <summary>
      /// The 2xx block holds 202, 203, 204, 212, 222, 223, 226, 227 and 280. The gaps, such as 205
      /// to 211, are not used by any member here.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBInitUser", Value=203)]
      ID_DBInitUser = 203,
            
      /// <summary>
      /// PvpArena members take 2700 to 2703 and 2706. 2704 and 2705 are free in this enum.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSavePvpArenaPKList", Value=2702)]
      ID_DBSavePvpArenaPKList = 2702,
            
      /// <summary>
      /// The non-DB auction pair is AddSysAuction 1523 and DelSysAuction 1525. Their DB counterpart
      /// DBAddSysAuction is 2104 in the 21xx block.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DelSysAuction", Value=1525)]
      ID_DelSysAuction = 1525,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSaveRelation", Value=1810)]
      ID_DBSaveRelation = 1810,
            
      /// <summary>
      /// The Team members are 1701 and 1703, and 1702 is unused here.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_TeamApplication", Value=1703)]
      ID_TeamApplication = 1703,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBDrawPvpArenaBetAward", Value=2706)]
      ID_DBDrawPvpArenaBetAward = 2706,
            
      /// <summary>
      /// KingGuild members use 3401, 3402 and 3403 with no gap.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBKingGuildPkResult", Value=3403)]
      ID_DBKingGuildPkResult = 3403,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_GenItemInfo", Value=1507)]
      ID_GenItemInfo = 1507,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_TeamInvitation", Value=1701)]
      ID_TeamInvitation = 1701,
            
      /// <summary>
      /// A new PvpArena member must avoid 2700–2703 and 2706 to keep every value unique.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadPvpArenaPKList", Value=2700)]
      ID_DBLoadPvpArenaPKList = 2700,
            
      /// <summary>
      /// The Arena block uses 2600 through 2606 with no gap. A new member next to these would need
      /// 2607 or above to stay unique.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadArena", Value=2600)]
      ID_DBLoadArena = 2600,
            
      /// <summary>
      /// Mail members fill 1901 through 1906 with no gap, from DBLoadMail at 1901 to DBDeleteMail
      /// at 1906.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBDeleteMail", Value=1906)]
      ID_DBDeleteMail = 1906,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_ShutDown", Value=1515)]
      ID_ShutDown = 1515,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_AddSysLuckyMoney", Value=1533)]
      ID_AddSysLuckyMoney = 1533,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_InitClientVersion", Value=1531)]
      ID_InitClientVersion = 1531,
            
      /// <summary>
      /// GameForbid at 1511 and GameUnForbid at 1512 are adjacent values.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_GameForbid", Value=1511)]
      ID_GameForbid = 1511,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBResetArenaMember", Value=2602)]
      ID_DBResetArenaMember = 2602,
            
      /// <summary>
      /// The Country block holds 2901, 2902, 2904, 2906, 2907, 2974 and 2975, so 2903 and 2905 are
      /// free.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBCreateCountryAlly", Value=2906)]
      ID_DBCreateCountryAlly = 2906,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBDelAuction", Value=2107)]
      ID_DBDelAuction = 2107,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBCountryWarResult", Value=3103)]
      ID_DBCountryWarResult = 3103,
            
      /// <summary>
      /// Guild members fill 2301 through 2308, plus 2328, 2341, 2367 and 2371 further up the same
      /// block.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBAddGuildMember", Value=2306)]
      ID_DBAddGuildMember = 2306,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_GameUnForbid", Value=1512)]
      ID_GameUnForbid = 1512,
            
      /// <summary>
      /// CountryWar members take 3101 through 3104.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadCountryWar", Value=3101)]
      ID_DBLoadCountryWar = 3101,
            
      /// <summary>
      /// Elite members are 3501, 3502 and 3520.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadElite", Value=3501)]
      ID_DBLoadElite = 3501,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBTransferGuild", Value=2305)]
      ID_DBTransferGuild = 2305,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBGainLuckyMoney", Value=2803)]
      ID_DBGainLuckyMoney = 2803,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBStartCountryWar", Value=3102)]
      ID_DBStartCountryWar = 3102,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBInitArenaMember", Value=2601)]
      ID_DBInitArenaMember = 2601,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadMail", Value=1901)]
      ID_DBLoadMail = 1901,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSaveCountry", Value=2902)]
      ID_DBSaveCountry = 2902,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLogoutPlayer", Value=227)]
      ID_DBLogoutPlayer = 227,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DelFilterWord", Value=1530)]
      ID_DelFilterWord = 1530,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBResetGuildMemberCounter", Value=2367)]
      ID_DBResetGuildMemberCounter = 2367,
            
      /// <summary>
      /// Spouse and engage members share the 38xx block: 3802, 3803, 3806, 3809, 3812, 3814 and
      /// 3817.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSpouseCancelDivorce", Value=3814)]
      ID_DBSpouseCancelDivorce = 3814,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_AddGameNotice", Value=1505)]
      ID_AddGameNotice = 1505,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_GetPlayerInfo", Value=1504)]
      ID_GetPlayerInfo = 1504,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBDelGuildMember", Value=2307)]
      ID_DBDelGuildMember = 2307,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_ResumeRechargeOrder", Value=1537)]
      ID_ResumeRechargeOrder = 1537,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBUpdArenaMemberPkCount", Value=2606)]
      ID_DBUpdArenaMemberPkCount = 2606,
            
      /// <summary>
      /// ResetIpWhiteList 1513 and CloseIpWhiteList 1514 are adjacent.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_ResetIpWhiteList", Value=1513)]
      ID_ResetIpWhiteList = 1513,
            
      /// <summary>
      /// Auction DB members take 2101 and 2103 through 2107, so 2102 is free.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBBuyAuction", Value=2105)]
      ID_DBBuyAuction = 2105,
            
      /// <summary>
      /// DBChangeName is the only member in the 39xx range.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBChangeName", Value=3902)]
      ID_DBChangeName = 3902,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_OpenClientDebugFunc", Value=1526)]
      ID_OpenClientDebugFunc = 1526,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSpouseMarry", Value=3809)]
      ID_DBSpouseMarry = 3809,
            
      /// <summary>
      /// GroupInvitation is the only member in the 33xx range, apart from the separately named
      /// GuildInvitation at 2328 and TeamInvitation at 1701.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_GroupInvitation", Value=3308)]
      ID_GroupInvitation = 3308,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_SysAddPlayerGold", Value=1509)]
      ID_SysAddPlayerGold = 1509,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBDeleteGuild", Value=2303)]
      ID_DBDeleteGuild = 2303,
            
      /// <summary>
      /// The 4xx block holds 400, 401, 404, 405 and 407.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadDummyPlayerInfo", Value=401)]
      ID_DBLoadDummyPlayerInfo = 401,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSendPlayerMail", Value=1902)]
      ID_DBSendPlayerMail = 1902,
            
      /// <summary>
      /// Relation members use 1805, 1809, 1810 and 1813.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_MakeFriend", Value=1805)]
      ID_MakeFriend = 1805,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBQueryPlayerInfo", Value=204)]
      ID_DBQueryPlayerInfo = 204,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBOpenMail", Value=1904)]
      ID_DBOpenMail = 1904,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBCountryWarNewWeek", Value=3104)]
      ID_DBCountryWarNewWeek = 3104,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBCreateGuild", Value=2302)]
      ID_DBCreateGuild = 2302,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBMarkUnDelPlayer", Value=226)]
      ID_DBMarkUnDelPlayer = 226,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBCreatePlayer", Value=212)]
      ID_DBCreatePlayer = 212,
            
      /// <summary>
      /// The filter-word members are 1528 to 1530, in the order init, add, delete.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_AddFilterWord", Value=1529)]
      ID_AddFilterWord = 1529,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadCountryList", Value=2901)]
      ID_DBLoadCountryList = 2901,
            
      /// <summary>
      /// InstanceReenter is the only member in the 16xx range.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_InstanceReenter", Value=1619)]
      ID_InstanceReenter = 1619,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBBuyArenaMemberPKCount", Value=2604)]
      ID_DBBuyArenaMemberPKCount = 2604,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSavePlayerInfo", Value=404)]
      ID_DBSavePlayerInfo = 404,
            
      /// <summary>
      /// Card members are 3204 and 3205.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadCard", Value=3204)]
      ID_DBLoadCard = 3204,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSpouseDivorce", Value=3812)]
      ID_DBSpouseDivorce = 3812,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_CloseIpWhiteList", Value=1514)]
      ID_CloseIpWhiteList = 1514,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_AddSysAuction", Value=1523)]
      ID_AddSysAuction = 1523,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSpouseForceDivorce", Value=3817)]
      ID_DBSpouseForceDivorce = 3817,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DelGameNotice", Value=1506)]
      ID_DelGameNotice = 1506,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBStartElitePk", Value=3520)]
      ID_DBStartElitePk = 3520,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSendLuckyMoney", Value=2802)]
      ID_DBSendLuckyMoney = 2802,
            
      /// <summary>
      /// DBInitPlayerBreifInfo at 640 is the only member in the 6xx range. Its spelling is what
      /// appears in both the C# name and the schema name.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBInitPlayerBreifInfo", Value=640)]
      ID_DBInitPlayerBreifInfo = 640,
            
      /// <summary>
      /// 4001 and, below, 4002 are the two highest values in the enum.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncOpActivityTempl", Value=4001)]
      ID_SyncOpActivityTempl = 4001,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSendGuildMail", Value=2341)]
      ID_DBSendGuildMail = 2341,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadAuction", Value=2101)]
      ID_DBLoadAuction = 2101,
            
      /// <summary>
      /// Event members are 3703 and 3704.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSaveEvent", Value=3704)]
      ID_DBSaveEvent = 3704,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_GetPlayerOnlineCount", Value=1510)]
      ID_GetPlayerOnlineCount = 1510,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_EntrustPlayer", Value=1518)]
      ID_EntrustPlayer = 1518,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSaveCard", Value=3205)]
      ID_DBSaveCard = 3205,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLuckyMoneyTimeout", Value=2804)]
      ID_DBLuckyMoneyTimeout = 2804,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBAddAuction", Value=2103)]
      ID_DBAddAuction = 2103,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_GetPlayerId", Value=1503)]
      ID_GetPlayerId = 1503,
            
      /// <summary>
      /// TopList members are 2203 and 2204.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSaveTopList", Value=2204)]
      ID_DBSaveTopList = 2204,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBMarkDelPlayer", Value=222)]
      ID_DBMarkDelPlayer = 222,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBDrawMail", Value=1905)]
      ID_DBDrawMail = 1905,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSetCountryOfficer", Value=2904)]
      ID_DBSetCountryOfficer = 2904,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSaveNewbieMapIndex", Value=280)]
      ID_DBSaveNewbieMapIndex = 280,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_InitFilterWord", Value=1528)]
      ID_InitFilterWord = 1528,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBAddSysAuction", Value=2104)]
      ID_DBAddSysAuction = 2104,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBRefreshArenaMemberEnemy", Value=2605)]
      ID_DBRefreshArenaMemberEnemy = 2605,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadRelation", Value=1809)]
      ID_DBLoadRelation = 1809,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBDeletePlayer", Value=223)]
      ID_DBDeletePlayer = 223,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBBidKingGuild", Value=3402)]
      ID_DBBidKingGuild = 3402,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBBidAuction", Value=2106)]
      ID_DBBidAuction = 2106,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_GuildInvitation", Value=2328)]
      ID_GuildInvitation = 2328,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBUpgGuildLevel", Value=2308)]
      ID_DBUpgGuildLevel = 2308,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadGoldInfo", Value=407)]
      ID_DBLoadGoldInfo = 407,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadPlayerInfo", Value=400)]
      ID_DBLoadPlayerInfo = 400,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadKingGuild", Value=3401)]
      ID_DBLoadKingGuild = 3401,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_ChangeOnlinePlayerPos", Value=1534)]
      ID_ChangeOnlinePlayerPos = 1534,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSaveArenaPKResult", Value=2603)]
      ID_DBSaveArenaPKResult = 2603,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_EngageAsking", Value=3802)]
      ID_EngageAsking = 3802,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBUserLogin", Value=202)]
      ID_DBUserLogin = 202,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSpouseEngage", Value=3803)]
      ID_DBSpouseEngage = 3803,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSendFlower", Value=1813)]
      ID_DBSendFlower = 1813,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBGainCountryAward", Value=2974)]
      ID_DBGainCountryAward = 2974,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadPvpArenaBetList", Value=2701)]
      ID_DBLoadPvpArenaBetList = 2701,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadEvent", Value=3703)]
      ID_DBLoadEvent = 3703,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_SysAddRechargeExt", Value=1524)]
      ID_SysAddRechargeExt = 1524,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadOpActivityTempl", Value=4002)]
      ID_DBLoadOpActivityTempl = 4002,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_SysAddPlayerItem", Value=1508)]
      ID_SysAddPlayerItem = 1508,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadPackage", Value=405)]
      ID_DBLoadPackage = 405,
            
      /// <summary>
      /// GetUserCapacity at 1538 and SetUserCapacity at 1539 are adjacent, and 1539 is the highest
      /// 15xx value.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_SetUserCapacity", Value=1539)]
      ID_SetUserCapacity = 1539,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSendSysMail", Value=1903)]
      ID_DBSendSysMail = 1903,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBCountryOnNewDay", Value=2975)]
      ID_DBCountryOnNewDay = 2975,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBAddPvpArenaBet", Value=2703)]
      ID_DBAddPvpArenaBet = 2703,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_GetUserCapacity", Value=1538)]
      ID_GetUserCapacity = 1538,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBDestroyCountryAlly", Value=2907)]
      ID_DBDestroyCountryAlly = 2907,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadGuild", Value=2301)]
      ID_DBLoadGuild = 2301,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBLoadTopList", Value=2203)]
      ID_DBLoadTopList = 2203,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBDrawGuildMemberGold", Value=2371)]
      ID_DBDrawGuildMemberGold = 2371,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBAddElitePkLog", Value=3502)]
      ID_DBAddElitePkLog = 3502,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSaveGuild", Value=2304)]
      ID_DBSaveGuild = 2304,
            
      /// <summary>
      /// DBSaveRechargeOrder is the only member in the 13xx range. ResumeRechargeOrder sits at 1537
      /// instead.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSaveRechargeOrder", Value=1310)]
      ID_DBSaveRechargeOrder = 1310,
            
      /// <summary>
      /// This is the last member and has no trailing comma, so adding one after it needs a comma
      /// here. Its value 3806 lies inside the 38xx spouse block, not at the end of the numbering.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ID_DBSpouseCancelEngage", Value=3806)]
      ID_DBSpouseCancelEngage = 3806
    }
    
}
