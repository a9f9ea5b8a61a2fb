/*
 * Gives each kind of message a fixed integer code under a readable name, through the S2CID enum.
 * protobuf-net reads the ProtoContract and ProtoEnum attributes for the schema name of the type
 * and of every member. Each attribute repeats the member's name and its integer, so only the
 * integer is written when a field of this type is serialized. Members sit in loose groups, not in
 * numeric order, and the numbering has gaps. Declaration position therefore carries no meaning;
 * only each member's value does. The enum holds no state, calls nothing, and needs no call order.
 */
using ProtoBuf;

namespace proto
{
	namespace S2CPROTO {
		/// <summary>
		/// The contract Name gives the schema name "S2CID" independently of the C# identifier, so
		/// renaming the enum in code alone leaves that name as it is. No member has the value 0.
		/// default(S2CID), and any field of this type that was never assigned, is therefore 0 and
		/// matches no named member. Code that checks for a known kind should treat 0 as "not set"
		/// rather than map it to the lowest member, ID_ERRORMSG.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name="S2CID")]
		public enum S2CID
		{
			
			/// <summary>
			/// Values 1 to 5 form the lowest unbroken run in the enum. Each of them fits in one
			/// byte when written as a protobuf varint, because any value from 0 to 127 needs only
			/// seven bits. For example, ID_ERRORMSG = 1 is the single byte 0x01.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_ERRORMSG", Value=1)]
			ID_ERRORMSG = 1,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJINVALID", Value=2)]
			ID_OBJINVALID = 2,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SKILLERRORMSG", Value=3)]
			ID_SKILLERRORMSG = 3,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJHPMPMSG", Value=4)]
			ID_OBJHPMPMSG = 4,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SYNCPLAYERNAME", Value=5)]
			ID_SYNCPLAYERNAME = 5,
			
			/// <summary>
			/// These four members use 10 to 13 but are declared 12, 13, 10, 11. Lookups go by
			/// value, so that order changes nothing. No member has 6 to 9. An int in that range
			/// cast to S2CID is still a legal enum value, but Enum.IsDefined returns false for it.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERSHOWINFOLIST", Value=12)]
			ID_PLAYERSHOWINFOLIST = 12,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERBRIEFMSG", Value=13)]
			ID_PLAYERBRIEFMSG = 13,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFSHOWMSG", Value=10)]
			ID_SELFSHOWMSG = 10,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFBRIEFMSG", Value=11)]
			ID_SELFBRIEFMSG = 11,
			
			/// <summary>
			/// From here through ID_SELFTRANSMITPOS, the fourteen members use every value from 20
			/// to 33, declared in shuffled order and starting at 28. No free value is left in 20 to
			/// 33, so a new member placed in this group needs a number outside that range to stay
			/// unique.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERLEAVEGAME", Value=28)]
			ID_PLAYERLEAVEGAME = 28,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFPOSITION", Value=23)]
			ID_SELFPOSITION = 23,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOSIGHTLIST", Value=22)]
			ID_NOSIGHTLIST = 22,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_LEAVECELL", Value=21)]
			ID_LEAVECELL = 21,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERENTERCELL", Value=20)]
			ID_PLAYERENTERCELL = 20,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSTARTFLY", Value=31)]
			ID_NOTIFYSTARTFLY = 31,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSTOPFLY", Value=32)]
			ID_NOTIFYSTOPFLY = 32,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYPOSITION", Value=30)]
			ID_NOTIFYPOSITION = 30,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OPTIMIZENORMALMOVE", Value=33)]
			ID_OPTIMIZENORMALMOVE = 33,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJECTMOVE", Value=24)]
			ID_OBJECTMOVE = 24,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NORMALMOVE", Value=29)]
			ID_NORMALMOVE = 29,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFMOVESEQ", Value=26)]
			ID_SELFMOVESEQ = 26,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJECTSTOPMOVE", Value=25)]
			ID_OBJECTSTOPMOVE = 25,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFTRANSMITPOS", Value=27)]
			ID_SELFTRANSMITPOS = 27,
			
			/// <summary>
			/// 151 is declared before 150. Both are above 127, so each takes two varint bytes.
			/// Trace for 150: the low seven bits are 22, or 0x16; the continuation bit is set,
			/// giving 0x96. The remaining 150 &gt;&gt; 7 = 1 gives 0x01. 150 is therefore written
			/// as 0x96 0x01.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFINCATTRIBUTE", Value=151)]
			ID_SELFINCATTRIBUTE = 151,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFATTRIBUTE", Value=150)]
			ID_SELFATTRIBUTE = 150,
			
			/// <summary>
			/// 108 and 109 are declared here, apart from the other members between 100 and 120
			/// further down. Because the values of one numeric range are spread over several
			/// places, checking a candidate value against only its nearby neighbours is not enough;
			/// search the whole enum before reusing a number.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFCHOOSETARGET", Value=108)]
			ID_SELFCHOOSETARGET = 108,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFCANCELTARGET", Value=109)]
			ID_SELFCANCELTARGET = 109,
			
