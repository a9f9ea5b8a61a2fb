/*
 * Gives every message kind a fixed integer in the MessageID enum, marked for protobuf-net so that
 * a field of this type is written as that integer and not as a name. Each member repeats its own
 * name and number in a ProtoEnum attribute, so the constant and the attribute Value must change
 * together. Members are listed out of numeric order. Related names share numeric blocks, and a Req
 * member is often followed by its Rsp on the next value. No member is 0, so an unset field holds
 * an unnamed value. Renaming keeps the encoded form, but renumbering changes it.
 */
namespace proto 
{
    
    /// <summary>
    /// The contract name MessageID matches the C# name. Every member sets an explicit number, so
    /// declaration order has no effect on encoding: moving a member within the list changes
    /// nothing, while editing any number does. protobuf-net writes an enum field as a varint of its
    /// integer, so 1 to 127 take one byte and 128 to 16383 take two. The largest value here is 4003
    /// (InitOpActivityTempl), so every member fits in two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MessageID")]
    public enum MessageID
    {
            
        /// <summary>
        /// StartElitePkReq is 3518, and StartElitePkRsp is 3519. The Elite names fill 3510 to 3519
        /// as five Req/Rsp pairs, each Req on the even value and its Rsp one above: EliteInfo,
        /// InitEliteMember, ChangeElitePk, ElitePrepareInfo and StartElitePk. GainEliteAwardReq
        /// sits at 3521 and SendEliteTemplInfo at 3590. A new Elite member needs a number not
        /// already taken, because two members sharing a value could not be told apart once encoded.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_StartElitePkReq", Value=3518)]
        ID_StartElitePkReq = 3518,
            
        /// <summary>
        /// AddTeamMemberNtf is 1751, inside a run of Ntf members from SelfTeamInfoNtf at 1750 to
        /// UpdTeamMemberHpMpNtf at 1756. The Req members for the same team actions sit lower, from
        /// TeamInviteReq at 1700 to DestroyTeamReq at 1707. So a Req and the Ntf with a matching
        /// name are not neighbours: ChangeTeamLeaderReq is 1706 while ChangeTeamLeaderNtf is 1754.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AddTeamMemberNtf", Value=1751)]
        ID_AddTeamMemberNtf = 1751,
            
        /// <summary>
        /// NotifyGroupMatchTemplInfo is 2563, the last of four Templ members at 2560 to 2563. The
        /// other three are NotifyPk3v3TemplInfo, SendBfTemplInfo and NotifyCastleTemplInfo. None of
        /// the four carries a Req or Rsp suffix.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyGroupMatchTemplInfo", Value=2563)]
        ID_NotifyGroupMatchTemplInfo = 2563,
            
        /// <summary>
        /// CountryListRsp is 2954, one above CountryListReq at 2953. Many Country names sit between
        /// 2951 and 2999, opened by SelfCountryInfoReq and SelfCountryInfoRsp at 2951 and 2952.
        /// Officer additions and removals follow as pairs at 2955 to 2958.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CountryListRsp", Value=2954)]
        ID_CountryListRsp = 2954,
            
        /// <summary>
        /// RealTimeTopListRsp is 2212, one above RealTimeTopListReq at 2211, with
        /// JustForTopInnerUse just below at 2210. The other Top names sit at 2200 to 2205:
        /// SyncTopList 2200, TopListReq 2201, TopListRsp 2202 and SyncTopCounter 2205.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_RealTimeTopListRsp", Value=2212)]
        ID_RealTimeTopListRsp = 2212,
            
        /// <summary>
        /// SendGuildTemplInfo is 2300, the lowest number among names containing Guild. The Guild
        /// block then runs from GuildListReq at 2309 up to TakeGuildTaskNotice at 2391. Many Guild
        /// Req members sit one below their Rsp, as with QuitGuildReq 2331 and QuitGuildRsp 2332.
        /// CreateGuildReq 2313 and DrawGuildMemberGoldReq 2368 instead have their Rsp two above,
        /// with a Send twin in between.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendGuildTemplInfo", Value=2300)]
        ID_SendGuildTemplInfo = 2300,
            
        /// <summary>
        /// ChatCheckReq 2482 pairs with ChatCheckRsp 2483. They follow the Talker numbers 2470 to
        /// 2481 rather than ChatReq, SendChatReq and ChatRsp, which hold 2400, 2401 and 2402.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChatCheckReq", Value=2482)]
        ID_ChatCheckReq = 2482,
            
        /// <summary>
        /// EnterGuildHookInstReq takes 2344, between UpgradeGuildBuildRsp at 2343 and
        /// SendIncGuildMoney at 2345.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_EnterGuildHookInstReq", Value=2344)]
        ID_EnterGuildHookInstReq = 2344,
            
        /// <summary>
        /// NotifyAddSDKTalker is 2473. Names with Talker or SDKListener fill 2470 to 2481 with no
        /// gap: SDKTalkerReq and SDKTalkerRsp at 2470 and 2471, then OnTalkerReq 2472, this member
        /// at 2473, OffTalkerReq 2474, NotifyDelSDKTalker 2475, GatherSDKListenerReq 2476,
        /// NotifyGatherSDKListener 2477, JoinTalkerRoomReq 2478 and QuitTalkerRoomReq 2479.
        /// GetTalkerMemberCountReq and GetTalkerMemberCountRsp close the run at 2480 and 2481.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyAddSDKTalker", Value=2473)]
        ID_NotifyAddSDKTalker = 2473,
            
        /// <summary>
        /// NotifyPlayerLevel is 285, in a run from 281 to 289. The only Req/Rsp pair in that run is
        /// GetCaptureCountryReq and GetCaptureCountryRsp at 286 and 287. NotifyPlayerAllCDTime 288
        /// and NotifyPlayerCDTime 289 close the run.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPlayerLevel", Value=285)]
        ID_NotifyPlayerLevel = 285,
            
        /// <summary>
        /// SpouseForceDivorceReq is 3815, and SendSpouseForceDivorceReq is 3816. Several Req
        /// members here have a Send-prefixed twin on the next value, such as SpouseMarryReq 3807
        /// with SendSpouseMarryReq 3808, and GainCountryAwardReq 2971 with SendGainCountryAwardReq
        /// 2972. A new twin placed one above its Req follows the same layout.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SpouseForceDivorceReq", Value=3815)]
        ID_SpouseForceDivorceReq = 3815,
            
        /// <summary>
        /// NotifyGatherSDKListener 2477 directly follows GatherSDKListenerReq 2476, so here a
        /// Notify member, not a Rsp, holds the next value after the Req.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyGatherSDKListener", Value=2477)]
        ID_NotifyGatherSDKListener = 2477,
            
        /// <summary>
        /// CountryWarSelfRankReq is 3120, with CountryWarSelfRankRsp at 3121. CountryWar names fill
        /// 3111 to 3123 with no gap. Its four Req/Rsp pairs show that Req parity is not a rule: the
        /// Info and Start Req members are odd (3111, 3113), while the RankList and SelfRank Req
        /// members are even (3118, 3120). The prelude notifications take 3122 and 3123.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CountryWarSelfRankReq", Value=3120)]
        ID_CountryWarSelfRankReq = 3120,
            
        /// <summary>
        /// SetTeamGroupNtf is 1761. It comes after the 1757 to 1760 run (SyncTeamMemberInfo2Zeus,
        /// SendTeamInfo and the OtherPlayerTeamBasicInfo pair) and before GatherTeamMemberReq 1762
        /// and NotifyGatherTeamMember 1763.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SetTeamGroupNtf", Value=1761)]
        ID_SetTeamGroupNtf = 1761,
            
        /// <summary>
        /// SDKAuthReq 822 and SDKAuthRsp 823 follow UserLoginReq 820 and UserLoginRsp 821. Lower in
        /// the 800s are NotifyQueuePos 800, NotifyServerZeusId 801, NotifyServerConfig 810,
        /// TryUserLoginReq and TryUserLoginRsp at 811 and 812, and SyncUserLoginInfo 813.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SDKAuthReq", Value=822)]
        ID_SDKAuthReq = 822,
            
        /// <summary>
        /// SendChatReq is 2401, placed between ChatReq 2400 and ChatRsp 2402, so the Send twin
        /// takes the middle of three straight values. AddAuctionReq 2108, SendAddAuctionReq 2109
        /// and AddAuctionRsp 2110 use the same three-step layout.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendChatReq", Value=2401)]
        ID_SendChatReq = 2401,
            
        /// <summary>
        /// RefreshCardEnemyInfoReq 3201 pairs with RefreshCardEnemyInfoRsp 3202. SendCardTemplInfo
        /// 3200 and NotifyReplaceCardEnemy 3203 bracket them, so 3200 to 3203 hold the Card names.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_RefreshCardEnemyInfoReq", Value=3201)]
        ID_RefreshCardEnemyInfoReq = 3201,
            
        /// <summary>
        /// QueryPlayerListRsp is 201, one above QueryPlayerListReq at 200. Both exceed 127, so each
        /// takes two varint bytes, while the values from 1 to 8 take one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QueryPlayerListRsp", Value=201)]
        ID_QueryPlayerListRsp = 201,
            
