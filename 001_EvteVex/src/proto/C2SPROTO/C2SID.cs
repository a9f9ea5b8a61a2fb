/*
 * Gives a fixed integer id to each message kind listed, with protobuf-net attributes so each
 * member carries its protobuf name and number. The type holds no logic. A member's number, not its
 * place in the list, is what identifies it, and members are declared in no numeric order. The
 * numbers form dense blocks whose names share a word, such as 410–419 for CARD, 440–448 for MOUNT
 * and 610–617 for COUNTRYWAR, with wide gaps between blocks. No member uses 0, and 10000 stands
 * far above the 1000–1004 block.
 */
namespace proto.C2SPROTO
{
    /// <summary>
    /// Marks the enum as a protobuf-net contract and fixes its contract name to C2SID, so renaming
    /// the C# type leaves the name protobuf-net reports unchanged; the underlying type stays the
    /// default int, which holds every value here up to 10000.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name="C2SID")]
    public enum C2SID
    {
            
        /// <summary>
        /// Each member repeats its identifier and number in a ProtoEnum attribute, and the compiler
        /// does not check that the two agree, so a change to one must be made to both; here 661
        /// appears in the attribute and again in the constant. 661 sits between 660 and 662, the
        /// three ids whose names contain MONEYMINE.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_INCMONEYMINELEVEL", Value=661)]
        ID_INCMONEYMINELEVEL = 661,
            
        /// <summary>
        /// Reordering members changes no id, since every member states its value; 280 here and 281
        /// further down still pair up numerically, with no other id between 252 and 290.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_PLAYERROLLITEM", Value=280)]
        ID_PLAYERROLLITEM = 280,
            
        /// <summary>
        /// 222 closes the block 220–222 that starts with the two NPCSERV names; the next id in use
        /// is 250.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_QUERYDUMMYPLAYERINFO", Value=222)]
        ID_QUERYDUMMYPLAYERINFO = 222,
            
        /// <summary>
        /// 622 ends the block 620–622 whose names contain ACHIEVE; 623 to 629 are unused and 630 is
        /// the next id.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFINCACHIEVECOUNTER", Value=622)]
        ID_SELFINCACHIEVECOUNTER = 622,
            
        /// <summary>
        /// 541 and 540 are the two TREASURE ids; the block 530–532, named for TOWER, sits just
        /// below them and 550 just above.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFTRYTREASURETRANSMIT", Value=541)]
        ID_SELFTRYTREASURETRANSMIT = 541,
            
        /// <summary>
        /// 611 belongs to 610–617, where every name contains COUNTRYWAR even though the members are
        /// spread through the list; only 618 and 619 stay free before the ACHIEVE block begins at
        /// 620.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFCOUNTRYWARINITTRANSMIT", Value=611)]
        ID_SELFCOUNTRYWARINITTRANSMIT = 611,
            
        /// <summary>
        /// 175 lies in 170–183, a block with every number used; the next free number after it is
        /// 184, and no id appears again until 220.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFENCHANTEQUIPITEM", Value=175)]
        ID_SELFENCHANTEQUIPITEM = 175,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFCOUNTRYWARJOIN", Value=615)]
        ID_SELFCOUNTRYWARJOIN = 615,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFCANCELTRANSFORM", Value=630)]
        ID_SELFCANCELTRANSFORM = 630,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFLEARNMOUNTSKILL", Value=444)]
        ID_SELFLEARNMOUNTSKILL = 444,
            
        /// <summary>
        /// All ten numbers from 410 through 419 are taken by names containing CARD, so that block
        /// has no free number; 370, another name with CARD, lies outside it.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_DECOMPOSECARD", Value=413)]
        ID_DECOMPOSECARD = 413,
            
        /// <summary>
        /// 21 is in 20–25, which is filled without gaps; 26 to 39 are unused before 40.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_DOATTACK", Value=21)]
        ID_DOATTACK = 21,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFDONPCSERV", Value=221)]
        ID_SELFDONPCSERV = 221,
            
        /// <summary>
        /// 731 is one of 730–733, the only ids between 720 and 1000, each named with TALENT; 734 to
        /// 999 are free.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_DOACTIVETALENT", Value=731)]
        ID_DOACTIVETALENT = 731,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GETEVENTPOS", Value=550)]
        ID_GETEVENTPOS = 550,
            
        /// <summary>
        /// 381 pairs with 380, both names beginning with GETCOMPENSAT; between 370 and 400 no other
        /// ids are used.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GETCOMPENSATION", Value=381)]
        ID_GETCOMPENSATION = 381,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFTRYGAINACTIVITYAWARD", Value=360)]
        ID_SELFTRYGAINACTIVITYAWARD = 360,
            