			/// <summary>
			/// 90 and 91 sit here, but 92 (ID_REFRESHGFXSTATE) is declared much further down. 102
			/// (ID_SELFDISPELFORBID) also sits here rather than with the other values between 100
			/// and 120.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFBUFFICON", Value=90)]
			ID_SELFBUFFICON = 90,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJBUFFICON", Value=91)]
			ID_OBJBUFFICON = 91,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFDISPELFORBID", Value=102)]
			ID_SELFDISPELFORBID = 102,
			
			/// <summary>
			/// From here through ID_NOTIFYTEMPSKILLCOUNT, seventeen members use every value from 50
			/// to 66. They start at 59 and follow no sorted order. A member added to this group
			/// must therefore take a value above 66 or below 50.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFEXTRASKILL", Value=59)]
			ID_SELFEXTRASKILL = 59,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFEXTRASKILLADDON", Value=63)]
			ID_SELFEXTRASKILLADDON = 63,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTEMPSKILLINFO", Value=65)]
			ID_NOTIFYTEMPSKILLINFO = 65,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYLEARNSKILLINFO", Value=64)]
			ID_NOTIFYLEARNSKILLINFO = 64,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFSTOPSKILL", Value=55)]
			ID_SELFSTOPSKILL = 55,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJRUNNORMALATTACK", Value=52)]
			ID_OBJRUNNORMALATTACK = 52,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJECTSKILLINTERRUPT", Value=56)]
			ID_OBJECTSKILLINTERRUPT = 56,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJRUNPOSSKILL", Value=60)]
			ID_OBJRUNPOSSKILL = 60,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFLEARNSKILL", Value=58)]
			ID_SELFLEARNSKILL = 58,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJRUNSKILL", Value=51)]
			ID_OBJRUNSKILL = 51,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFSKILLDATA", Value=50)]
			ID_SELFSKILLDATA = 50,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFSKILLADDON", Value=62)]
			ID_SELFSKILLADDON = 62,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJCONTINUERUNSKILL", Value=53)]
			ID_OBJCONTINUERUNSKILL = 53,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJBESKILLED", Value=54)]
			ID_OBJBESKILLED = 54,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJSKILLMOVE", Value=57)]
			ID_OBJSKILLMOVE = 57,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJCONTINUERUNPOSSKILL", Value=61)]
			ID_OBJCONTINUERUNPOSSKILL = 61,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTEMPSKILLCOUNT", Value=66)]
			ID_NOTIFYTEMPSKILLCOUNT = 66,
			
			/// <summary>
			/// The members from here through ID_SELFDEATH, together with 102, 108 and 109 declared
			/// above, fill every value from 100 to 120. 121 (ID_PLAYERPROTECTSTATEINFO) follows
			/// just after. Between them sits 910, which stands alone in the 900s apart from 900 to
			/// 903.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_GAINFORCEATTACK", Value=112)]
			ID_GAINFORCEATTACK = 112,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERPKPROTECT", Value=113)]
			ID_PLAYERPKPROTECT = 113,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYPKLEVEL", Value=111)]
			ID_NOTIFYPKLEVEL = 111,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFNOTIFYFORBID", Value=101)]
			ID_SELFNOTIFYFORBID = 101,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJNOTIFYFORBID", Value=100)]
			ID_OBJNOTIFYFORBID = 100,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSNEAK", Value=117)]
			ID_NOTIFYSNEAK = 117,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFNOTIFYTIMEFORBID", Value=115)]
			ID_SELFNOTIFYTIMEFORBID = 115,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJNOTIFYTIMEFORBID", Value=114)]
			ID_OBJNOTIFYTIMEFORBID = 114,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJDISPELFORBID", Value=116)]
			ID_OBJDISPELFORBID = 116,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJHURTRESULT", Value=104)]
			ID_OBJHURTRESULT = 104,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJBEHURT", Value=103)]
			ID_OBJBEHURT = 103,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJBEHEAL", Value=118)]
			ID_OBJBEHEAL = 118,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJHEALRESULT", Value=119)]
			ID_OBJHEALRESULT = 119,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERDEATH", Value=106)]
			ID_PLAYERDEATH = 106,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERREVIVE", Value=107)]
			ID_PLAYERREVIVE = 107,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJNOTIFYFORBIDBECHOSEN", Value=120)]
			ID_OBJNOTIFYFORBIDBECHOSEN = 120,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYINVADERSTATE", Value=110)]
			ID_NOTIFYINVADERSTATE = 110,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFDEATH", Value=105)]
			ID_SELFDEATH = 105,
			
			/// <summary>
			/// 910 is the only member between 904 and 919. Its neighbours in declaration order, 105
			/// and 121, have nothing to do with its value, which again shows that position in this
			/// list implies no numeric relation.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYMONEYMINEINFO", Value=910)]
			ID_NOTIFYMONEYMINEINFO = 910,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERPROTECTSTATEINFO", Value=121)]
			ID_PLAYERPROTECTSTATEINFO = 121,
			
