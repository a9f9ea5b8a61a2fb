-- GameManager: the game flow that C# drives from Lua (boot, settings, data tables, loading).
require "Manager/UIManager"
require "Manager/Network"
require "Data/ConstConfig"

GameManager = GameManager or {}
GameManager.isDebug = false
GameManager.isDebugProfiler = false
GameManager.Cache = true
GameManager.mHellaid = 0
GameManager.inited = false
GameManager.isEditor = false
GameManager.dlgManagerType = 0
GameManager.loadingCount = 0

-- Boot: the Lua side is ready once C# has registered its libraries and run this file.
function GameManager.OnInitOK(obj, isEditor)
    GameManager.isEditor = isEditor == true
    GameManager.inited = true
    UIManager.Init()
end

-- 1 = the dialogs of the boot (hints and tips), 2 = login and role select, 3 = the game.
function GameManager.ChangeDlgManager(obj, managerType)
    if GameManager.dlgManagerType ~= managerType then
        UIManager.CloseAllDialog()
    end
    GameManager.dlgManagerType = managerType
end

-- The settings C# loaded (or defaulted) are read back from its Config.
function GameManager.GameSettingInit()
    local config = EvteVex.LuaUtil.GetConfigInstance()
    GameManager.gameSetting = config.GameSetting
    GameManager.helperSetting = config.HelperSetting
end

-- The constant ("count") tables go to C# first, then the data tables.
function GameManager.InitCountExcleDataToCS()
    local c = ConstConfig
    EvteVex.LuaDataUtil.InitDataVersion(table.unpack(c.version))
    EvteVex.LuaDataUtil.InitConstConfig(table.unpack(c.const))
    EvteVex.LuaDataUtil.InitGlobalCfg(table.unpack(c.global))
end

function GameManager.InitDatasExcleDataToCS()
    for _, row in ipairs(ConstConfig.titles) do
        EvteVex.LuaDataUtil.InitTitle(row[1], row[2])
    end
    for _, row in ipairs(ConstConfig.professions) do
        EvteVex.LuaDataUtil.InitPeopleUpgradePropertiesTable(table.unpack(row))
    end
    for _, row in ipairs(ConstConfig.scenes) do
        EvteVex.LuaDataUtil.InitSceneCfg(table.unpack(row))
    end
    for _, row in ipairs(ConstConfig.cameraFollow) do
        EvteVex.LuaDataUtil.InitCameraFollowArameter(table.unpack(row))
    end
end

function GameManager.BeginLoading(closeAll)
    GameManager.loadingCount = GameManager.loadingCount + 1
    if closeAll then
        UIManager.CloseAllDialog()
    end
end

function GameManager.EndLoading()
    if GameManager.loadingCount > 0 then
        GameManager.loadingCount = GameManager.loadingCount - 1
    end
end

-- A loading tip: id, picture name, level text, description.
function GameManager.RandomShowLoad(isBootUp)
    local tips = ConstConfig.loadingTips
    local tip = tips[math.random(#tips)]
    return tip[1], tip[2], tip[3], tip[4]
end

-- The world: the scene entered, no role-creation film (0) and no cutscene (-1).
function GameManager.SetCurrentSceneId(obj, id)
    GameManager.currentSceneId = id
end

function GameManager.GetIsNewPlayer()
    return 0
end

function GameManager.PlayLoginCutscenes_CS()
    return -1
end

function GameManager.IsEnterMapCutscenes_CS()
    return -1
end

-- The host's idle stand check: min level, max level, stand time (0: none).
function GameManager.Stand10SDataInfo_CS()
    return 0, 0, 0
end

-- An unknown account (1514): the same name and password log in again, asking the server to register it.
function GameManager.AutoTryRegister()
    EvteVex.LuaUtil.SetGameSessionIsRegister(true)
    EvteVex.LuaUtil.GetGameSessionOpen()
end

-- The login goes through the version check (no automatic entry into the game).
function GameManager.GetIsOpenAutoEnterGame()
    return false
end

function GameManager.SetDlgDebug(on)
    EvteVex.LuaBehaviour.bDlgDebug = on
end

-- No head icon server is configured, so no address is given.
function GameManager.GetHeadIconDownloadAddress() end
function GameManager.GetHeadIconUploadAddress() end
function GameManager.GetHeadIconDeleteAddress() end

function GameManager.OnDestroy()
    UIManager.CloseAllDialog()
    GameManager.inited = false
end

-- The quality tier (1 low .. 3 high) recommended for this device.
function GetRecommendQuality()
    return 2
end

function GetDeviceLevel()
    return 2
end

-- The UI design size for a quality tier: the screen scaled to 720 lines at most.
function GetDesignResolution(quality, width, height)
    if height <= 720 then
        return width, height
    end
    return math.floor(width * 720 / height + 0.5), 720
end