        /// <summary>
        /// TerritoryWarInfoReq 3012 pairs with TerritoryWarInfoRsp 3013, one above
        /// NotifyTerritoryWarInfo at 3011.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TerritoryWarInfoReq", Value=3012)]
        ID_TerritoryWarInfoReq = 3012,
            
        /// <summary>
        /// InviteCountryAllyRsp is 2960, answering InviteCountryAllyReq at 2959. The Ally pairs
        /// fill 2959 to 2964 in the order Invite, Answer and Destroy, each Req on the odd value.
        /// NotifyCountryAlly stands apart at 2998.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_InviteCountryAllyRsp", Value=2960)]
        ID_InviteCountryAllyRsp = 2960,
            
        /// <summary>
        /// GetAttackCityWarScoreReq 2914 pairs with GetAttackCityWarScoreRsp 2915. The
        /// AttackCityWar names run from 2910 to 2915, opening with SendAttackCityWarTempl 2910,
        /// NotifyAttackCityWarOpen 2911, NotifyAttackCityWarClose 2912 and
        /// NotifyGainAttackCityWarScore 2913.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetAttackCityWarScoreReq", Value=2914)]
        ID_GetAttackCityWarScoreReq = 2914,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AnswerCountryAllyReq", Value=2961)]
        ID_AnswerCountryAllyReq = 2961,
            
        /// <summary>
        /// OtherPlayerTeamBasicInfoRsp 1760 answers OtherPlayerTeamBasicInfoReq 1759, which appears
        /// much further down the list. Because the list is unsorted, a partner has to be found by
        /// name or number, not by position.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_OtherPlayerTeamBasicInfoRsp", Value=1760)]
        ID_OtherPlayerTeamBasicInfoRsp = 1760,
            
        /// <summary>
        /// ZeusInfo 600 opens the 600 block, followed by DBIsReady 602, DBInfo 603, InvalidForZeus
        /// 604, LogInfo 605, NotifyZeusInfo2Query 610, QueryServerInited 611 and NotifyServerInfo
        /// 612. SyncServFuncData, SendRegionInfo, NotifyRegionInfo and SendAllowChannel take 623 to
        /// 626.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ZeusInfo", Value=600)]
        ID_ZeusInfo = 600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ElitePrepareInfoRsp", Value=3517)]
        ID_ElitePrepareInfoRsp = 3517,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CountryWarInfoRsp", Value=3112)]
        ID_CountryWarInfoRsp = 3112,
            
        /// <summary>
        /// SendMarryTemplInfo is 3820. Spouse, Marry and Wedding names fill the 3800s, from
        /// SpouseAskEngageReq 3800 and SpouseAskEngageRsp 3801 up to NotifyAskEnterWedding 3823.
        /// OpenWedding takes 3810, NotifySpouseWeddingInfo 3818 and SyncSpouse2Hella 3819.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendMarryTemplInfo", Value=3820)]
        ID_SendMarryTemplInfo = 3820,
            
        /// <summary>
        /// DelAuctionRsp 2118 answers DelAuctionReq 2117. From 2108 to 2116, AddAuction, BidAuction
        /// and BuyAuction each use a Req, a Send twin and a Rsp on three straight values.
        /// DelAuction has only a Req and a Rsp.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DelAuctionRsp", Value=2118)]
        ID_DelAuctionRsp = 2118,
            
        /// <summary>
        /// IncCountryMoney 2991 follows SendCountryTemplInfo 2990. None of 2990 to 2999 carries a
        /// Req or Rsp suffix, and several end in 2Hella or 2Zeus, such as
        /// NotifyDstCountryInfo2Hella 2992 and SyncCountryKingInfo2Zeus 2996.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_IncCountryMoney", Value=2991)]
        ID_IncCountryMoney = 2991,
            
        /// <summary>
        /// StartMatchReq 2500 opens the match block, which runs to 2508. Its Send twin
        /// SendStartMatchReq is 2501. StopMatchReq 2502 is followed by SendStopMatchByMapIdReq
        /// 2503, whose name differs from the Req before it. NotifyTeamChange takes 2504 and
        /// SendStopAllMatchReq 2505. SendNotifyMatchState 2507 then precedes NotifyMatchState 2508,
        /// so for this Notify pair the Send form is the lower value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_StartMatchReq", Value=2500)]
        ID_StartMatchReq = 2500,
            
        /// <summary>
        /// AskEnterWeddingReq is 3822. The next value, 3823, is NotifyAskEnterWedding, and
        /// EnterWedignInstanceReq sits one below at 3821 with its name spelled as shown.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AskEnterWeddingReq", Value=3822)]
        ID_AskEnterWeddingReq = 3822,
            
        /// <summary>
        /// DestroyGroupReq is 3314. Group names fill 3300 to 3318. GroupList, SelfGroup and
        /// BriefGroup are Req/Rsp pairs at 3300 to 3305. Req members follow from CreateGroupReq
        /// 3306 to ResetGroupInfoReq 3315, then GroupOpRsp 3316, SendGroupInfo 3317 and
        /// SyncGroupLeaderInfo2Zeus 3318.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DestroyGroupReq", Value=3314)]
        ID_DestroyGroupReq = 3314,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncServFuncData", Value=623)]
        ID_SyncServFuncData = 623,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_JoinTalkerRoomReq", Value=2478)]
        ID_JoinTalkerRoomReq = 2478,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UpgradeGuildBossReq", Value=2362)]
        ID_UpgradeGuildBossReq = 2362,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetAttackCityWarScoreRsp", Value=2915)]
        ID_GetAttackCityWarScoreRsp = 2915,
            
        /// <summary>
        /// SyncGameForbid 1521 and SyncGameUnForbid 1522 are neighbours in the 1500s. That range
        /// holds single messages such as ShutdownNotify 1500, NotifyClientDebugFunc 1527 and
        /// NotifyClientVersion 1532.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncGameForbid", Value=1521)]
        ID_SyncGameForbid = 1521,
            
        /// <summary>
        /// QueryPlayerBriefInfoRsp 1404 answers QueryPlayerBriefInfoReq 1403. The 1401 to 1408
        /// block has three Req/Rsp pairs with odd Req values: QueryPlayerInfoByName,
        /// QueryPlayerBriefInfo and QueryPlayerPostionInfo. LookupOtherEquipReq 1405 and its Send
        /// twin 1406 sit between them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QueryPlayerBriefInfoRsp", Value=1404)]
        ID_QueryPlayerBriefInfoRsp = 1404,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DestroyTeamReq", Value=1707)]
        ID_DestroyTeamReq = 1707,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncCountryKingInfo2Zeus", Value=2996)]
        ID_SyncCountryKingInfo2Zeus = 2996,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCancelGuildGather", Value=2361)]
        ID_NotifyCancelGuildGather = 2361,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QuitGuildRsp", Value=2332)]
        ID_QuitGuildRsp = 2332,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_BidAuctionReq", Value=2111)]
        ID_BidAuctionReq = 2111,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_KickTeamMemberReq", Value=1705)]
        ID_KickTeamMemberReq = 1705,
            
        /// <summary>
        /// EndSyncData is 406. It comes after PlayerEnterGame 402 and NotifyAllData2Client 403, the
        /// other members of the 400s below 420.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_EndSyncData", Value=406)]
        ID_EndSyncData = 406,
            
        /// <summary>
        /// QueryPlayerPostionInfoReq keeps the spelling Postion in both the member and the Name
        /// string. Only the integer 1407 is encoded, so the spelling matters only to code and
        /// schema text that use the name. Correcting it in one place alone would make the two
        /// disagree.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QueryPlayerPostionInfoReq", Value=1407)]
        ID_QueryPlayerPostionInfoReq = 1407,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QueryServerInited", Value=611)]
        ID_QueryServerInited = 611,
            
        /// <summary>
        /// SendInstanceTemplInfo is 1601. Instance names take 1600 to 1621: SendHellaInstanceInfo
        /// 1600, counters and energy at 1602 to 1604, SendCreateInstanceReq and
        /// SendCreateInstanceRsp at 1610 and 1611, and notifications at 1612 to 1615 and 1617.
        /// ReenterCenterInstance 1618, SendPlayerCleanUpInstanceData 1620 and SendCloseInstance
        /// 1621 follow. A second run from 1650 to 1656 starts at NotifyEnterCenterInstance.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendInstanceTemplInfo", Value=1601)]
        ID_SendInstanceTemplInfo = 1601,
            
        /// <summary>
        /// SendAddSysAuctionReq is 2130, the highest Auction number, above NotifyAuctionTempl 2127
        /// and the NotifyQueryAddAuction and NotifyQueryDelAuction pair at 2125 and 2126.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendAddSysAuctionReq", Value=2130)]
        ID_SendAddSysAuctionReq = 2130,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QuitGuildReq", Value=2331)]
        ID_QuitGuildReq = 2331,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_RefuseGuildApplicationReq", Value=2324)]
        ID_RefuseGuildApplicationReq = 2324,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DestroyCountryAllyReq", Value=2963)]
        ID_DestroyCountryAllyReq = 2963,
            