        /// <summary>
        /// 24 carries TALENT in its name yet sits in the 20–25 block, far from 730–733, so ids
        /// group by numeric block rather than by a shared word.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SWITCHTALENT", Value=24)]
        ID_SWITCHTALENT = 24,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFENHANCEEQUIP", Value=170)]
        ID_SELFENHANCEEQUIP = 170,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFUSEITEM", Value=104)]
        ID_SELFUSEITEM = 104,
            
        /// <summary>
        /// 441 is in 440–448, where every name contains MOUNT; 447 and 448 repeat the names of 441
        /// and 445 with OVERSEA added, so each of those pairs has two distinct ids.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFEQUIPMOUNT", Value=441)]
        ID_SELFEQUIPMOUNT = 441,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFACTIVETITLE", Value=420)]
        ID_SELFACTIVETITLE = 420,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GAINMONEYMINE", Value=660)]
        ID_GAINMONEYMINE = 660,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_DOSAVETALENTCLIENTDATA", Value=733)]
        ID_DOSAVETALENTCLIENTDATA = 733,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFREFRESHMYSTERYSHOP", Value=450)]
        ID_SELFREFRESHMYSTERYSHOP = 450,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFREPLACEMOUNTSKILL", Value=446)]
        ID_SELFREPLACEMOUNTSKILL = 446,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFBUYMYSTERYITEM", Value=451)]
        ID_SELFBUYMYSTERYITEM = 451,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFUPGRADEMOUNT", Value=442)]
        ID_SELFUPGRADEMOUNT = 442,
            
        /// <summary>
        /// 1004 is the top of 1000–1004, which has no gaps; nothing is used from 1005 up to the
        /// debug id at 10000.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFREGISTERPHONENUMBER", Value=1004)]
        ID_SELFREGISTERPHONENUMBER = 1004,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFEQUIPSOULITEM", Value=482)]
        ID_SELFEQUIPSOULITEM = 482,
            
        /// <summary>
        /// 480 opens 480–485, a run with no gaps in which each name contains RING or SOUL.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFUPGRADERING", Value=480)]
        ID_SELFUPGRADERING = 480,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_CARDFIGHTTRYMATCH", Value=414)]
        ID_CARDFIGHTTRYMATCH = 414,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SETFORCEATTACK", Value=40)]
        ID_SETFORCEATTACK = 40,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFEQUIPITEM", Value=150)]
        ID_SELFEQUIPITEM = 150,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFFUNCOP", Value=1002)]
        ID_SELFFUNCOP = 1002,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFREFINEEQUIP", Value=171)]
        ID_SELFREFINEEQUIP = 171,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFSETUSETIRED", Value=520)]
        ID_SELFSETUSETIRED = 520,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFRERANDEQUIPITEM", Value=174)]
        ID_SELFRERANDEQUIPITEM = 174,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFPROCESSGEMSTAR", Value=181)]
        ID_SELFPROCESSGEMSTAR = 181,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFUNLOCKRING", Value=485)]
        ID_SELFUNLOCKRING = 485,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFGATHERHPINFO", Value=295)]
        ID_SELFGATHERHPINFO = 295,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GETTEAMMEMBERPOS", Value=281)]
        ID_GETTEAMMEMBERPOS = 281,
            
        /// <summary>
        /// 12 falls in 10–16, where every number is used; the first gap after it is 17.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFTRANSMITMAP", Value=12)]
        ID_SELFTRANSMITMAP = 12,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFGUILDDONATE", Value=510)]
        ID_SELFGUILDDONATE = 510,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFGAINEXPINSTAWARD", Value=292)]
        ID_SELFGAINEXPINSTAWARD = 292,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFEMBEDEQUIP", Value=172)]
        ID_SELFEMBEDEQUIP = 172,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFREPLACERANDATTREQUIPITEM", Value=180)]
        ID_SELFREPLACERANDATTREQUIPITEM = 180,
            
        /// <summary>
        /// 710 and 711 are the two ids whose names contain ARTIFACTENERGY; nothing else lies
        /// between 700 and 720.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GAINARTIFACTENERGY", Value=710)]
        ID_GAINARTIFACTENERGY = 710,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFEXCHANGESOULITEM", Value=483)]
        ID_SELFEXCHANGESOULITEM = 483,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFCOUNTRYWARAWARD", Value=613)]
        ID_SELFCOUNTRYWARAWARD = 613,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFAUCTOP", Value=1001)]
        ID_SELFAUCTOP = 1001,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_DOPOSSKILL", Value=22)]
        ID_DOPOSSKILL = 22,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFDOLOTTERY", Value=470)]
        ID_SELFDOLOTTERY = 470,
            