			/// <summary>
			/// These six members use 300, 301 and 303 to 306, declared out of order. No member has
			/// 302, so a cast from 302 yields an unnamed value.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYPLAYERGOLD", Value=300)]
			ID_NOTIFYPLAYERGOLD = 300,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYPLAYERBINDGOLD", Value=301)]
			ID_NOTIFYPLAYERBINDGOLD = 301,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFGAINMONEY", Value=303)]
			ID_SELFGAINMONEY = 303,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFGAINMONEYWITHPOS", Value=306)]
			ID_SELFGAINMONEYWITHPOS = 306,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFSPENDMONEY", Value=304)]
			ID_SELFSPENDMONEY = 304,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFMONEYINFO", Value=305)]
			ID_SELFMONEYINFO = 305,
			
			/// <summary>
			/// 200, 201, 202, 204 and 205 are declared here with 250 among them; no member has 203.
			/// 250 numerically belongs with 251 to 260, which are declared much further down
			/// starting at ID_NOTIFYEQUIPSHOWHIDE. Together those eleven members fill 250 to 260.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFITEMDETAIL", Value=200)]
			ID_SELFITEMDETAIL = 200,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFITEMEMPTY", Value=201)]
			ID_SELFITEMEMPTY = 201,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSELFEQUIPITEM", Value=250)]
			ID_NOTIFYSELFEQUIPITEM = 250,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSELLITEM", Value=204)]
			ID_NOTIFYSELLITEM = 204,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFOBTAINITEM", Value=202)]
			ID_SELFOBTAINITEM = 202,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFITEMDISAPPEAR", Value=205)]
			ID_SELFITEMDISAPPEAR = 205,
			
			/// <summary>
			/// 371 is declared here, away from 370 and 372 further down and from 373 and 374 after
			/// those. Together the five members fill 370 to 374.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_MATTERENTERCELL", Value=371)]
			ID_MATTERENTERCELL = 371,
			
			/// <summary>
			/// The five members from here through ID_NOTIFYCAPTUREENERGY fill 830 to 834. They are
			/// declared starting at 832 and end with 830.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_STARTCAPTURE", Value=832)]
			ID_STARTCAPTURE = 832,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_STOPCAPTURE", Value=833)]
			ID_STOPCAPTURE = 833,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_STARTCAPTUREMOTION", Value=834)]
			ID_STARTCAPTUREMOTION = 834,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCAPTURETAME", Value=831)]
			ID_NOTIFYCAPTURETAME = 831,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCAPTUREENERGY", Value=830)]
			ID_NOTIFYCAPTUREENERGY = 830,
			
			/// <summary>
			/// 350 to 352 are declared here. 353 to 357 follow much later, starting at ID_NPCDEATH,
			/// so all of 350 to 357 is taken across the two places.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NPCENTERCELL", Value=351)]
			ID_NPCENTERCELL = 351,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NPCBRIEFMSG", Value=350)]
			ID_NPCBRIEFMSG = 350,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NPCSHOWINFOLIST", Value=352)]
			ID_NPCSHOWINFOLIST = 352,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_MATTERSHOWINFOLIST", Value=370)]
			ID_MATTERSHOWINFOLIST = 370,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_MATTERBEPICKUP", Value=372)]
			ID_MATTERBEPICKUP = 372,
			
			/// <summary>
			/// 390 and 391 are the only members in the 390s.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_BULLETENTERCELL", Value=390)]
			ID_BULLETENTERCELL = 390,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_BULLETSHOWINFOLIST", Value=391)]
			ID_BULLETSHOWINFOLIST = 391,
			
			/// <summary>
			/// Three unrelated values follow one another here: 330, 1001 and 930. Each is the only
			/// member within a few numbers of it. 1001 shares its run with 1000 and 1002 to 1005,
			/// which are declared in other places.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFVIPINFO", Value=330)]
			ID_SELFVIPINFO = 330,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYEROPRESULT", Value=1001)]
			ID_PLAYEROPRESULT = 1001,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYPLAYERSPOUSE", Value=930)]
			ID_NOTIFYPLAYERSPOUSE = 930,
			
			/// <summary>
			/// These four members fill 960 to 963, declared in the order 961, 960, 963, 962.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTALENTINFO", Value=961)]
			ID_NOTIFYTALENTINFO = 961,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYALLTALENTINFO", Value=960)]
			ID_NOTIFYALLTALENTINFO = 960,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTALENTCLIENTDATA", Value=963)]
			ID_NOTIFYTALENTCLIENTDATA = 963,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCLRACTIVETALENTSUCC", Value=962)]
			ID_NOTIFYCLRACTIVETALENTSUCC = 962,
			
			/// <summary>
			/// 435 to 437 are declared here and 433 just after. 430 to 432 appear a little further
			/// down, and 434 and 438 further still. Together they fill 430 to 438 from three
			/// separate places.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFGUILDINITINFO", Value=435)]
			ID_SELFGUILDINITINFO = 435,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJGUILDBRIEF", Value=436)]
			ID_OBJGUILDBRIEF = 436,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SYNCGUILDCONTRI", Value=437)]
			ID_SYNCGUILDCONTRI = 437,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTEAMINFO", Value=433)]
			ID_NOTIFYTEAMINFO = 433,
			
			/// <summary>
			/// 374 is declared before 373. Both belong with 370 to 372 declared above.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYENDCOLLECT", Value=374)]
			ID_NOTIFYENDCOLLECT = 374,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSTARTCOLLECT", Value=373)]
			ID_NOTIFYSTARTCOLLECT = 373,
			