        /// <summary>
        /// NotifyQuitGuild2Hella is 2350, one of six Guild notifications ending in 2Hella at 2348
        /// to 2353. In order they are Init, Join, Quit, ChangeGuildDuty, UpgradeGuild and
        /// UpdGuildBuild.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyQuitGuild2Hella", Value=2350)]
        ID_NotifyQuitGuild2Hella = 2350,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TryUserLoginRsp", Value=812)]
        ID_TryUserLoginRsp = 812,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendStopAllMatchReq", Value=2505)]
        ID_SendStopAllMatchReq = 2505,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendBuyAuctionReq", Value=2115)]
        ID_SendBuyAuctionReq = 2115,
            
        /// <summary>
        /// PlayerAssembleRsp 450 answers PlayerAssembleReq 449. TryPlayerAssemble 447 and
        /// NotifyPlayerAssemble 448 come first, and SendAssembleTempl sits apart at 455.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerAssembleRsp", Value=450)]
        ID_PlayerAssembleRsp = 450,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_IncCountryDayLiveness", Value=2997)]
        ID_IncCountryDayLiveness = 2997,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_RealTimeTopListReq", Value=2211)]
        ID_RealTimeTopListReq = 2211,
            
        /// <summary>
        /// NotifyCenterZeusLoginReq 1209 pairs with NotifyCenterZeusLoginRsp 1210, inside a 1201 to
        /// 1214 block with no gap. Its other pairs are PlayerSwitchZeus (1201, 1202), SendIndentity
        /// (1204, 1205), ConnRebuild (1206, 1207) and KickoutCenterUser (1211, 1212).
        /// NotifyCenterUserLogout 1213 and NotifyAllCenterData2Client 1214 close it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCenterZeusLoginReq", Value=1209)]
        ID_NotifyCenterZeusLoginReq = 1209,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UserLoginReq", Value=820)]
        ID_UserLoginReq = 820,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TakeGuildTaskReq", Value=2383)]
        ID_TakeGuildTaskReq = 2383,
            
        /// <summary>
        /// UnDeletePlayerReq 224 and UnDeletePlayerRsp 225 sit just above DeletePlayerReq 220 and
        /// DeletePlayerRsp 221. CreatePlayerReq and CreatePlayerRsp take 210 and 211.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UnDeletePlayerReq", Value=224)]
        ID_UnDeletePlayerReq = 224,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCountryWarOpen", Value=3115)]
        ID_NotifyCountryWarOpen = 3115,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChangeGroupLeaderReq", Value=3313)]
        ID_ChangeGroupLeaderReq = 3313,
            
        /// <summary>
        /// SelfArenaInfoReq 2650 and SelfArenaInfoRsp 2651 open the Arena block. It continues with
        /// ArenaPKEnemyReq 2652, RefreshArenaEnemyReq 2654 with its Send twin at 2655, and
        /// BuyArenaMemberPKCountReq 2656 with its Send twin at 2657. NotifyArenaPKWin 2658,
        /// NotifyArenaTempl 2670 and NotifyGainArenaFirstPlaceAward 2671 follow.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfArenaInfoReq", Value=2650)]
        ID_SelfArenaInfoReq = 2650,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPlayerInstanceInitCounter", Value=1602)]
        ID_NotifyPlayerInstanceInitCounter = 1602,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncGroupLeaderInfo2Zeus", Value=3318)]
        ID_SyncGroupLeaderInfo2Zeus = 3318,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendBfTemplInfo", Value=2561)]
        ID_SendBfTemplInfo = 2561,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncTeamMemberInfo2Zeus", Value=1757)]
        ID_SyncTeamMemberInfo2Zeus = 1757,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GainLuckyMoneyReq", Value=2807)]
        ID_GainLuckyMoneyReq = 2807,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendRegionInfo", Value=624)]
        ID_SendRegionInfo = 624,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPlayerKilled", Value=446)]
        ID_NotifyPlayerKilled = 446,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyGuildBossInfo", Value=2363)]
        ID_NotifyGuildBossInfo = 2363,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPlayerInstanceEnergy", Value=1604)]
        ID_NotifyPlayerInstanceEnergy = 1604,
            
        /// <summary>
        /// SelectPlayerReq 230 and SelectPlayerRsp 231 are neighbours, but PlayerLoginReq at 232
        /// has PlayerLoginRsp far off at 250, so adjacency is a habit, not a rule. Between them lie
        /// the Hella switch members at 240 to 246. PlayerLogout 251, the PlayerOffline pair 252 and
        /// 253, NotifyOffline 254, KickoutUser 255, NotifyOnline 256 and PlayerDisconn 257 follow.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelectPlayerReq", Value=230)]
        ID_SelectPlayerReq = 230,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyZeusInfo2Query", Value=610)]
        ID_NotifyZeusInfo2Query = 610,
            
        /// <summary>
        /// SyncHellaInfo is 426, in a 420 to 427 run: ZeusHellaInfo 420, NotifyHellaInfo 421,
        /// NotifyGameInfo 422, NotifyActiveSceneInfo 423, NotifyDate 424, DebugCommand 425, this
        /// member, and HellaListReq 427.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncHellaInfo", Value=426)]
        ID_SyncHellaInfo = 426,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendCloseInstance", Value=1621)]
        ID_SendCloseInstance = 1621,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GainEliteAwardReq", Value=3521)]
        ID_GainEliteAwardReq = 3521,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CreateGuildReq", Value=2313)]
        ID_CreateGuildReq = 2313,
            
        /// <summary>
        /// SendSyncOpActivityTempl is 4000 and InitOpActivityTempl is 4003, the two highest values
        /// in the enum. Because 4003 is below 16384, every member still encodes in at most two
        /// varint bytes. A value above 16383 would need three.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendSyncOpActivityTempl", Value=4000)]
        ID_SendSyncOpActivityTempl = 4000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SysNoticeNtf", Value=2451)]
        ID_SysNoticeNtf = 2451,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SpouseMarryReq", Value=3807)]
        ID_SpouseMarryReq = 3807,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SetGuildAutoConfRsp", Value=2390)]
        ID_SetGuildAutoConfRsp = 2390,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendBuyArenaMemberPKCountReq", Value=2657)]
        ID_SendBuyArenaMemberPKCountReq = 2657,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_BetPvpArenaReq", Value=2762)]
        ID_BetPvpArenaReq = 2762,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendHellaInstanceInfo", Value=1600)]
        ID_SendHellaInstanceInfo = 1600,
            
        /// <summary>
        /// SendSendFlowerReq 1812 is the Send twin of SendFlowerReq 1811, so the Send prefix
        /// appears twice. SendFlowerRsp follows at 1814, and the GetFlowerInfo Req and Rsp take
        /// 1815 and 1816.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendSendFlowerReq", Value=1812)]
        ID_SendSendFlowerReq = 1812,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendSpouseForceDivorceReq", Value=3816)]
        ID_SendSpouseForceDivorceReq = 3816,
            
        /// <summary>
        /// ServerKeepAlive 8 and KeepAlive 5 are among the single-digit values, which encode as one
        /// varint byte. The others are GameLogInfo 1, ConnError 3, ErroCodeNtf 4, and
        /// CheckOnlineReq and CheckOnlineRsp at 6 and 7.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ServerKeepAlive", Value=8)]
        ID_ServerKeepAlive = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_OnTalkerReq", Value=2472)]
        ID_OnTalkerReq = 2472,
            
        /// <summary>
        /// SendData is 433, within a run of five data members: UnicastData 430, MulticastData 431,
        /// BroadcastData 432, SendData 433 and RecvData 434.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendData", Value=433)]
        ID_SendData = 433,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerSwitchZeusReq", Value=1201)]
        ID_PlayerSwitchZeusReq = 1201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_JustForTopInnerUse", Value=2210)]
        ID_JustForTopInnerUse = 2210,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SDKTalkerReq", Value=2470)]
        ID_SDKTalkerReq = 2470,
            
        /// <summary>
        /// NotifyIpWhiteList 1516 and NotifyCloseIpWhiteList 1517 hold neighbouring values, with no
        /// Req or Rsp member between them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyIpWhiteList", Value=1516)]
        ID_NotifyIpWhiteList = 1516,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TransferGuildRsp", Value=2319)]
        ID_TransferGuildRsp = 2319,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPvpArenaTemplInfo", Value=2750)]
        ID_NotifyPvpArenaTemplInfo = 2750,
            
        /// <summary>
        /// ShutdownNotify is 1500, the lowest of the 1500s. NotifyCountryWar at 1535 is the highest
        /// in that range, well apart from the CountryWar block at 3111.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ShutdownNotify", Value=1500)]
        ID_ShutdownNotify = 1500,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChangeTeamLeaderReq", Value=1706)]
        ID_ChangeTeamLeaderReq = 1706,
            
        /// <summary>
        /// NotifyPlayerAllCDTime 288 and NotifyPlayerCDTime 289 are neighbours that differ only by
        /// All in the name. A lookup by name must take care not to confuse them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPlayerAllCDTime", Value=288)]
        ID_NotifyPlayerAllCDTime = 288,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyJoinGuild2Hella", Value=2349)]
        ID_NotifyJoinGuild2Hella = 2349,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncUserLoginInfo", Value=813)]
        ID_SyncUserLoginInfo = 813,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyUpdGuildBuild2Hella", Value=2353)]
        ID_NotifyUpdGuildBuild2Hella = 2353,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TeamInviteReq", Value=1700)]
        ID_TeamInviteReq = 1700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCountryWarPreludeClose", Value=3123)]
        ID_NotifyCountryWarPreludeClose = 3123,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendGroupInfo", Value=3317)]
        ID_SendGroupInfo = 3317,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCountryKingList", Value=2999)]
        ID_NotifyCountryKingList = 2999,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyRebuildConn", Value=1208)]
        ID_NotifyRebuildConn = 1208,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendSendLuckyMoneyReq", Value=2806)]
        ID_SendSendLuckyMoneyReq = 2806,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CreateGuildRsp", Value=2315)]
        ID_CreateGuildRsp = 2315,
            