        /// <summary>
        /// 650 and 651 both name a rank, as does 670 further up; 660–662 lie between them.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GETSELF3V3RANK", Value=650)]
        ID_GETSELF3V3RANK = 650,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFCOMPOSEITEM", Value=106)]
        ID_SELFCOMPOSEITEM = 106,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_CHANGECARDSKILL", Value=412)]
        ID_CHANGECARDSKILL = 412,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_CLIENTTESTMSG", Value=1003)]
        ID_CLIENTTESTMSG = 1003,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_DOBOSSINSTLOTTERY", Value=296)]
        ID_DOBOSSINSTLOTTERY = 296,
            
        /// <summary>
        /// 2 sits between 1 and 3, the lowest block; 4 to 9 are unused before 10.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFGETALLDATA", Value=2)]
        ID_SELFGETALLDATA = 2,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SETCOUNTRYWARTARGETPOS", Value=617)]
        ID_SETCOUNTRYWARTARGETPOS = 617,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFEQUIPMOUNTOVERSEA", Value=447)]
        ID_SELFEQUIPMOUNTOVERSEA = 447,
            
        /// <summary>
        /// 105 lies in 100–106, a run with no gaps; the next id above it is 150.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFUSEMULTIITEM", Value=105)]
        ID_SELFUSEMULTIITEM = 105,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFRESET3V3", Value=500)]
        ID_SELFRESET3V3 = 500,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GETGODWPDATA", Value=590)]
        ID_GETGODWPDATA = 590,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GAINLEARNSKILLINFO", Value=25)]
        ID_GAINLEARNSKILLINFO = 25,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_CHOOSETARGET", Value=42)]
        ID_CHOOSETARGET = 42,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFUPGRADESOUL", Value=481)]
        ID_SELFUPGRADESOUL = 481,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_RESETARTIFACTENERGY", Value=711)]
        ID_RESETARTIFACTENERGY = 711,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFVOTEPLAYER", Value=300)]
        ID_SELFVOTEPLAYER = 300,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFCOUNTRYDONATE", Value=570)]
        ID_SELFCOUNTRYDONATE = 570,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GETSELFSEALRANK", Value=670)]
        ID_GETSELFSEALRANK = 670,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFIMPROVEMOUNTAPTITUDE", Value=443)]
        ID_SELFIMPROVEMOUNTAPTITUDE = 443,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_DOLUCKYTURNTABLE", Value=700)]
        ID_DOLUCKYTURNTABLE = 700,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFTRYPICKUPMATTER", Value=250)]
        ID_SELFTRYPICKUPMATTER = 250,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFSTARTFLY", Value=14)]
        ID_SELFSTARTFLY = 14,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFCOUNTRYWARINFO", Value=610)]
        ID_SELFCOUNTRYWARINFO = 610,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFACTIVEMOUNT", Value=440)]
        ID_SELFACTIVEMOUNT = 440,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_CARDSTARTFIGHT", Value=416)]
        ID_CARDSTARTFIGHT = 416,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFGAINEXPINSTEXTRAEXP", Value=293)]
        ID_SELFGAINEXPINSTEXTRAEXP = 293,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFSWITCHHELLA", Value=3)]
        ID_SELFSWITCHHELLA = 3,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_DOCLRACTIVETALENT", Value=732)]
        ID_DOCLRACTIVETALENT = 732,
            
        /// <summary>
        /// 60 stands alone, as no other id lies between 44 and 70.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GETSELFATTR", Value=60)]
        ID_GETSELFATTR = 60,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_INCCARDSKILLLEVEL", Value=411)]
        ID_INCCARDSKILLLEVEL = 411,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_RAISEMONEYMINEOUTPUT", Value=662)]
        ID_RAISEMONEYMINEOUTPUT = 662,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_CARDACTIVEEVENTATTR", Value=419)]
        ID_CARDACTIVEEVENTATTR = 419,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFITEMINFO", Value=100)]
        ID_SELFITEMINFO = 100,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFRIDEMOUNTOVERSEA", Value=448)]
        ID_SELFRIDEMOUNTOVERSEA = 448,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFSTOPFLY", Value=15)]
        ID_SELFSTOPFLY = 15,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GETSCENEGLOBALVALUE", Value=720)]
        ID_GETSCENEGLOBALVALUE = 720,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFEQUIPRING", Value=484)]
        ID_SELFEQUIPRING = 484,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFDOMALL", Value=103)]
        ID_SELFDOMALL = 103,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GAINBOSSAWARD", Value=490)]
        ID_GAINBOSSAWARD = 490,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFGAINTOWERAWARD", Value=532)]
        ID_SELFGAINTOWERAWARD = 532,
            