			/// <summary>
			/// These eight members fill every value from 161 to 168, declared starting at 163.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEXCHANGEITEM", Value=163)]
			ID_NOTIFYEXCHANGEITEM = 163,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEXCHANGESTOREITEMWITHPACKAGE", Value=162)]
			ID_NOTIFYEXCHANGESTOREITEMWITHPACKAGE = 162,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFSTOREPACKAGEOPEN", Value=164)]
			ID_SELFSTOREPACKAGEOPEN = 164,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFSTOREPACKAGECLOSE", Value=165)]
			ID_SELFSTOREPACKAGECLOSE = 165,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFPACKAGEINDEXUNLOCK", Value=166)]
			ID_SELFPACKAGEINDEXUNLOCK = 166,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYARRANGEPACKAGE", Value=167)]
			ID_NOTIFYARRANGEPACKAGE = 167,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFCHANGEPACKAGESIZE", Value=168)]
			ID_SELFCHANGEPACKAGESIZE = 168,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYPACKAGEDETAIL", Value=161)]
			ID_NOTIFYPACKAGEDETAIL = 161,
			
			/// <summary>
			/// 460 is declared here and 461 (ID_NOTIFYCOUNTERINFO) further down. They are the only
			/// two members in the 460s.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYPACKCOUNTERINFO", Value=460)]
			ID_NOTIFYPACKCOUNTERINFO = 460,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_ROLLNOTIFY", Value=431)]
			ID_ROLLNOTIFY = 431,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_ROLLSTART", Value=430)]
			ID_ROLLSTART = 430,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_ROLLCLOSE", Value=432)]
			ID_ROLLCLOSE = 432,
			
			/// <summary>
			/// 410 and 411 are the only members in the 410s. 420 to 422 follow as a separate
			/// unbroken run.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFCOOLDOWNDATA", Value=410)]
			ID_SELFCOOLDOWNDATA = 410,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SETCOOLDOWN", Value=411)]
			ID_SETCOOLDOWN = 411,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYLEVELUP", Value=420)]
			ID_NOTIFYLEVELUP = 420,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFGAINEXP", Value=421)]
			ID_SELFGAINEXP = 421,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYUSETIRED", Value=422)]
			ID_NOTIFYUSETIRED = 422,
			
			/// <summary>
			/// These four members use 400, 401, 404 and 405. No member has 402 or 403.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_MODIFYREPU", Value=400)]
			ID_MODIFYREPU = 400,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERREPUINIT", Value=401)]
			ID_PLAYERREPUINIT = 401,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_MODIFYTOTALNUM", Value=404)]
			ID_MODIFYTOTALNUM = 404,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERTOTALNUMINIT", Value=405)]
			ID_PLAYERTOTALNUMINIT = 405,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCOUNTERINFO", Value=461)]
			ID_NOTIFYCOUNTERINFO = 461,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYGROUPINFO", Value=438)]
			ID_NOTIFYGROUPINFO = 438,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTEAMMEMBERPOS", Value=434)]
			ID_NOTIFYTEAMMEMBERPOS = 434,
			
			/// <summary>
			/// 92, 940 and 950 each stand alone here. 92 completes the run 90 to 92 whose other two
			/// members are declared near the top.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_REFRESHGFXSTATE", Value=92)]
			ID_REFRESHGFXSTATE = 92,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYARTIFACTENERGYINFO", Value=940)]
			ID_NOTIFYARTIFACTENERGYINFO = 940,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSCENEGLOBALVALUE", Value=950)]
			ID_NOTIFYSCENEGLOBALVALUE = 950,
			
			/// <summary>
			/// Two-member and three-member runs follow: 530 and 531 (declared 531 first), 510 and
			/// 511, 480 to 482, and 490 and 491.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFTIMEINFO", Value=531)]
			ID_SELFTIMEINFO = 531,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFDOUBLEEXPTIME", Value=530)]
			ID_SELFDOUBLEEXPTIME = 530,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFSYSTRADESTART", Value=510)]
			ID_SELFSYSTRADESTART = 510,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFSYSTRADEEND", Value=511)]
			ID_SELFSYSTRADEEND = 511,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYACTIVITYINITDATA", Value=480)]
			ID_NOTIFYACTIVITYINITDATA = 480,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTRYGAINACTIVITYAWARD", Value=481)]
			ID_NOTIFYTRYGAINACTIVITYAWARD = 481,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFACTIVITYINFO", Value=482)]
			ID_SELFACTIVITYINFO = 482,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSTARTOPENCARD", Value=490)]
			ID_NOTIFYSTARTOPENCARD = 490,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYOPENONECARD", Value=491)]
			ID_NOTIFYOPENONECARD = 491,
			
			/// <summary>
			/// These five members fill 353 to 357 and join 350 to 352 declared earlier.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NPCDEATH", Value=353)]
			ID_NPCDEATH = 353,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJDISAPPEAR", Value=354)]
			ID_OBJDISAPPEAR = 354,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSTARTNPCSERV", Value=355)]
			ID_NOTIFYSTARTNPCSERV = 355,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYDONPCSERVRESULT", Value=356)]
			ID_NOTIFYDONPCSERVRESULT = 356,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYDUMMYPLAYERINFO", Value=357)]
			ID_NOTIFYDUMMYPLAYERINFO = 357,
			