        /// <summary>
        /// NotifyQueuePos is 800, the lowest value in the 800s block that also holds the
        /// TryUserLogin, UserLogin and SDKAuth pairs.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyQueuePos", Value=800)]
        ID_NotifyQueuePos = 800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_EnterWedignInstanceReq", Value=3821)]
        ID_EnterWedignInstanceReq = 3821,
            
        /// <summary>
        /// BossListRsp 3003 answers BossListReq 3002. NotifyBossKill 3000 and NotifyBossHp 3001
        /// precede them, so 3000 to 3003 hold the Boss names with no gap.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_BossListRsp", Value=3003)]
        ID_BossListRsp = 3003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_StartElitePkRsp", Value=3519)]
        ID_StartElitePkRsp = 3519,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_RefreshArenaEnemyReq", Value=2654)]
        ID_RefreshArenaEnemyReq = 2654,
            
        /// <summary>
        /// LevelSealInfoRsp 2255 answers LevelSealInfoReq 2254. SendLevelSealTemplInfo sits at 2250
        /// and SyncLevelSealInfo at 2256.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_LevelSealInfoRsp", Value=2255)]
        ID_LevelSealInfoRsp = 2255,
            
        /// <summary>
        /// SyncTopList is 2200, just below the TopListReq and TopListRsp pair at 2201 and 2202.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncTopList", Value=2200)]
        ID_SyncTopList = 2200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QueryGuildBriefInfoReq", Value=2373)]
        ID_QueryGuildBriefInfoReq = 2373,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_JoinGroupReq", Value=3310)]
        ID_JoinGroupReq = 3310,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TryUserLoginReq", Value=811)]
        ID_TryUserLoginReq = 811,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DrawGuildMemberGoldReq", Value=2368)]
        ID_DrawGuildMemberGoldReq = 2368,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetFlowerInfoReq", Value=1815)]
        ID_GetFlowerInfoReq = 1815,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_KickGuildMemberReq", Value=2329)]
        ID_KickGuildMemberReq = 2329,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPlayerInstanceCounter", Value=1603)]
        ID_NotifyPlayerInstanceCounter = 1603,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PvpArenaChampionListReq", Value=2765)]
        ID_PvpArenaChampionListReq = 2765,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CountryListReq", Value=2953)]
        ID_CountryListReq = 2953,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_BriefGroupRsp", Value=3305)]
        ID_BriefGroupRsp = 3305,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfGuildRsp", Value=2312)]
        ID_SelfGuildRsp = 2312,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerTransmitPos", Value=452)]
        ID_PlayerTransmitPos = 452,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncPlayerMonthCard", Value=440)]
        ID_SyncPlayerMonthCard = 440,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCenterInstanceReenter", Value=1617)]
        ID_NotifyCenterInstanceReenter = 1617,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPvpArenaPKResult", Value=2761)]
        ID_NotifyPvpArenaPKResult = 2761,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPlayerAssemble", Value=448)]
        ID_NotifyPlayerAssemble = 448,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ModifyCountryNoticeRsp", Value=2966)]
        ID_ModifyCountryNoticeRsp = 2966,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyInquiryState", Value=2551)]
        ID_NotifyInquiryState = 2551,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UserLoginRsp", Value=821)]
        ID_UserLoginRsp = 821,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetSelfGuildTaskRsp", Value=2378)]
        ID_GetSelfGuildTaskRsp = 2378,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TestMsg", Value=444)]
        ID_TestMsg = 444,
            
        /// <summary>
        /// SDKRechargeOrderReq is 1306, in a 1300 to 1309 block with no gap. It opens with
        /// NotifyRecharge 1300 and SendRechargeTemplInfo 1301. Then come Req/Rsp pairs on even Req
        /// values: TryCreateRechargeOrder (1302, 1303), CreateRechargeOrder (1304, 1305),
        /// SDKRechargeOrder (1306, 1307) and NotifyRechargeOrder (1308, 1309).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SDKRechargeOrderReq", Value=1306)]
        ID_SDKRechargeOrderReq = 1306,
            
        /// <summary>
        /// RelationListReq is 1800, but its next value, 1801, is RelationListNtf rather than a Rsp.
        /// AddRelationReq 1802 is answered by AddRelationRsp at 1806, with AddEnemyReq at 1804
        /// between them. DelRelationReq and DelRelationRsp take 1807 and 1808.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_RelationListReq", Value=1800)]
        ID_RelationListReq = 1800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TryPlayerAssemble", Value=447)]
        ID_TryPlayerAssemble = 447,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCenterUserLogout", Value=1213)]
        ID_NotifyCenterUserLogout = 1213,
            
        /// <summary>
        /// EventListRsp 3701 answers EventListReq 3700, and NewEventNtf 3702 completes the three
        /// Event members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_EventListRsp", Value=3701)]
        ID_EventListRsp = 3701,
            
        /// <summary>
        /// SendChangeNameReq 3901 is the Send twin of ChangeNameReq 3900. ChangeNameRsp is at 3904,
        /// three above its Req, with SyncPlayerName2Hella at 3903 in between.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendChangeNameReq", Value=3901)]
        ID_SendChangeNameReq = 3901,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PersonAuctionListRsp", Value=2124)]
        ID_PersonAuctionListRsp = 2124,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SpouseCancelEngageReq", Value=3805)]
        ID_SpouseCancelEngageReq = 3805,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyGuildGatherInfo", Value=2355)]
        ID_NotifyGuildGatherInfo = 2355,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DrawGuildMemberGoldRsp", Value=2370)]
        ID_DrawGuildMemberGoldRsp = 2370,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_HellaCreateInstReq", Value=1653)]
        ID_HellaCreateInstReq = 1653,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPk3v3TemplInfo", Value=2560)]
        ID_NotifyPk3v3TemplInfo = 2560,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfGroupReq", Value=3302)]
        ID_SelfGroupReq = 3302,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CheckAndTakeItemBeforeTakeGuildTaskRsp", Value=2386)]
        ID_CheckAndTakeItemBeforeTakeGuildTaskRsp = 2386,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DeletePlayerRsp", Value=221)]
        ID_DeletePlayerRsp = 221,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfAuctionListRsp", Value=2120)]
        ID_SelfAuctionListRsp = 2120,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendVipTemplInfo", Value=451)]
        ID_SendVipTemplInfo = 451,
            
        /// <summary>
        /// NotifyLuckyMoneyList is 2809. LuckyMoney names fill 2805 to 2816 with no gap.
        /// SendLuckyMoneyReq and GainLuckyMoneyReq each have a Send twin one above (2806, 2808).
        /// The notifications take 2809 to 2813, SendSysLuckyMoneyReq 2814, and GetLuckyMoneyInfoReq
        /// and GetLuckyMoneyInfoRsp 2815 and 2816.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyLuckyMoneyList", Value=2809)]
        ID_NotifyLuckyMoneyList = 2809,
            
        /// <summary>
        /// DrawMailReq is 1914, with its Send twin at 1915 and DrawMailRsp at 1916, the same
        /// three-step layout as SendMailReq, SendSendMailReq and SendMailRsp at 1909 to 1911.
        /// MailList (1907, 1908), MailDetail (1912, 1913) and DeleteMail (1917, 1918) are plain
        /// pairs, and HellaSendMailReq sits at 1920.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DrawMailReq", Value=1914)]
        ID_DrawMailReq = 1914,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyGatherTeamMember", Value=1763)]
        ID_NotifyGatherTeamMember = 1763,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CaptureNpcStart", Value=454)]
        ID_CaptureNpcStart = 454,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SpouseCancelDivorceReq", Value=3813)]
        ID_SpouseCancelDivorceReq = 3813,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyAllData2Client", Value=403)]
        ID_NotifyAllData2Client = 403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendCountryTemplInfo", Value=2990)]
        ID_SendCountryTemplInfo = 2990,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerConfDataNtf", Value=272)]
        ID_PlayerConfDataNtf = 272,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendNotifyMatchState", Value=2507)]
        ID_SendNotifyMatchState = 2507,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QueryGuildBriefInfoRsp", Value=2374)]
        ID_QueryGuildBriefInfoRsp = 2374,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AddRelationRsp", Value=1806)]
        ID_AddRelationRsp = 1806,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CancelAddGuildGatherMemberReq", Value=2357)]
        ID_CancelAddGuildGatherMemberReq = 2357,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DelTeamMemberNtf", Value=1752)]
        ID_DelTeamMemberNtf = 1752,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DelCountryOfficerReq", Value=2957)]
        ID_DelCountryOfficerReq = 2957,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QueryPlayerBriefInfoReq", Value=1403)]
        ID_QueryPlayerBriefInfoReq = 1403,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifySpouseInfo", Value=3804)]
        ID_NotifySpouseInfo = 3804,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UpdateGuildTaskLiveness2Hella", Value=2387)]
        ID_UpdateGuildTaskLiveness2Hella = 2387,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyGainLuckyMoney", Value=2812)]
        ID_NotifyGainLuckyMoney = 2812,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_StartCountryWarRsp", Value=3114)]
        ID_StartCountryWarRsp = 3114,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_InviteJoinGuildRsp", Value=2327)]
        ID_InviteJoinGuildRsp = 2327,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ConnRebuildReq", Value=1206)]
        ID_ConnRebuildReq = 1206,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UpdateGuildTaskLiveness", Value=2388)]
        ID_UpdateGuildTaskLiveness = 2388,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyClientDebugFunc", Value=1527)]
        ID_NotifyClientDebugFunc = 1527,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyDelLuckyMoney", Value=2811)]
        ID_NotifyDelLuckyMoney = 2811,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DeleteMailRsp", Value=1918)]
        ID_DeleteMailRsp = 1918,
            
