-- The constant tables and the few data rows that GameManager hands to C# (LuaDataUtil).
ConstConfig = {
    -- InitDataVersion: the template, data and extra versions of these tables (the game server
    -- names the ones it was built with in 810 NotifyServerConfig).
    version = { "1", "1", "1" },
    -- InitConstConfig, in its argument order.
    const = {
        5,      -- maxLagDist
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
    -- InitPeopleUpgradePropertiesTable rows: profession, model radius, attack skill, speed.
    professions = {
        { 1, 0.5, 1001, 5.0 },
    },
    -- InitSceneCfg rows, in its argument order: the town the roles enter (map resource
    -- scene_town, no map files: open ground; its music town).
    scenes = {
        { 1, 0, 1, "scene_town", "", "town", 50, "Town", "", "", "", "", 0, 0, 1, 0, 1, 0, 0, 10.0 },
        -- The field beyond the town (map resource scene_field, open ground, no music).
        { 2, 0, 1, "scene_field", "", "", 50, "Field", "", "", "", "", 0, 0, 1, 0, 1, 0, 0, 10.0 },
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