			/// <summary>
			/// From here through ID_NOTIFYEXPINSTANCEINFO, with ID_NOTIFYJUDGEINSTANCEINFO declared
			/// further down, the members fill every value from 560 to 578. 810
			/// (ID_NOTIFYBATTLEFIELDINFO) is declared in the middle of this run although its value
			/// is far outside it.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_PVPSCOREBATTLEPVPFLAGCHANGECAMPFORALL", Value=561)]
			ID_PVPSCOREBATTLEPVPFLAGCHANGECAMPFORALL = 561,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_BATTLEPVPFLAGCHANGECAMPFORAROUND", Value=560)]
			ID_BATTLEPVPFLAGCHANGECAMPFORAROUND = 560,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PVPSCOREBATTLEPVPNPCCHANGECAMPFORALL", Value=562)]
			ID_PVPSCOREBATTLEPVPNPCCHANGECAMPFORALL = 562,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PVPSCOREBATTLERESULT", Value=563)]
			ID_PVPSCOREBATTLERESULT = 563,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYBATTLEFIELDINFO", Value=810)]
			ID_NOTIFYBATTLEFIELDINFO = 810,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYBATTLEDAMAGEINFO", Value=564)]
			ID_NOTIFYBATTLEDAMAGEINFO = 564,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_GUILDPVPBATTLEINFO", Value=565)]
			ID_GUILDPVPBATTLEINFO = 565,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_GUILDPVPBATTLERESULT", Value=566)]
			ID_GUILDPVPBATTLERESULT = 566,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_BATTLEFIELDALLINFO", Value=568)]
			ID_BATTLEFIELDALLINFO = 568,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_BATTLEFIELDKILLCOUNT", Value=567)]
			ID_BATTLEFIELDKILLCOUNT = 567,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYNORMALPVPINSTANCEINFO", Value=571)]
			ID_NOTIFYNORMALPVPINSTANCEINFO = 571,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYHPINFO", Value=572)]
			ID_NOTIFYHPINFO = 572,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSCUFFLEINFO", Value=573)]
			ID_NOTIFYSCUFFLEINFO = 573,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYMONEYMINEINSTANCEALLINFO", Value=574)]
			ID_NOTIFYMONEYMINEINSTANCEALLINFO = 574,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEXPINSTANCERESOUCEINFO", Value=576)]
			ID_NOTIFYEXPINSTANCERESOUCEINFO = 576,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEXPINSTANCEVOTEINFO", Value=575)]
			ID_NOTIFYEXPINSTANCEVOTEINFO = 575,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCRUISEINFOHIGH", Value=577)]
			ID_NOTIFYCRUISEINFOHIGH = 577,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCRUISEINFONORMAL", Value=578)]
			ID_NOTIFYCRUISEINFONORMAL = 578,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEXPINSTANCEINFO", Value=570)]
			ID_NOTIFYEXPINSTANCEINFO = 570,
			
			/// <summary>
			/// These members use 582 to 589, and ID_SELFMONTHSIGN just below adds 590. No member
			/// has 579, 580 or 581, so the 560 to 578 run and the 582 to 590 run are separate.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYBOSSINSTLOTTERY", Value=582)]
			ID_NOTIFYBOSSINSTLOTTERY = 582,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYINSTANCEENERGY", Value=587)]
			ID_NOTIFYINSTANCEENERGY = 587,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSELFINSTGATEINFO", Value=583)]
			ID_NOTIFYSELFINSTGATEINFO = 583,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYINSTANCECOUNTER", Value=586)]
			ID_NOTIFYINSTANCECOUNTER = 586,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYINSTANCEALLCOUNTER", Value=585)]
			ID_NOTIFYINSTANCEALLCOUNTER = 585,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYINSTANCESTAR", Value=589)]
			ID_NOTIFYINSTANCESTAR = 589,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYINSTANCEALLSTAR", Value=588)]
			ID_NOTIFYINSTANCEALLSTAR = 588,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSELFFINISHINSTGATE", Value=584)]
			ID_NOTIFYSELFFINISHINSTGATE = 584,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYJUDGEINSTANCEINFO", Value=569)]
			ID_NOTIFYJUDGEINSTANCEINFO = 569,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFMONTHSIGN", Value=590)]
			ID_SELFMONTHSIGN = 590,
			
			/// <summary>
			/// 660 to 662 and 670 to 671 are two separate runs; no member has 663 to 669.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYALLTITLEINFO", Value=660)]
			ID_NOTIFYALLTITLEINFO = 660,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_EQUIPTITLERESULT", Value=661)]
			ID_EQUIPTITLERESULT = 661,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_ACTIVETITLE", Value=662)]
			ID_ACTIVETITLE = 662,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYALLILLUSIONINFO", Value=670)]
			ID_NOTIFYALLILLUSIONINFO = 670,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_ACTIVEILLUSION", Value=671)]
			ID_ACTIVEILLUSION = 671,
			
