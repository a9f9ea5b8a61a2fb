-- The constant tables and the few data rows that GameManager hands to C# (LuaDataUtil).
ConstConfig = {
    -- InitDataVersion: the template, data and extra versions of these tables (the game server
    -- names the ones it was built with in 810 NotifyServerConfig).
    version = { "1", "1", "1" },
    -- InitConstConfig, in its argument order.
    const = {
        100,    -- maxLagDist: a squared distance (10 m); a move lagging farther snaps
        100,    -- minMoveInter (ms)
        500,    -- maxMoveInter (ms)
        10,     -- maxTabCandNum
        5.0,    -- riseSpeed
        10.0,   -- riseHeight
        3.0,    -- pickUpObjDist
        10,     -- needOptFrameTick
        0.5,    -- needOptSpendPer
        0.2,    -- CancelOptSpendPer
        30,     -- targetFPS
        15.0,   -- instGateDist
        60.0,   -- DistHideModelDyObj
        60.0,   -- DistHideModelBattleFlag
        60.0,   -- DistHideModelBattleMine
        60.0,   -- DistHideModelInstGate
        80.0,   -- DistHideModelDyObjScene
        60.0,   -- DistHideModelTran
        10, 20, 40,     -- MaxShowPlayerLow/Mid/High
        5,      -- OptMaxDeltaTick
        10, 20, 30,     -- TrebleOptHideDist, DoubleOptHideDist, NormalOptHideDist
        20,     -- HudContainerCapacity
        10, 20, 40,     -- MaxShowPlayerHeadLow/Mid/High
        10,     -- UnloadDelta (s)
        20, 40, 80,     -- MaxPoolCountLow/Mid/High
        50,     -- MaxMsgPerFrame
        30, 60, 120,    -- CachTimeLow/Mid/High
        50,     -- DoLuaGC_ObjCount
        20, 40, 80,     -- MaxGFXCountLow/Mid/High
        5,      -- UnloadCoolDown (s)
        10,     -- delayLuaGC
        4,      -- BundleLoaderCount
        4,      -- LoadingCoCount
        30,     -- OverTimeLogin (s)
        0,      -- reserved6
        10,     -- minDeleteNum
        50,     -- maxDeleteNum
        0.5,    -- proportionNum
    },
    -- InitGlobalCfg: observeChangePercent, observeWorkNum, and the move work counts.
    global = { 10, 20, 10, 20, 30 },
    -- InitTitle rows: id, title picture.
    titles = {
        { 1, "title_novice" },
    },
    -- RandomShowLoad: id, picture, level text, description.
    loadingTips = {
        { 1, "loading_bg1", "1", "Entering the world" },
    },
    -- UIManager.GetSelectRolePos: the camera's place on role select, before the knight's anchor
    -- (human_war_m_position, at the origin of scene_rolelist_02).
    selectRolePos = { 0, 1.5, 6 },
    -- InitPeopleUpgradePropertiesTable rows: profession, model radius, attack skill, speed; one for
    -- each of PROFESSION (0 the dwarf, 1 the knight, 2 the assassin, 3 the archer, 4 the mage, 5 the barman).
    professions = {
        { 0, 0.5, 1001, 5.0 },
        { 1, 0.5, 1001, 5.0 },
        { 2, 0.5, 1001, 5.0 },
        { 3, 0.5, 1001, 5.0 },
        { 4, 0.5, 1001, 5.0 },
        { 5, 0.5, 1001, 5.0 },
    },
    -- Others in the world (the game server's small world):
    -- InitSysMonster rows, in its argument order: 1 a monster (type 0), 2 a service NPC (type 1),
    -- 7001 the arrow a sub-object of the same id flies as.
    monsters = {
        { 1, "mon_wolf", 3.0, "Wolf", 0, "", 1, "", 0, 0.5, 60.0, 0, 1, 0, 0, "", 0, 0, 1, 1, 0, "", 1, 4.0, 1000, 0, 0 },
        { 2, "npc_smith", 3.0, "Smith", 0, "", 1, "", 0, 0.5, 60.0, 0, 1, 0, 1, "", 0, 0, 1, 1, 0, "", 1, 3.0, 1000, 0, 0 },
        { 7001, "fx_arrow", 3.0, "Arrow", 0, "", 1, "", 0, 0.5, 100.0, 0, 0, 0, 0, "", 0, 0, 0, 0, 0, "", 1, 3.0, 1000, 0, 0 },
        -- The country war's: 3 a crystal (country war monster type 3), 4 a guard (type 2).
        { 3, "mon_wolf", 3.0, "War crystal", 0, "", 1, "", 0, 0.5, 60.0, 0, 1, 0, 0, "", 0, 3, 1, 1, 0, "", 1, 4.0, 1000, 0, 0 },
        { 4, "mon_wolf", 3.0, "Fort guard", 0, "", 1, "", 0, 0.5, 60.0, 0, 1, 0, 0, "", 0, 2, 1, 1, 0, "", 1, 4.0, 1000, 0, 0 },
        -- 5 a wolf cub that is caught (its catchMonsters row).
        { 5, "mon_wolf", 3.0, "Wolf cub", 0, "", 1, "", 0, 0.5, 60.0, 0, 1, 0, 0, "", 0, 0, 1, 1, 0, "", 1, 4.0, 1000, 0, 0 },
    },
    -- InitCatchMonster rows: monster id, gather time (ms), distance (m) the host catches it from.
    catchMonsters = {
        { 5, 1000, 2 },
    },
    -- InitMine rows: id, collect time (ms), name, counter index and max, group, name hidden unless
    -- capturable (1), no war state (1: its gather ends the host's protection, so it asks first); 1 an
    -- ore, 2 a battle flag.
    mines = {
        { 1, 1000, "Iron ore", 0, 0, 0, 1, 1 },
        { 2, 1000, "Battle flag", 0, 0, 0, 0, 0 },
    },
    -- InitMineDropModel rows: mine id, five models (a battle flag's by its camp).
    mineDropModels = {
        { 1, "kuang_tie001", "", "", "", "" },
        { 2, "flag_red", "flag_blue", "", "", "" },
    },
    -- InitTransmit_box rows, in its argument order: a portal in the town (map 1) to (20, 0, 0),
    -- its region 6 m wide, level 2 and camp 2 to pass.
    transmitBoxes = {
        { 1, 1, 1, 20, 0, 0, "fx_chuansongmen02", "To the east gate", 6, 6, 6, 2, 2, 0, 0, "", 3 },
    },
    -- InitSubObjCfg rows, in its argument order: 7001 an arrow that pursues its target (move type
    -- 2) at the server's speed, for 10 s at most.
    subObjs = {
        { 7001, "fx_arrow", 0, 0, 0, 0, 0, 0, 0, 0, 0.5, 0, 10.0, 2, 0, 0, 0, 100 },
    },
    -- InitSceneCfg rows, in its argument order: the town the roles enter (map resource
    -- scene_town; its walk map, for ways and for reach, data/scene_town_walk.txt: open ground from
    -- (-40, -40) to (40, 40) with one wall at x -6..-5, z 0..8; its custom paths in
    -- data/scene_town_client.txt; its music town).
    scenes = {
        { 1, 0, 1, "scene_town", "scene_town_walk.txt", "town", 50, "Town", "", "scene_town_client.txt", "scene_town_walk.txt", "", 0, 0, 1, 0, 1, 0, 0, 10.0 },
        -- Others in the world: the hills a transmit leads to (map resource scene_hills; its walk map
        -- data/scene_hills_walk.txt: open ground as the town's, one wall at z 10..11, x -5..5).
        { 2, 0, 1, "scene_hills", "scene_hills_walk.txt", "", 50, "Hills", "", "", "scene_hills_walk.txt", "", 0, 0, 1, 0, 1, 0, 0, 10.0 },
        -- The country war: the fort (instance 1, type 15), on the hills' map resource and walk map;
        -- an instance's map type (SCENE_TYPE.PVP_INSTANCE), where head panels show hit points.
        { 3, 0, 3, "scene_hills", "scene_hills_walk.txt", "", 50, "Border fort", "", "", "scene_hills_walk.txt", "", 0, 0, 1, 0, 1, 0, 0, 10.0 },
    },
    -- InitInstance rows: id, slow-motion boss, type (15 the country war), scene, auto war.
    instances = {
        { 1, 0, 15, 3, 0 },
    },
    -- Host-player jobs. Skills (GetSkillTemplById, SkillManager): id, type (1 active), cool time (ms),
    -- range (m), shortcut (0 the normal attack, 1..4 the skill bar, -1 none), its one section's lock
    -- time (ms), motion (the model's animator state it plays), target type (SKILL_TARGET_TYPE), and its
    -- area warning: shown or not, for how long (ms) and its size (m). 3001 is a monster's: a circle of
    -- 3 m at its target, warned for 800 ms.
    skills = {
        { 1001, 1, 1000, 3, 0, 500, "attack01", 0, false, 0, 0 },
        { 2001, 1, 5000, 3, 1, 800, "skill01", 0, false, 0, 0 },
        { 3001, 1, 3000, 5, -1, 800, "attack01", 2, true, 800, 3 },
    },
    -- InitIllusion rows: an item's looks when worn: id, the man's and the woman's model (a weapon's
    -- may name one for each hand, comma-separated), the refine effects' attach point and effects.
    -- 5 a knight's sword.
    illusions = {
        { 5, "cw_hum_war005", "cw_hum_war005", "", "", "", "", "" },
    },
    -- InitMountConfig rows: id, the model a ride loads, flies, speed. The first is the host's equipped mount.
    mounts = {
        { 1, "mount_horse", 1, 8.0 },
    },
    -- InitTrustShipConfig rows: id, type (1), params 0..5, time (ms), camera moves, transform, mount,
    -- path (the scene's client_config path), skill template, path type, start and end skills.
    trustShips = {
        { 9, 1, "", "", "", "", "", "", 30000, 0, 0, 0, 5, 0, 0, 0, 0 },
    },
    -- InitCameraFollowArameter rows, in its argument order: the game camera's (id 1) target
    -- height, distance (max, min), turn speeds (PC, Android, others), pitch limits, zoom rate,
    -- start angles, default distance and pitch, and the frame-rate sampling.
    cameraFollow = {
        { 1, 1.5, 6.5, 15.0, 2.2, 200, 200, 60, 60, 20, 20, -40, 80, 5, 0, 30, 0, 8, 30, false, 0, 30, 0, 40 },
    },
    -- InitCutsceneCfg rows: id, prefab, next cutscene, transmit box, aside row, boss-show row,
    -- no camera reset.
    cutscenes = {
        { 1, "cutscene_town", 0, 0, 1, 1, 0 },
    },
    -- InitCutsceneAsideCfg rows: id, then four subtitles (control, text key, voice).
    cutsceneAsides = {
        { 1, "aside1", "CUTSCENE_TOWN_ASIDE", "", "", "", "", "", "", "", "", "", "" },
    },
    -- InitCutsceneBossShowCfg rows: id, boss-show UI, name key, introduction key, voice.
    cutsceneBossShows = {
        { 1, "", "CUTSCENE_TOWN_BOSS", "CUTSCENE_TOWN_BOSS_INFO", "" },
    },
    -- UIManager.GetDataLocalString: the data tables' texts by key.
    texts = {
        CUTSCENE_TOWN_ASIDE = "The gates of the town open at dawn.",
        CUTSCENE_TOWN_BOSS = "Warden of the Gate",
        CUTSCENE_TOWN_BOSS_INFO = "He lets no stranger pass at night.",
    },
}