        /// <summary>
        /// 72 is in 71–74, where every number is used, while 70 and 75 are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFEXCHANGESTOREITEMWITHPACKAGE", Value=72)]
        ID_SELFEXCHANGESTOREITEMWITHPACKAGE = 72,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_CARDFIGHTGAINAWARD", Value=418)]
        ID_CARDFIGHTGAINAWARD = 418,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFKILLTOWERTIME", Value=531)]
        ID_SELFKILLTOWERTIME = 531,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFGAINACHIEVEAWARD", Value=621)]
        ID_SELFGAINACHIEVEAWARD = 621,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFARRANGEPACKAGE", Value=74)]
        ID_SELFARRANGEPACKAGE = 74,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFWIPEOUTJUDGEINST", Value=321)]
        ID_SELFWIPEOUTJUDGEINST = 321,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFTASKNOTIFY", Value=350)]
        ID_SELFTASKNOTIFY = 350,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFPROCESSGEM", Value=176)]
        ID_SELFPROCESSGEM = 176,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_INCCARDLEVEL", Value=410)]
        ID_INCCARDLEVEL = 410,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFSELLITEM", Value=101)]
        ID_SELFSELLITEM = 101,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GAINCOUNTRYWARTARGETPOS", Value=616)]
        ID_GAINCOUNTRYWARTARGETPOS = 616,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFBUYITEM", Value=102)]
        ID_SELFBUYITEM = 102,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GETSELFARENARANK", Value=651)]
        ID_GETSELFARENARANK = 651,
            
        /// <summary>
        /// 152 closes 150–152; the next id above it is 170.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFSWITCHEQUIPSHOWHIDE", Value=152)]
        ID_SELFSWITCHEQUIPSHOWHIDE = 152,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFSTARTNPCSERV", Value=220)]
        ID_SELFSTARTNPCSERV = 220,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_QUERYOTHEREQUIPSHOW", Value=151)]
        ID_QUERYOTHEREQUIPSHOW = 151,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFCOUNTRYWARNORMALTRANSMIT", Value=612)]
        ID_SELFCOUNTRYWARNORMALTRANSMIT = 612,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GAINCOUNTRYWARNPCINFOVEC", Value=614)]
        ID_GAINCOUNTRYWARNPCINFOVEC = 614,
            
        /// <summary>
        /// 291 is in 290–299, where all ten numbers are taken.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GETBATTLEFIELDAWARD", Value=291)]
        ID_GETBATTLEFIELDAWARD = 291,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_TRYASKFORHELP", Value=690)]
        ID_TRYASKFORHELP = 690,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFRIDEMOUNT", Value=445)]
        ID_SELFRIDEMOUNT = 445,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFBUYENERGY", Value=320)]
        ID_SELFBUYENERGY = 320,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFGAINTREASUREAWARD", Value=540)]
        ID_SELFGAINTREASUREAWARD = 540,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFUNLOCKCLOAK", Value=460)]
        ID_SELFUNLOCKCLOAK = 460,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFIMPROVEARTIFACTEQUIPITEM", Value=182)]
        ID_SELFIMPROVEARTIFACTEQUIPITEM = 182,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFPACKAGEDETAIL", Value=71)]
        ID_SELFPACKAGEDETAIL = 71,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_CARDFIGHTKILLTIME", Value=417)]
        ID_CARDFIGHTKILLTIME = 417,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFGAINEXPINSTGLOBALEXP", Value=294)]
        ID_SELFGAINEXPINSTGLOBALEXP = 294,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFTRYGAINOPACTIVITYAWARD", Value=640)]
        ID_SELFTRYGAINOPACTIVITYAWARD = 640,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFWIPEOUTTOWER", Value=530)]
        ID_SELFWIPEOUTTOWER = 530,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFUSECAPTURESKILL", Value=560)]
        ID_SELFUSECAPTURESKILL = 560,
            
        /// <summary>
        /// 430 stands alone between 421 and 440.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFEQUIPILLUSION", Value=430)]
        ID_SELFEQUIPILLUSION = 430,
            
        /// <summary>
        /// 1 is the lowest value, so no member equals 0: default(C2SID) and any unset field of this
        /// type hold 0, for which Enum.IsDefined returns false and ToString returns "0".
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFLOGOUT", Value=1)]
        ID_SELFLOGOUT = 1,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFEXCHANGEITEM", Value=73)]
        ID_SELFEXCHANGEITEM = 73,
            