			/// <summary>
			/// From here through ID_NOTIFYUPDMOUNTSKILL, ten members fill every value from 680 to
			/// 689. They start with 689 and end with 685.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEQUIPMOUNTOVERSEA", Value=689)]
			ID_NOTIFYEQUIPMOUNTOVERSEA = 689,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYMOUNTINFO", Value=680)]
			ID_NOTIFYMOUNTINFO = 680,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYMOUNTINFOOVERSEA", Value=688)]
			ID_NOTIFYMOUNTINFOOVERSEA = 688,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYACTIVEMOUNT", Value=681)]
			ID_NOTIFYACTIVEMOUNT = 681,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEQUIPMOUNT", Value=682)]
			ID_NOTIFYEQUIPMOUNT = 682,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYIMPROVEMOUNTAPTITUDE", Value=684)]
			ID_NOTIFYIMPROVEMOUNTAPTITUDE = 684,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYMOUNTSKILLFORREPLACE", Value=687)]
			ID_NOTIFYMOUNTSKILLFORREPLACE = 687,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYUPGRADEMOUNT", Value=683)]
			ID_NOTIFYUPGRADEMOUNT = 683,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYRIDEMOUNT", Value=686)]
			ID_NOTIFYRIDEMOUNT = 686,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYUPDMOUNTSKILL", Value=685)]
			ID_NOTIFYUPDMOUNTSKILL = 685,
			
			/// <summary>
			/// 690, 691 and 700 to 702 follow as two runs. The 690s run holds only two members.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYALLMYSTERYNINFO", Value=690)]
			ID_NOTIFYALLMYSTERYNINFO = 690,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYMYSTERYSHOPBUY", Value=691)]
			ID_NOTIFYMYSTERYSHOPBUY = 691,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYALLCLOAKINFO", Value=700)]
			ID_NOTIFYALLCLOAKINFO = 700,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYUNLOCKCLOAK", Value=701)]
			ID_NOTIFYUNLOCKCLOAK = 701,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYUPGRADECLOAK", Value=702)]
			ID_NOTIFYUPGRADECLOAK = 702,
			
			/// <summary>
			/// These six members fill 720 to 725. 725 is declared before 723 and 724.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYALLRINGINFO", Value=720)]
			ID_NOTIFYALLRINGINFO = 720,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYUNLOCKRING", Value=721)]
			ID_NOTIFYUNLOCKRING = 721,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYUPGRADERING", Value=722)]
			ID_NOTIFYUPGRADERING = 722,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEQUIPRING", Value=725)]
			ID_NOTIFYEQUIPRING = 725,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEQUIPSOULITEM", Value=723)]
			ID_NOTIFYEQUIPSOULITEM = 723,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEXCHANGESOULITEM", Value=724)]
			ID_NOTIFYEXCHANGESOULITEM = 724,
			
			/// <summary>
			/// These four members fill 750 to 753, declared 751, 750, 753, 752.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTOWERFLOORINFO", Value=751)]
			ID_NOTIFYTOWERFLOORINFO = 751,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTOWERINITINFO", Value=750)]
			ID_NOTIFYTOWERINITINFO = 750,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTOWERWIPEOUTCOUNT", Value=753)]
			ID_NOTIFYTOWERWIPEOUTCOUNT = 753,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTOWERWIPEOUTINFO", Value=752)]
			ID_NOTIFYTOWERWIPEOUTINFO = 752,
			
			/// <summary>
			/// These four members fill 800 to 803, declared starting at 803.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYALLRUNNINGEVENT", Value=803)]
			ID_NOTIFYALLRUNNINGEVENT = 803,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEVENTDATA", Value=801)]
			ID_NOTIFYEVENTDATA = 801,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEVENTPOS", Value=802)]
			ID_NOTIFYEVENTPOS = 802,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEVENTSTATE", Value=800)]
			ID_NOTIFYEVENTSTATE = 800,
			
			/// <summary>
			/// From here through ID_NOTIFYCARDFIGHTENDTIME, eight members fill every value from 650
			/// to 657 in mixed order.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCARDINFO", Value=650)]
			ID_NOTIFYCARDINFO = 650,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCARDEVENTINFO", Value=651)]
			ID_NOTIFYCARDEVENTINFO = 651,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCARDALLINFO", Value=653)]
			ID_NOTIFYCARDALLINFO = 653,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCARDFIGHTINFO", Value=655)]
			ID_NOTIFYCARDFIGHTINFO = 655,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCARDFIGHTFINISH", Value=656)]
			ID_NOTIFYCARDFIGHTFINISH = 656,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCARDPOINT", Value=654)]
			ID_NOTIFYCARDPOINT = 654,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCARDSKILLINFO", Value=652)]
			ID_NOTIFYCARDSKILLINFO = 652,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCARDFIGHTENDTIME", Value=657)]
			ID_NOTIFYCARDFIGHTENDTIME = 657,
			