        /// <summary>
        /// NotifyRechargeOrderReq is 1308 and NotifyRechargeOrderRsp is 1309, so here a
        /// Notify-prefixed name also carries the Req and Rsp suffixes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyRechargeOrderReq", Value=1308)]
        ID_NotifyRechargeOrderReq = 1308,
            
        /// <summary>
        /// KingGuildBidReq 3453 pairs with KingGuildBidRsp 3454. SelfKingGuildInfoReq and
        /// SelfKingGuildInfoRsp take 3451 and 3452, and EnterKingGuildInstReq takes 3455.
        /// SendKingGuildTemplInfo 3460 and SyncKingGuild 3461 come after a gap.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_KingGuildBidReq", Value=3453)]
        ID_KingGuildBidReq = 3453,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyServerConfig", Value=810)]
        ID_NotifyServerConfig = 810,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendIncGuildMoney", Value=2345)]
        ID_SendIncGuildMoney = 2345,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendLookupOtherEquipReq", Value=1406)]
        ID_SendLookupOtherEquipReq = 1406,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyMatchState", Value=2508)]
        ID_NotifyMatchState = 2508,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyBossKill", Value=3000)]
        ID_NotifyBossKill = 3000,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GuildListRsp", Value=2310)]
        ID_GuildListRsp = 2310,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyDate", Value=424)]
        ID_NotifyDate = 424,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ReenterCenterInstance", Value=1618)]
        ID_ReenterCenterInstance = 1618,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendBidAuctionReq", Value=2112)]
        ID_SendBidAuctionReq = 2112,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendAddAuctionReq", Value=2109)]
        ID_SendAddAuctionReq = 2109,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_LevelSealInfoReq", Value=2254)]
        ID_LevelSealInfoReq = 2254,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GenCountryWarResult", Value=3117)]
        ID_GenCountryWarResult = 3117,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ModifyCountryNoticeReq", Value=2965)]
        ID_ModifyCountryNoticeReq = 2965,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_InviteJoinGuildReq", Value=2326)]
        ID_InviteJoinGuildReq = 2326,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GroupListRsp", Value=3301)]
        ID_GroupListRsp = 3301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_KickoutCenterUserReq", Value=1211)]
        ID_KickoutCenterUserReq = 1211,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CancelGuildGatherReq", Value=2360)]
        ID_CancelGuildGatherReq = 2360,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_OpenWedding", Value=3810)]
        ID_OpenWedding = 3810,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncGameUnForbid", Value=1522)]
        ID_SyncGameUnForbid = 1522,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfKingGuildInfoRsp", Value=3452)]
        ID_SelfKingGuildInfoRsp = 3452,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChangeGuildMemberDutyReq", Value=2335)]
        ID_ChangeGuildMemberDutyReq = 2335,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_InitEliteMemberRsp", Value=3513)]
        ID_InitEliteMemberRsp = 3513,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendGuildMailReq", Value=2339)]
        ID_SendGuildMailReq = 2339,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyRegionInfo", Value=625)]
        ID_NotifyRegionInfo = 625,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CountryWarSelfRankRsp", Value=3121)]
        ID_CountryWarSelfRankRsp = 3121,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_MailDetailRsp", Value=1913)]
        ID_MailDetailRsp = 1913,
            
        /// <summary>
        /// NotifyLogPlayerLogout is 3601, between NotifyLogPlayerLogin 3600 and SyncLogPlayerInfo
        /// 3602, the three Log names in the 3600s.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyLogPlayerLogout", Value=3601)]
        ID_NotifyLogPlayerLogout = 3601,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CheckAndTakeItemBeforeTakeGuildTaskReq", Value=2385)]
        ID_CheckAndTakeItemBeforeTakeGuildTaskReq = 2385,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChangeGuildMemberDutyRsp", Value=2336)]
        ID_ChangeGuildMemberDutyRsp = 2336,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendFlowerRsp", Value=1814)]
        ID_SendFlowerRsp = 1814,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GroupInviteReq", Value=3307)]
        ID_GroupInviteReq = 3307,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AddEnemyReq", Value=1804)]
        ID_AddEnemyReq = 1804,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QuitGroupReq", Value=3311)]
        ID_QuitGroupReq = 3311,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SDKAuthRsp", Value=823)]
        ID_SDKAuthRsp = 823,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_HellaListReq", Value=427)]
        ID_HellaListReq = 427,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendRechargeTemplInfo", Value=1301)]
        ID_SendRechargeTemplInfo = 1301,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_EliteInfoRsp", Value=3511)]
        ID_EliteInfoRsp = 3511,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfArenaInfoRsp", Value=2651)]
        ID_SelfArenaInfoRsp = 2651,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCountryWarResult", Value=3116)]
        ID_NotifyCountryWarResult = 3116,
            
        /// <summary>
        /// SyncPlayerFightValue is 438, in the Sync run from SyncPlayerLevel 437 through
        /// SyncPlayerLevelMax 445. That run includes SyncPlayerVipLevel 439, SyncPlayerMonthCard
        /// 440, SyncPlayerPk3v3 442, SyncPlayerRank 443 and TestMsg 444.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncPlayerFightValue", Value=438)]
        ID_SyncPlayerFightValue = 438,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DBInfo", Value=603)]
        ID_DBInfo = 603,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyLuckyMoneyTempl", Value=2813)]
        ID_NotifyLuckyMoneyTempl = 2813,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CreateGroupReq", Value=3306)]
        ID_CreateGroupReq = 3306,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendDrawGuildMemberGoldReq", Value=2369)]
        ID_SendDrawGuildMemberGoldReq = 2369,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ZeusHellaInfo", Value=420)]
        ID_ZeusHellaInfo = 420,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChangeTeamLeaderNtf", Value=1754)]
        ID_ChangeTeamLeaderNtf = 1754,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendCreateGuildReq", Value=2314)]
        ID_SendCreateGuildReq = 2314,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_OffTalkerReq", Value=2474)]
        ID_OffTalkerReq = 2474,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyAddGuildGatherMember", Value=2358)]
        ID_NotifyAddGuildGatherMember = 2358,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GuildListReq", Value=2309)]
        ID_GuildListReq = 2309,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AddRelationReq", Value=1802)]
        ID_AddRelationReq = 1802,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_MailDetailReq", Value=1912)]
        ID_MailDetailReq = 1912,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TransferGuildReq", Value=2318)]
        ID_TransferGuildReq = 2318,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChangeNameReq", Value=3900)]
        ID_ChangeNameReq = 3900,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendEliteTemplInfo", Value=3590)]
        ID_SendEliteTemplInfo = 3590,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendStopMatchByMapIdReq", Value=2503)]
        ID_SendStopMatchByMapIdReq = 2503,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendNewbieTempl", Value=281)]
        ID_SendNewbieTempl = 281,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ConnRebuildRsp", Value=1207)]
        ID_ConnRebuildRsp = 1207,
            
        /// <summary>
        /// SendChatTempl is 456, within 451 to 458 alongside SendVipTemplInfo 451, SendCaptureTempl
        /// 453, SendAssembleTempl 455 and SendFriendShipTempl 458. PlayerTransmitPos 452,
        /// CaptureNpcStart 454 and SyncPlayerRefineMaster 457 fill the values between them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendChatTempl", Value=456)]
        ID_SendChatTempl = 456,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendDrawMailReq", Value=1915)]
        ID_SendDrawMailReq = 1915,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendIndentityReq", Value=1204)]
        ID_SendIndentityReq = 1204,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfKingGuildInfoReq", Value=3451)]
        ID_SelfKingGuildInfoReq = 3451,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CreateRechargeOrderReq", Value=1304)]
        ID_CreateRechargeOrderReq = 1304,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifySpouseWeddingInfo", Value=3818)]
        ID_NotifySpouseWeddingInfo = 3818,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SetGuildTaskAccessReq", Value=2381)]
        ID_SetGuildTaskAccessReq = 2381,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendKingGuildTemplInfo", Value=3460)]
        ID_SendKingGuildTemplInfo = 3460,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AddAuctionReq", Value=2108)]
        ID_AddAuctionReq = 2108,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetLuckyMoneyInfoReq", Value=2815)]
        ID_GetLuckyMoneyInfoReq = 2815,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TerritoryWarInfoRsp", Value=3013)]
        ID_TerritoryWarInfoRsp = 3013,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_BroadcastData", Value=432)]
        ID_BroadcastData = 432,
            