        /// <summary>
        /// 1000 opens 1000–1004, and 1000, 1001 and 1002 are the ids whose names end in OP.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFMAILOP", Value=1000)]
        ID_SELFMAILOP = 1000,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFGAINRESOURCE", Value=298)]
        ID_SELFGAINRESOURCE = 298,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_CARDFIGHTREFRESHMATCH", Value=415)]
        ID_CARDFIGHTREFRESHMATCH = 415,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFSAVERERANDEQUIPITEM", Value=179)]
        ID_SELFSAVERERANDEQUIPITEM = 179,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GETCOMPENSATEINFO", Value=380)]
        ID_GETCOMPENSATEINFO = 380,
            
        /// <summary>
        /// A cast such as (C2SID)17 compiles and runs, yet names no member because 17 lies in the
        /// gap between 16 and 20; a switch over this type reaches its default branch for such
        /// numbers.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFRETURNHOME", Value=16)]
        ID_SELFRETURNHOME = 16,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFINVALIDRERANDCACHE", Value=183)]
        ID_SELFINVALIDRERANDCACHE = 183,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFOPENONECARD", Value=370)]
        ID_SELFOPENONECARD = 370,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFCOMPOSEGEMINPACKAGE", Value=178)]
        ID_SELFCOMPOSEGEMINPACKAGE = 178,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_LEARNSKILL", Value=23)]
        ID_LEARNSKILL = 23,
            
        /// <summary>
        /// 421 pairs with 420, both names containing TITLE.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFEQUIPTITLE", Value=421)]
        ID_SELFEQUIPTITLE = 421,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFENTERINSTGATE", Value=322)]
        ID_SELFENTERINSTGATE = 322,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_GAINTALENTEXP", Value=730)]
        ID_GAINTALENTEXP = 730,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_CALLBACKSUMMON", Value=297)]
        ID_CALLBACKSUMMON = 297,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFCOMPOSEGEMINEQUIPMENT", Value=177)]
        ID_SELFCOMPOSEGEMINEQUIPMENT = 177,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_DOSKILL", Value=20)]
        ID_DOSKILL = 20,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_TRYSIGNMONTHSIGN", Value=400)]
        ID_TRYSIGNMONTHSIGN = 400,
            
        /// <summary>
        /// 461 pairs with 460, both names containing CLOAK; 450 and 451, the MYSTERY pair, sit just
        /// below.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFUPGRADECLOAK", Value=461)]
        ID_SELFUPGRADECLOAK = 461,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_APPROACHTRANSMITMATTER", Value=251)]
        ID_APPROACHTRANSMITMATTER = 251,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFCANCELPROTECTSTATE", Value=43)]
        ID_SELFCANCELPROTECTSTATE = 43,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_DOMOVE", Value=13)]
        ID_DOMOVE = 13,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFLEAVEBATTLEINSTANCE", Value=290)]
        ID_SELFLEAVEBATTLEINSTANCE = 290,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFGAINACHIEVE", Value=620)]
        ID_SELFGAINACHIEVE = 620,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFGIVEUPRESOURCE", Value=299)]
        ID_SELFGIVEUPRESOURCE = 299,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFSTOPMOVE", Value=11)]
        ID_SELFSTOPMOVE = 11,
            
        /// <summary>
        /// 41 is in 40–43, which is used without gaps.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_NORMALREVIVE", Value=41)]
        ID_NORMALREVIVE = 41,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFUNEMBEDEQUIP", Value=173)]
        ID_SELFUNEMBEDEQUIP = 173,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFMOVE", Value=10)]
        ID_SELFMOVE = 10,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFOBSERVEPLAYER", Value=580)]
        ID_SELFOBSERVEPLAYER = 580,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_DOCOLLECT", Value=252)]
        ID_DOCOLLECT = 252,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_TRYRECHARGELOTTERY", Value=680)]
        ID_TRYRECHARGELOTTERY = 680,
            
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFSTOPENTRUST", Value=600)]
        ID_SELFSTOPENTRUST = 600,
            
        /// <summary>
        /// 301 pairs with 300; the numbers 302 to 319 are unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_SELFCRUISECONGRATULATE", Value=301)]
        ID_SELFCRUISECONGRATULATE = 301,

        /// <summary>
        /// Carries a debug command (C2S.SendZeusDebugCmd); the code names no number, so this takes
        /// 10000, above every other id.
        /// </summary>
        [global::ProtoBuf.ProtoEnumAttribute(Name="ID_DEBUG_RESERVEDCMD", Value=10000)]
        ID_DEBUG_RESERVEDCMD = 10000,
    }
}