			/// <summary>
			/// These four members fill 870 to 873, declared 870, 872, 871, 873.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYINITACHIEVE", Value=870)]
			ID_NOTIFYINITACHIEVE = 870,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYGAINACHIEVE", Value=872)]
			ID_NOTIFYGAINACHIEVE = 872,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYUPDACHIEVECOUNTER", Value=871)]
			ID_NOTIFYUPDACHIEVECOUNTER = 871,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYGAINACHIEVEAWARD", Value=873)]
			ID_NOTIFYGAINACHIEVEAWARD = 873,
			
			/// <summary>
			/// 710 and 711 form a run, and 920 stands alone in the 920s.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYLOTTERYEVENTINFO", Value=710)]
			ID_NOTIFYLOTTERYEVENTINFO = 710,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYLOTTERYGAIN", Value=711)]
			ID_NOTIFYLOTTERYGAIN = 711,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYRECHARGELOTTERYINFO", Value=920)]
			ID_NOTIFYRECHARGELOTTERYINFO = 920,
			
			/// <summary>
			/// These three members fill 500 to 502, declared 500, 502, 501.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_SELFCOMPENSATEINFO", Value=500)]
			ID_SELFCOMPENSATEINFO = 500,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCOMPENSATERESULT", Value=502)]
			ID_NOTIFYCOMPENSATERESULT = 502,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCOMPENSATEAWARDDATA", Value=501)]
			ID_NOTIFYCOMPENSATEAWARDDATA = 501,
			
			/// <summary>
			/// These three members fill 470 to 472, declared starting at 471.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTASKDATA", Value=471)]
			ID_NOTIFYTASKDATA = 471,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTASKINITDATA", Value=470)]
			ID_NOTIFYTASKINITDATA = 470,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTASKPARAM", Value=472)]
			ID_NOTIFYTASKPARAM = 472,
			
			/// <summary>
			/// From here through ID_EQUIPOPRESULT, the members fill 251 to 260. With 250
			/// (ID_NOTIFYSELFEQUIPITEM) declared among the item members above, all of 250 to 260 is
			/// taken.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEQUIPSHOWHIDE", Value=253)]
			ID_NOTIFYEQUIPSHOWHIDE = 253,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYEREQUIPSHOW", Value=251)]
			ID_PLAYEREQUIPSHOW = 251,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYEREQUIPSHOWCHANGED", Value=252)]
			ID_PLAYEREQUIPSHOWCHANGED = 252,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYEREQUIPSHOWINFO", Value=257)]
			ID_PLAYEREQUIPSHOWINFO = 257,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEQUIPATTRINFO", Value=256)]
			ID_NOTIFYEQUIPATTRINFO = 256,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYOTHERPLAYEREQUIPDETAIL", Value=254)]
			ID_NOTIFYOTHERPLAYEREQUIPDETAIL = 254,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEQUIPATTRMASTERINFO", Value=260)]
			ID_NOTIFYEQUIPATTRMASTERINFO = 260,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEQUIPRERANDCACHE", Value=258)]
			ID_NOTIFYEQUIPRERANDCACHE = 258,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYEQUIPRERANDCACHEINVALID", Value=259)]
			ID_NOTIFYEQUIPRERANDCACHEINVALID = 259,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_EQUIPOPRESULT", Value=255)]
			ID_EQUIPOPRESULT = 255,
			
			/// <summary>
			/// 900 to 903 are declared here in the order 900, 901, 903, 902, with 1002 to 1005
			/// among them. 1005 (ID_ARENAGAINPLACE) is the highest value in the enum. As a varint
			/// it is two bytes. Trace: the low seven bits are 109, or 0x6D, and with the
			/// continuation bit set this gives 0xED. The remaining 1005 &gt;&gt; 7 = 7 gives 0x07,
			/// so the bytes are 0xED 0x07.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_ADDOPACTIVITY", Value=900)]
			ID_ADDOPACTIVITY = 900,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_DELOPACTIVITY", Value=901)]
			ID_DELOPACTIVITY = 901,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYEROPACTIVITYAWARD", Value=903)]
			ID_PLAYEROPACTIVITYAWARD = 903,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERSHOWAWARD", Value=1003)]
			ID_PLAYERSHOWAWARD = 1003,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERAWARDGAIN", Value=1002)]
			ID_PLAYERAWARDGAIN = 1002,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_REFRESHOPACTIVITYPLAYERDATA", Value=902)]
			ID_REFRESHOPACTIVITYPLAYERDATA = 902,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYERHAVPHONENUMBER", Value=1004)]
			ID_PLAYERHAVPHONENUMBER = 1004,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_ARENAGAINPLACE", Value=1005)]
			ID_ARENAGAINPLACE = 1005,
			
			/// <summary>
			/// 850 and 851, then 840 to 842, then 820 each form their own small run. No member has
			/// a value between 821 and 829.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_STARTENTRUST", Value=850)]
			ID_STARTENTRUST = 850,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_STOPENTRUST", Value=851)]
			ID_STOPENTRUST = 851,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_STARTGODWPSTATE", Value=840)]
			ID_STARTGODWPSTATE = 840,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_STOPGODWPSTATE", Value=841)]
			ID_STOPGODWPSTATE = 841,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYGODWPDATA", Value=842)]
			ID_NOTIFYGODWPDATA = 842,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYDOTRANSFORM", Value=820)]
			ID_NOTIFYDOTRANSFORM = 820,
			