        /// <summary>
        /// ErroCodeNtf keeps the spelling Erro in both the member and the Name string. Its value 4
        /// is a single varint byte.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ErroCodeNtf", Value=4)]
        ID_ErroCodeNtf = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfGroupRsp", Value=3303)]
        ID_SelfGroupRsp = 3303,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TopListReq", Value=2201)]
        ID_TopListReq = 2201,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendAssembleTempl", Value=455)]
        ID_SendAssembleTempl = 455,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendLevelSealTemplInfo", Value=2250)]
        ID_SendLevelSealTemplInfo = 2250,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncSpouse2Hella", Value=3819)]
        ID_SyncSpouse2Hella = 3819,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPvpArenaNewBet", Value=2764)]
        ID_NotifyPvpArenaNewBet = 2764,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCountryAlly", Value=2998)]
        ID_NotifyCountryAlly = 2998,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyUpgradeGuild2Hella", Value=2352)]
        ID_NotifyUpgradeGuild2Hella = 2352,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyAuctionTempl", Value=2127)]
        ID_NotifyAuctionTempl = 2127,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DrawMailRsp", Value=1916)]
        ID_DrawMailRsp = 1916,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyClientVersion", Value=1532)]
        ID_NotifyClientVersion = 1532,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerOfflineReq", Value=252)]
        ID_PlayerOfflineReq = 252,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPlayerCDTime", Value=289)]
        ID_NotifyPlayerCDTime = 289,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_BriefGroupReq", Value=3304)]
        ID_BriefGroupReq = 3304,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_InvitePlayerEnterInstRsp", Value=1655)]
        ID_InvitePlayerEnterInstRsp = 1655,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_InitEliteMemberReq", Value=3512)]
        ID_InitEliteMemberReq = 3512,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyServerInfo", Value=612)]
        ID_NotifyServerInfo = 612,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyQueryAddAuction", Value=2125)]
        ID_NotifyQueryAddAuction = 2125,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_EnterKingGuildInstReq", Value=3455)]
        ID_EnterKingGuildInstReq = 3455,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UpgradeGuildLevelRsp", Value=2338)]
        ID_UpgradeGuildLevelRsp = 2338,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyQueryDelAuction", Value=2126)]
        ID_NotifyQueryDelAuction = 2126,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCountryWarPreludeOpen", Value=3122)]
        ID_NotifyCountryWarPreludeOpen = 3122,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifySwitchZeus", Value=1203)]
        ID_NotifySwitchZeus = 1203,
            
        /// <summary>
        /// GameLogInfo is 1, the lowest value in the enum. Because no member is 0, a MessageID
        /// field left at its default does not equal GameLogInfo or any other named member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GameLogInfo", Value=1)]
        ID_GameLogInfo = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ModifyGuildNoticeRsp", Value=2334)]
        ID_ModifyGuildNoticeRsp = 2334,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendCaptureTempl", Value=453)]
        ID_SendCaptureTempl = 453,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendIncGuildContri", Value=2347)]
        ID_SendIncGuildContri = 2347,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_BuyAuctionReq", Value=2114)]
        ID_BuyAuctionReq = 2114,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetPublicGuildTaskReq", Value=2379)]
        ID_GetPublicGuildTaskReq = 2379,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChatCheckRsp", Value=2483)]
        ID_ChatCheckRsp = 2483,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncPlayerName2Hella", Value=3903)]
        ID_SyncPlayerName2Hella = 3903,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendRefreshArenaEnemyReq", Value=2655)]
        ID_SendRefreshArenaEnemyReq = 2655,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetLuckyMoneyInfoRsp", Value=2816)]
        ID_GetLuckyMoneyInfoRsp = 2816,
            
        /// <summary>
        /// LocatePlayerReq 435 and LocatePlayerRsp 436 follow directly after the data run that ends
        /// at RecvData 434.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_LocatePlayerReq", Value=435)]
        ID_LocatePlayerReq = 435,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendFriendShipTempl", Value=458)]
        ID_SendFriendShipTempl = 458,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyDstCountryInfo2Hella", Value=2992)]
        ID_NotifyDstCountryInfo2Hella = 2992,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_BuyArenaMemberPKCountReq", Value=2656)]
        ID_BuyArenaMemberPKCountReq = 2656,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelectPlayerRsp", Value=231)]
        ID_SelectPlayerRsp = 231,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DestroyGuildReq", Value=2316)]
        ID_DestroyGuildReq = 2316,
            