			/// <summary>
			/// These seven members fill 860 to 866 in order. 890 (ID_OBJCOUNTRYBRIEF) follows as
			/// the only member in the 890s.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCOUNTRYWARINFO", Value=860)]
			ID_NOTIFYCOUNTRYWARINFO = 860,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYADDCOUNTRYWARTOWNPOSLIST", Value=861)]
			ID_NOTIFYADDCOUNTRYWARTOWNPOSLIST = 861,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYDELCOUNTRYWARTOWNPOSLIST", Value=862)]
			ID_NOTIFYDELCOUNTRYWARTOWNPOSLIST = 862,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCOUNTRYWARNPCINFO", Value=863)]
			ID_NOTIFYCOUNTRYWARNPCINFO = 863,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCOUNTRYWARNPCINFOVEC", Value=864)]
			ID_NOTIFYCOUNTRYWARNPCINFOVEC = 864,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSELFCOUNTRYWARINFO", Value=865)]
			ID_NOTIFYSELFCOUNTRYWARINFO = 865,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCOUNTRYWARTARGETPOS", Value=866)]
			ID_NOTIFYCOUNTRYWARTARGETPOS = 866,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_OBJCOUNTRYBRIEF", Value=890)]
			ID_OBJCOUNTRYBRIEF = 890,
			
			/// <summary>
			/// 600 and 610 each stand alone; no member has 601 to 609.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYREGIONSTATUS", Value=600)]
			ID_NOTIFYREGIONSTATUS = 600,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCHANGECAMP", Value=610)]
			ID_NOTIFYCHANGECAMP = 610,
			
			/// <summary>
			/// The three members here use 520, 521 and 523. No member has 522, so a cast from 522
			/// yields an unnamed value.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCRUISESTART", Value=520)]
			ID_NOTIFYCRUISESTART = 520,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCRUISEPOS", Value=521)]
			ID_NOTIFYCRUISEPOS = 521,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYCRUISEEND", Value=523)]
			ID_NOTIFYCRUISEEND = 523,
			
			/// <summary>
			/// From here through ID_BATTLEPLAYERLEAVEDELAY, seven members fill 540 to 546. The run
			/// starts with 546 and then continues 540 upward.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_BATTLEINSTANCEPROGRESS", Value=546)]
			ID_BATTLEINSTANCEPROGRESS = 546,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_BATTLEINSTANCEINIT", Value=540)]
			ID_BATTLEINSTANCEINIT = 540,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_BATTLEINSTANCESTART", Value=541)]
			ID_BATTLEINSTANCESTART = 541,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_BATTLEINSTANCEEND", Value=542)]
			ID_BATTLEINSTANCEEND = 542,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_BATTLEPLAYERENTER", Value=543)]
			ID_BATTLEPLAYERENTER = 543,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_BATTLEPLAYERLEAVE", Value=544)]
			ID_BATTLEPLAYERLEAVE = 544,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_BATTLEPLAYERLEAVEDELAY", Value=545)]
			ID_BATTLEPLAYERLEAVEDELAY = 545,
			
			/// <summary>
			/// 1000 is the lowest of the 1000 to 1005 values. Its companions 1001 to 1005 are
			/// declared in two other places above.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_PLAYOBJECTAUDIO", Value=1000)]
			ID_PLAYOBJECTAUDIO = 1000,
			
			/// <summary>
			/// 775 and 776, 770, and 740 and 741 are separate small runs here. No member has 771 to
			/// 774.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSEALINFO", Value=775)]
			ID_NOTIFYSEALINFO = 775,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSEALRANK", Value=776)]
			ID_NOTIFYSEALRANK = 776,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYARENAINFO", Value=770)]
			ID_NOTIFYARENAINFO = 770,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFY3V3INFO", Value=740)]
			ID_NOTIFY3V3INFO = 740,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFY3V3RANK", Value=741)]
			ID_NOTIFY3V3RANK = 741,
			
			/// <summary>
			/// These three members fill 730 to 732 in order.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYBOSSHURTINFO", Value=730)]
			ID_NOTIFYBOSSHURTINFO = 730,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYSELFBOSSHURTINFO", Value=731)]
			ID_NOTIFYSELFBOSSHURTINFO = 731,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYBOSSFINALHURTINFO", Value=732)]
			ID_NOTIFYBOSSFINALHURTINFO = 732,
			
			/// <summary>
			/// These three members fill 760 to 762, declared 761, 760, 762.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTREASUREINFO", Value=761)]
			ID_NOTIFYTREASUREINFO = 761,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYTREASUREALLINFO", Value=760)]
			ID_NOTIFYTREASUREALLINFO = 760,
			
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYFINISHTREASURE", Value=762)]
			ID_NOTIFYFINISHTREASURE = 762,
			
			/// <summary>
			/// 880 is declared last but is neither the highest nor the lowest value; the highest is
			/// 1005. A new member needs a number no other member uses, and both the ProtoEnum Name
			/// and Value should match the C# name and constant, as in every existing entry.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name="ID_NOTIFYITEMGIFTPACKGAIN", Value=880)]
			ID_NOTIFYITEMGIFTPACKGAIN = 880,
		}
	
	}
	
}