        /// <summary>
        /// HellaSendMailReq is 1920, the highest Mail number, set two above DeleteMailRsp at 1918.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_HellaSendMailReq", Value=1920)]
        ID_HellaSendMailReq = 1920,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CountryWarRankListReq", Value=3118)]
        ID_CountryWarRankListReq = 3118,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCountryKind2Hella", Value=2980)]
        ID_NotifyCountryKind2Hella = 2980,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetCaptureCountryReq", Value=286)]
        ID_GetCaptureCountryReq = 286,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_LogOnlinePlayerAtZeroClock", Value=282)]
        ID_LogOnlinePlayerAtZeroClock = 282,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CheckOnlineReq", Value=6)]
        ID_CheckOnlineReq = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AgreeGuildApplicationRsp", Value=2323)]
        ID_AgreeGuildApplicationRsp = 2323,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SDKRechargeOrderRsp", Value=1307)]
        ID_SDKRechargeOrderRsp = 1307,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CreatePlayerRsp", Value=211)]
        ID_CreatePlayerRsp = 211,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChatRsp", Value=2402)]
        ID_ChatRsp = 2402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetPublicGuildTaskRsp", Value=2380)]
        ID_GetPublicGuildTaskRsp = 2380,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_OpenGuildInstSerialReq", Value=2364)]
        ID_OpenGuildInstSerialReq = 2364,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendCreateInstanceRsp", Value=1611)]
        ID_SendCreateInstanceRsp = 1611,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyDelSDKTalker", Value=2475)]
        ID_NotifyDelSDKTalker = 2475,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendGuildMailRsp", Value=2340)]
        ID_SendGuildMailRsp = 2340,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GatherSDKListenerReq", Value=2476)]
        ID_GatherSDKListenerReq = 2476,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_RecvData", Value=434)]
        ID_RecvData = 434,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerEnterGame", Value=402)]
        ID_PlayerEnterGame = 402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetCaptureCountryRsp", Value=287)]
        ID_GetCaptureCountryRsp = 287,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TryCreateRechargeOrderReq", Value=1302)]
        ID_TryCreateRechargeOrderReq = 1302,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_BuyAuctionRsp", Value=2116)]
        ID_BuyAuctionRsp = 2116,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendPlayerCleanUpInstanceData", Value=1620)]
        ID_SendPlayerCleanUpInstanceData = 1620,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyRecharge", Value=1300)]
        ID_NotifyRecharge = 1300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendGainCountryAwardReq", Value=2972)]
        ID_SendGainCountryAwardReq = 2972,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_InvalidForZeus", Value=604)]
        ID_InvalidForZeus = 604,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendGainLuckyMoneyReq", Value=2808)]
        ID_SendGainLuckyMoneyReq = 2808,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncPlayerVipLevel", Value=439)]
        ID_SyncPlayerVipLevel = 439,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfTeamInfoNtf", Value=1750)]
        ID_SelfTeamInfoNtf = 1750,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChangeElitePkReq", Value=3514)]
        ID_ChangeElitePkReq = 3514,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyGameInfo", Value=422)]
        ID_NotifyGameInfo = 422,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QueryPlayerInfoByNameRsp", Value=1402)]
        ID_QueryPlayerInfoByNameRsp = 1402,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerSwitchHellaRsp", Value=242)]
        ID_PlayerSwitchHellaRsp = 242,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_EnterGuildInstanceReq", Value=2372)]
        ID_EnterGuildInstanceReq = 2372,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CountryWarChatRsp", Value=2461)]
        ID_CountryWarChatRsp = 2461,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ApplyJoinGuildReq", Value=2320)]
        ID_ApplyJoinGuildReq = 2320,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_KickGuildMemberRsp", Value=2330)]
        ID_KickGuildMemberRsp = 2330,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyInitCountry2Hella", Value=2994)]
        ID_NotifyInitCountry2Hella = 2994,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_OtherPlayerTeamBasicInfoReq", Value=1759)]
        ID_OtherPlayerTeamBasicInfoReq = 1759,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendAllowChannel", Value=626)]
        ID_SendAllowChannel = 626,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ApplyJoinGuildRsp", Value=2321)]
        ID_ApplyJoinGuildRsp = 2321,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UnDeletePlayerRsp", Value=225)]
        ID_UnDeletePlayerRsp = 225,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncTopCounter", Value=2205)]
        ID_SyncTopCounter = 2205,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyChangeGuildDuty2Hella", Value=2351)]
        ID_NotifyChangeGuildDuty2Hella = 2351,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ResetGroupInfoReq", Value=3315)]
        ID_ResetGroupInfoReq = 3315,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_StopMatchReq", Value=2502)]
        ID_StopMatchReq = 2502,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyInitGuild2Hella", Value=2348)]
        ID_NotifyInitGuild2Hella = 2348,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetTalkerMemberCountReq", Value=2480)]
        ID_GetTalkerMemberCountReq = 2480,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TryCreateRechargeOrderRsp", Value=1303)]
        ID_TryCreateRechargeOrderRsp = 1303,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendNotifyGuildMemberCounter", Value=2366)]
        ID_SendNotifyGuildMemberCounter = 2366,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_StartCountryWarReq", Value=3113)]
        ID_StartCountryWarReq = 3113,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_RefuseGuildApplicationRsp", Value=2325)]
        ID_RefuseGuildApplicationRsp = 2325,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_KickGroupMemberReq", Value=3312)]
        ID_KickGroupMemberReq = 3312,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendSpouseMarryReq", Value=3808)]
        ID_SendSpouseMarryReq = 3808,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendFlowerReq", Value=1811)]
        ID_SendFlowerReq = 1811,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_KickoutCenterUserRsp", Value=1212)]
        ID_KickoutCenterUserRsp = 1212,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DelRelationRsp", Value=1808)]
        ID_DelRelationRsp = 1808,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SpouseDivorceReq", Value=3811)]
        ID_SpouseDivorceReq = 3811,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DelCountryOfficerRsp", Value=2958)]
        ID_DelCountryOfficerRsp = 2958,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyChangeCountryDuty2Hella", Value=2995)]
        ID_NotifyChangeCountryDuty2Hella = 2995,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DeleteMailReq", Value=1917)]
        ID_DeleteMailReq = 1917,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_InviteCountryAllyReq", Value=2959)]
        ID_InviteCountryAllyReq = 2959,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyOffline", Value=254)]
        ID_NotifyOffline = 254,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ModifyGuildNoticeReq", Value=2333)]
        ID_ModifyGuildNoticeReq = 2333,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyAddLuckyMoney", Value=2810)]
        ID_NotifyAddLuckyMoney = 2810,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DebugCommand", Value=425)]
        ID_DebugCommand = 425,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GainCountryAwardReq", Value=2971)]
        ID_GainCountryAwardReq = 2971,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendIndentityRsp", Value=1205)]
        ID_SendIndentityRsp = 1205,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_LookupOtherEquipReq", Value=1405)]
        ID_LookupOtherEquipReq = 1405,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SetGuildTaskAccessRsp", Value=2382)]
        ID_SetGuildTaskAccessRsp = 2382,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UnicastData", Value=430)]
        ID_UnicastData = 430,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendBetPvpArenaReq", Value=2763)]
        ID_SendBetPvpArenaReq = 2763,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyServerZeusId", Value=801)]
        ID_NotifyServerZeusId = 801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QuitTalkerRoomReq", Value=2479)]
        ID_QuitTalkerRoomReq = 2479,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DelRelationReq", Value=1807)]
        ID_DelRelationReq = 1807,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyTerritoryWarInfo", Value=3011)]
        ID_NotifyTerritoryWarInfo = 3011,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfCountryInfoReq", Value=2951)]
        ID_SelfCountryInfoReq = 2951,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetTalkerMemberCountRsp", Value=2481)]
        ID_GetTalkerMemberCountRsp = 2481,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfAuctionListReq", Value=2119)]
        ID_SelfAuctionListReq = 2119,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_KickoutUser", Value=255)]
        ID_KickoutUser = 255,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyAskEnterWedding", Value=3823)]
        ID_NotifyAskEnterWedding = 3823,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UpdTeamMemberNtf", Value=1753)]
        ID_UpdTeamMemberNtf = 1753,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerInstLoginReq", Value=245)]
        ID_PlayerInstLoginReq = 245,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerLoginRsp", Value=250)]
        ID_PlayerLoginRsp = 250,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyOnline", Value=256)]
        ID_NotifyOnline = 256,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerSwitchZeusRsp", Value=1202)]
        ID_PlayerSwitchZeusRsp = 1202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendCreateInstanceReq", Value=1610)]
        ID_SendCreateInstanceReq = 1610,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_InitOpActivityTempl", Value=4003)]
        ID_InitOpActivityTempl = 4003,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DBIsReady", Value=602)]
        ID_DBIsReady = 602,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyAttackCityWarClose", Value=2912)]
        ID_NotifyAttackCityWarClose = 2912,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetSelfGuildTaskReq", Value=2377)]
        ID_GetSelfGuildTaskReq = 2377,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncPlayerLevelMax", Value=445)]
        ID_SyncPlayerLevelMax = 445,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerSaveConfDataReq", Value=270)]
        ID_PlayerSaveConfDataReq = 270,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_MulticastData", Value=431)]
        ID_MulticastData = 431,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyAttackCityWarOpen", Value=2911)]
        ID_NotifyAttackCityWarOpen = 2911,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ConnError", Value=3)]
        ID_ConnError = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPlayerLeaveInstance", Value=1615)]
        ID_NotifyPlayerLeaveInstance = 1615,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyHellaInfo", Value=421)]
        ID_NotifyHellaInfo = 421,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_LocatePlayerRsp", Value=436)]
        ID_LocatePlayerRsp = 436,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AddCountryOfficerReq", Value=2955)]
        ID_AddCountryOfficerReq = 2955,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NewEventNtf", Value=3702)]
        ID_NewEventNtf = 3702,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPreSwitchHella", Value=246)]
        ID_NotifyPreSwitchHella = 246,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_BossListReq", Value=3002)]
        ID_BossListReq = 3002,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AddGuildGatherMemberReq", Value=2356)]
        ID_AddGuildGatherMemberReq = 2356,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyRechargeOrderRsp", Value=1309)]
        ID_NotifyRechargeOrderRsp = 1309,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendStartMatchReq", Value=2501)]
        ID_SendStartMatchReq = 2501,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerOfflineRsp", Value=253)]
        ID_PlayerOfflineRsp = 253,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerLoginReq", Value=232)]
        ID_PlayerLoginReq = 232,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UpgradeGuildBuildRsp", Value=2343)]
        ID_UpgradeGuildBuildRsp = 2343,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerLogout", Value=251)]
        ID_PlayerLogout = 251,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DelAuctionReq", Value=2117)]
        ID_DelAuctionReq = 2117,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncLevelSealInfo", Value=2256)]
        ID_SyncLevelSealInfo = 2256,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CreateRechargeOrderRsp", Value=1305)]
        ID_CreateRechargeOrderRsp = 1305,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PersonAuctionListReq", Value=2123)]
        ID_PersonAuctionListReq = 2123,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GainCountryAwardRsp", Value=2973)]
        ID_GainCountryAwardRsp = 2973,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CountryWarRankListRsp", Value=3119)]
        ID_CountryWarRankListRsp = 3119,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AnswerCountryAllyRsp", Value=2962)]
        ID_AnswerCountryAllyRsp = 2962,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_BidAuctionRsp", Value=2113)]
        ID_BidAuctionRsp = 2113,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyGainArenaFirstPlaceAward", Value=2671)]
        ID_NotifyGainArenaFirstPlaceAward = 2671,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_RelationListNtf", Value=1801)]
        ID_RelationListNtf = 1801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChatReq", Value=2400)]
        ID_ChatReq = 2400,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCenterZeusLoginRsp", Value=1210)]
        ID_NotifyCenterZeusLoginRsp = 1210,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SpouseAskEngageReq", Value=3800)]
        ID_SpouseAskEngageReq = 3800,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyDelGuildGatherMember", Value=2359)]
        ID_NotifyDelGuildGatherMember = 2359,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_MailListReq", Value=1907)]
        ID_MailListReq = 1907,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_RefreshCardEnemyInfoRsp", Value=3202)]
        ID_RefreshCardEnemyInfoRsp = 3202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DestroyCountryAllyRsp", Value=2964)]
        ID_DestroyCountryAllyRsp = 2964,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SDKTalkerRsp", Value=2471)]
        ID_SDKTalkerRsp = 2471,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GroupListReq", Value=3300)]
        ID_GroupListReq = 3300,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DestroyGuildRsp", Value=2317)]
        ID_DestroyGuildRsp = 2317,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_KingGuildBidRsp", Value=3454)]
        ID_KingGuildBidRsp = 3454,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_KeepAlive", Value=5)]
        ID_KeepAlive = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CreateSingleInstReq", Value=1652)]
        ID_CreateSingleInstReq = 1652,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_InvitePlayerEnterInstReq", Value=1654)]
        ID_InvitePlayerEnterInstReq = 1654,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncKingGuild", Value=3461)]
        ID_SyncKingGuild = 3461,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendCardTemplInfo", Value=3200)]
        ID_SendCardTemplInfo = 3200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCenterPlayerLogin", Value=283)]
        ID_NotifyCenterPlayerLogin = 283,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ElitePrepareInfoReq", Value=3516)]
        ID_ElitePrepareInfoReq = 3516,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AddAuctionRsp", Value=2110)]
        ID_AddAuctionRsp = 2110,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncPlayerPk3v3", Value=442)]
        ID_SyncPlayerPk3v3 = 442,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyAllCenterData2Client", Value=1214)]
        ID_NotifyAllCenterData2Client = 1214,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendNotifyInquiryState", Value=2550)]
        ID_SendNotifyInquiryState = 2550,
            
        /// <summary>
        /// CountryWarChatReq 2460 pairs with CountryWarChatRsp 2461. They sit in the chat range
        /// near DIYNoticeNtf 2450 and SysNoticeNtf 2451, not in the CountryWar block at 3111.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CountryWarChatReq", Value=2460)]
        ID_CountryWarChatReq = 2460,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyAllyCountryInfo2Hella", Value=2993)]
        ID_NotifyAllyCountryInfo2Hella = 2993,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyOtherPlayerInstanceInvalid", Value=1656)]
        ID_NotifyOtherPlayerInstanceInvalid = 1656,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TakeGuildTaskRsp", Value=2384)]
        ID_TakeGuildTaskRsp = 2384,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GatherGuildMemberReq", Value=2354)]
        ID_GatherGuildMemberReq = 2354,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCloseIpWhiteList", Value=1517)]
        ID_NotifyCloseIpWhiteList = 1517,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QueryPlayerPostionInfoRsp", Value=1408)]
        ID_QueryPlayerPostionInfoRsp = 1408,
            
        /// <summary>
        /// NotifyCountryWar is 1535, apart from the CountryWar block at 3111 to 3123. Code that
        /// tests for CountryWar messages by number range has to include this value separately.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCountryWar", Value=1535)]
        ID_NotifyCountryWar = 1535,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QueryPlayerListReq", Value=200)]
        ID_QueryPlayerListReq = 200,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifySwitchHella", Value=243)]
        ID_NotifySwitchHella = 243,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChangeNameRsp", Value=3904)]
        ID_ChangeNameRsp = 3904,
            
        /// <summary>
        /// DBAuctionPage is 2102, the lowest Auction-related number, six below AddAuctionReq at
        /// 2108.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DBAuctionPage", Value=2102)]
        ID_DBAuctionPage = 2102,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyArenaPKWin", Value=2658)]
        ID_NotifyArenaPKWin = 2658,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetSelfGuildMoneyRsp", Value=2376)]
        ID_GetSelfGuildMoneyRsp = 2376,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfCountryInfoRsp", Value=2952)]
        ID_SelfCountryInfoRsp = 2952,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCenterPlayerLogout", Value=284)]
        ID_NotifyCenterPlayerLogout = 284,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UpgradeGuildBuildReq", Value=2342)]
        ID_UpgradeGuildBuildReq = 2342,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyActiveSceneInfo", Value=423)]
        ID_NotifyActiveSceneInfo = 423,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncPlayerRank", Value=443)]
        ID_SyncPlayerRank = 443,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DIYNoticeNtf", Value=2450)]
        ID_DIYNoticeNtf = 2450,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ChangeElitePkRsp", Value=3515)]
        ID_ChangeElitePkRsp = 3515,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyCastleTemplInfo", Value=2562)]
        ID_NotifyCastleTemplInfo = 2562,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerSwitchHellaLoginReq", Value=244)]
        ID_PlayerSwitchHellaLoginReq = 244,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetFlowerInfoRsp", Value=1816)]
        ID_GetFlowerInfoRsp = 1816,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendAttackCityWarTempl", Value=2910)]
        ID_SendAttackCityWarTempl = 2910,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPlayerEnterInstance", Value=1614)]
        ID_NotifyPlayerEnterInstance = 1614,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QueryPlayerInfoByNameReq", Value=1401)]
        ID_QueryPlayerInfoByNameReq = 1401,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_LogInfo", Value=605)]
        ID_LogInfo = 605,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TakeGuildTaskNotice", Value=2391)]
        ID_TakeGuildTaskNotice = 2391,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendMailRsp", Value=1911)]
        ID_SendMailRsp = 1911,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_QuitTeamReq", Value=1704)]
        ID_QuitTeamReq = 1704,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendLuckyMoneyReq", Value=2805)]
        ID_SendLuckyMoneyReq = 2805,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_EventListReq", Value=3700)]
        ID_EventListReq = 3700,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyGainAttackCityWarScore", Value=2913)]
        ID_NotifyGainAttackCityWarScore = 2913,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GroupOpRsp", Value=3316)]
        ID_GroupOpRsp = 3316,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyLogPlayerLogin", Value=3600)]
        ID_NotifyLogPlayerLogin = 3600,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SetGuildAutoConfReq", Value=2389)]
        ID_SetGuildAutoConfReq = 2389,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UpgradeGuildLevelReq", Value=2337)]
        ID_UpgradeGuildLevelReq = 2337,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncPlayerLevel", Value=437)]
        ID_SyncPlayerLevel = 437,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_EliteInfoReq", Value=3510)]
        ID_EliteInfoReq = 3510,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendSysLuckyMoneyReq", Value=2814)]
        ID_SendSysLuckyMoneyReq = 2814,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DestroyTeamNtf", Value=1755)]
        ID_DestroyTeamNtf = 1755,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyArenaTempl", Value=2670)]
        ID_NotifyArenaTempl = 2670,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyDeleteInstance", Value=1613)]
        ID_NotifyDeleteInstance = 1613,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_OtherTeamInfoReq", Value=1748)]
        ID_OtherTeamInfoReq = 1748,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyGuildInstInfo", Value=2365)]
        ID_NotifyGuildInstInfo = 2365,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerSwitchHellaReq", Value=241)]
        ID_PlayerSwitchHellaReq = 241,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_DeletePlayerReq", Value=220)]
        ID_DeletePlayerReq = 220,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AgreeGuildApplicationReq", Value=2322)]
        ID_AgreeGuildApplicationReq = 2322,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyPvpArenaPKList", Value=2760)]
        ID_NotifyPvpArenaPKList = 2760,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GetSelfGuildMoneyReq", Value=2375)]
        ID_GetSelfGuildMoneyReq = 2375,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerAssembleReq", Value=449)]
        ID_PlayerAssembleReq = 449,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendSendMailReq", Value=1910)]
        ID_SendSendMailReq = 1910,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ArenaPKEnemyReq", Value=2652)]
        ID_ArenaPKEnemyReq = 2652,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PlayerDisconn", Value=257)]
        ID_PlayerDisconn = 257,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyTeamChange", Value=2504)]
        ID_NotifyTeamChange = 2504,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CheckOnlineRsp", Value=7)]
        ID_CheckOnlineRsp = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyInstanceResult", Value=1612)]
        ID_NotifyInstanceResult = 1612,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CountryWarInfoReq", Value=3111)]
        ID_CountryWarInfoReq = 3111,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_InquiryVoteReq", Value=2552)]
        ID_InquiryVoteReq = 2552,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_TopListRsp", Value=2202)]
        ID_TopListRsp = 2202,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_MailListRsp", Value=1908)]
        ID_MailListRsp = 1908,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyEnterCenterInstance", Value=1650)]
        ID_NotifyEnterCenterInstance = 1650,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_GatherTeamMemberReq", Value=1762)]
        ID_GatherTeamMemberReq = 1762,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyBossHp", Value=3001)]
        ID_NotifyBossHp = 3001,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SelfGuildReq", Value=2311)]
        ID_SelfGuildReq = 2311,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncLogPlayerInfo", Value=3602)]
        ID_SyncLogPlayerInfo = 3602,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_ApplyJoinTeamReq", Value=1702)]
        ID_ApplyJoinTeamReq = 1702,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_OtherTeamInfoRsp", Value=1749)]
        ID_OtherTeamInfoRsp = 1749,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SyncPlayerRefineMaster", Value=457)]
        ID_SyncPlayerRefineMaster = 457,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SpouseAskEngageRsp", Value=3801)]
        ID_SpouseAskEngageRsp = 3801,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_AddCountryOfficerRsp", Value=2956)]
        ID_AddCountryOfficerRsp = 2956,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendTeamInfo", Value=1758)]
        ID_SendTeamInfo = 1758,
            
        /// <summary>
        /// SwitchHella is 240, the first of the Hella switch run. PlayerSwitchHellaReq and
        /// PlayerSwitchHellaRsp take 241 and 242, NotifySwitchHella 243, PlayerSwitchHellaLoginReq
        /// 244, PlayerInstLoginReq 245 and NotifyPreSwitchHella 246.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SwitchHella", Value=240)]
        ID_SwitchHella = 240,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendMailReq", Value=1909)]
        ID_SendMailReq = 1909,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_PvpArenaChampionListRsp", Value=2766)]
        ID_PvpArenaChampionListRsp = 2766,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_CreatePlayerReq", Value=210)]
        ID_CreatePlayerReq = 210,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ID_NotifyReplaceCardEnemy", Value=3203)]
        ID_NotifyReplaceCardEnemy = 3203,
            
        /// <summary>
        /// UpdTeamMemberHpMpNtf is 1756, the last of the team Ntf run that starts at
        /// SelfTeamInfoNtf 1750. SyncTeamMemberInfo2Zeus follows at 1757.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_UpdTeamMemberHpMpNtf", Value=1756)]
        ID_UpdTeamMemberHpMpNtf = 1756,
            
        /// <summary>
        /// SendIncGuildLiveness is 2346, between SendIncGuildMoney 2345 and SendIncGuildContri
        /// 2347. It is the last member declared, though its number is in the middle of the Guild
        /// block, which again shows that order in the list has no bearing on the values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_SendIncGuildLiveness", Value=2346)]
        ID_SendIncGuildLiveness = 2346,
    }
    
}
