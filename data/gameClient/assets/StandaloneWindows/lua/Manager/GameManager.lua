-- GameManager: the game flow that C# drives from Lua (boot, settings, data tables, loading).
require "Manager/UIManager"
require "Manager/Network"
require "Data/ConstConfig"
require "Manager/SkillManager"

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

-- 1 = the dialogs of the boot (hints and tips), 2 = login and role select (the login dialog is
-- loaded, shown when asked), 3 = the game.
function GameManager.ChangeDlgManager(obj, managerType)
    if GameManager.dlgManagerType ~= managerType then
        UIManager.CloseAllDialog()
    end
    if managerType == 2 then
        UIManager.ShowDialog(nil, "ui_login", false)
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
    -- The data tables, each with the LuaDataUtil function that takes its rows in argument order:
    -- the world's (monsters and NPCs, those caught, mines and their models, portals, sub-objects,
    -- scenes), the host's (mounts, trusteeships, items' looks), the camera's and the cutscenes'.
    local tables = {
        { "monsters", "InitSysMonster" }, { "catchMonsters", "InitCatchMonster" },
        { "mines", "InitMine" }, { "mineDropModels", "InitMineDropModel" },
        -- the instances before the scenes, whose instance type they give
        { "instances", "InitInstance" },
        { "transmitBoxes", "InitTransmit_box" }, { "subObjs", "InitSubObjCfg" }, { "scenes", "InitSceneCfg" },
        { "mounts", "InitMountConfig" }, { "trustShips", "InitTrustShipConfig" }, { "illusions", "InitIllusion" },
        { "cameraFollow", "InitCameraFollowArameter" }, { "cutscenes", "InitCutsceneCfg" },
        { "cutsceneAsides", "InitCutsceneAsideCfg" }, { "cutsceneBossShows", "InitCutsceneBossShowCfg" },
    }
    for _, t in ipairs(tables) do
        for _, row in ipairs(ConstConfig[t[1]]) do
            EvteVex.LuaDataUtil[t[2]](table.unpack(row))
        end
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

-- The world: the scene entered and no cutscene (-1).
function GameManager.SetCurrentSceneId(obj, id)
    GameManager.currentSceneId = id
end

-- The role-creation film (1) on a role's first entry into the world: the client keeps the ids of
-- the roles it has entered with among its settings (PlayerGameSetting's NEWCREATEDROLE list).
function GameManager.GetIsNewPlayer()
    local setting = EvteVex.PlayerGameSetting.Instance
    local key = EvteVex.PlayerGameSetting.SETTING_KEY.NEWCREATEDROLE
    local roles = setting:GetPlayerPrefDict(key)
    local id = tostring(UIManager.selectRoleId)
    for _, role in ipairs(roles) do
        if role == id then return 0 end
    end
    roles[#roles + 1] = id
    setting:SetPlayerPrefDict(key, roles)
    return 1
end

function GameManager.PlayLoginCutscenes_CS()
    return -1
end

function GameManager.IsEnterMapCutscenes_CS()
    return -1
end

-- Entering and leaving the world (Game): the scene the host is in, its selected target and its
-- no-combat protection are kept for the dialogs; a return to the city (none here) is not
-- interrupted; a memory warning collects Lua's garbage.
function GameManager.OnEnterGameWorld(id)
    GameManager.worldSceneId = id
end

function GameManager.ReleaseWorld()
    GameManager.worldSceneId = nil
end

GameManager.OnEndInGameState = GameManager.ReleaseWorld

function GameManager.Host_SetSelTargetID(id)
    GameManager.selTargetId = id
end

function GameManager.OnExemptCombatStateChange(on)
    GameManager.exemptCombat = on
end

function GameManager.ReceiveMemoryWarning(system)
    collectgarbage()
end

-- Cutscenes (media): the game's state while one plays, the game camera's lock after it, and the
-- trigger the host walked into (a cutscene's or the script's).
function GameManager.SetCutscenesState_CS(on)
    GameManager.cutscenePlaying = on
end

function GameManager.SetGameCameraLockStatus(locked)
    EvteVex.LuaUtil.GetConfigInstance().GameSetting.LockCamera = locked
end

function GameManager.ArriveMoveTrigger_CS(triggerId)
    GameManager.arrivedMoveTrigger = triggerId
end

-- Others in the world (players, NPCs, matters, from the server's commands): C# has done the
-- work; these hear of it. A sneaking player is hidden from the host (0).
function GameManager.OnCmdPlayerDeath(id, killer) end
function GameManager.OnCmdPlayerPKValue(id, pkLevel) end
function GameManager.OnCmdPlayerExit(id) end
function GameManager.OnCmdObjectLeaveCell(id) end
function GameManager.OnCmdObjectChangePos(id, x, y, z) end
function GameManager.OnCmdObjectChangePosDir(id, x, y, z, dx, dy, dz) end
function GameManager.OnCmdObjectDisappear(id) end
function GameManager.OnCmdObjectInvalid(id) end
function GameManager.OnCmdNotifyChangeCamp(id, camp) end
function GameManager.OnCmdLevelUp(id) end
function GameManager.NpcEnterGameWorldCheck_CS(templId) end
function GameManager.NPCDeathTrigger_CS(templId) end
function GameManager.IsPlayerSneakVisiable(id) return 0 end
-- A guide marker (a task's, EvteVex.LuaUtil.StartGuideMove) the host stepped on.
function GameManager.ArriveMoveGuide_CS() GameManager.arrivedMoveGuide = true end

-- The host's idle stand check: min level, max level, stand time (0: none).
function GameManager.Stand10SDataInfo_CS()
    return 0, 0, 0
end

-- An unknown account (1514): the same name and password log in again, asking the server to register it.
function GameManager.AutoTryRegister()
    EvteVex.LuaUtil.SetGameSessionIsRegister(true)
    EvteVex.LuaUtil.GetGameSessionOpen()
end

-- Host-player jobs: a skill the server taught unlocks on the bar; the equipped mount (the first
-- mount row) and the one ridden (from the server's answer, Network 686); a long walk mounts; the
-- hang-up's state; the idle guide; an NPC's service stops when
-- the game's behaviour stops; a caught NPC died.
function GameManager.LearnUnLockSkill_CS(id)
    GameManager.unlockedSkill = id
end

function GameManager.GetEquiptMount_CS()
    return ConstConfig.mounts[1][1]
end

function GameManager.GetRideMount_CS()
    return GameManager.rideMount or 0
end

function GameManager.RideMount_CS()
    EvteVex.LuaUtil.SendRideUnRide(true)
end

function GameManager.OnHangStateChange(hang)
    GameManager.hanging = hang
end

function GameManager.Stand10SGuideCheck_CS()
    GameManager.standGuide = true
end

function GameManager.StopNpcServ_CS()
    EvteVex.LuaUtil.Host_EndNPCServ()
end

function GameManager.ShowCatchButton(npcId)
    GameManager.catchNpc = npcId
end

-- The hit points a target lost (or, negative, gained), the host's return to town that any action
-- but standing interrupts, and a player's revive (the host's closes its death).
function GameManager.OnCmdDamage(id, hpDelta)
    GameManager.targetDamage = hpDelta
end

function GameManager.InterruptReturnCity()
    GameManager.returningCity = false
end

function GameManager.OnCmdPlayerRevive(playerId, reviveType)
    GameManager.reviveType = reviveType
    if playerId == Network.hostId then ui_gamemain.ShowRevive(false) end
end

-- The host's shown equipment in a slot (0 the weapon, 1 and 2 the skins): the item id of the last
-- 257 for the host, unpacked as PlayerUtil.AnalysisIllusionServerData does (the weapon's illusion
-- above its 10 bits).
function GameManager.GetPlayerIllusionData_CS(slot)
    local info = GameManager.hostEquipShow or 0
    local id = (info >> (4 + slot * 10)) & 0x3FF
    return slot == 0 and (id | (((info >> 34) & 0x3F) << 10)) or id
end

-- The login goes through the version check (no automatic entry into the game).
function GameManager.GetIsOpenAutoEnterGame()
    return false
end

-- The channel SDK's answers (SDKMan, on a phone): a payment the SDK reports paid or failed is told
-- to the user; the channel's account logged out (logout:success) ends the link, and the game goes
-- back to the login as at the server's Logout 0 (GameSession.LINK_BROKEN_ACT.ACT_GOTO_LOGIN, 6).
function GameManager.MMCallBackSuccess(price, orderId, currency)
    UIManager.ShowMessage(nil, "PAY_SUCCESS")
end

function GameManager.MMCallBackError(price)
    UIManager.ShowMessage(nil, "PAY_ERROR")
end

function GameManager.ReturnSelectOrLoginUI(obj, kind)
    local session = EvteVex.GameSession.Instance
    session.LinkBrokenAct = 6
    session:Disconnect()
end

-- The SDK type a phone's login names (GNET.SDKType): GAMEAPP (0), the one the client knows.
ChannelManager = ChannelManager or {}

function ChannelManager.GetSDKType()
    return 0
end

-- The debug console's recharge (d_recharge <amount>): the amount is asked of the channel's payment
-- as a buy would be; the SDK answers it (the device stand-in never pays).
function GameManager.TestRecharge(amount)
    EvteVex.LuaUtil.RequestMM(amount, "recharge" .. amount, "Recharge " .. amount, "")
end

-- The country war's notices (HostPlayer, in an instance of type 15 or on the host's war map): a
-- crystal (its monster row's name) taken, the host's kills in a row, and a death: 0 the host's
-- (PLAYER_DEAD, by the killer id), 1 an enemy the host killed. A kill brings the kill's and the
-- kills in a row's notices in one frame, in either order: the notices of a frame are joined into
-- one message (Update starts the next frame's anew).
local function warNotice(text)
    GameManager.warNotice = GameManager.warNotice and GameManager.warNotice .. " " .. text or text
    UIManager.ShowCommonMsg(nil, GameManager.warNotice)
end

function GameManager.FBCountryWarBroadcast(templId)
    for _, row in ipairs(ConstConfig.monsters) do
        if row[1] == templId then
            warNotice(string.format(UIManager.GetText("COUNTRYWAR_CRYSTAL"), row[4]))
        end
    end
end

function GameManager.CountryWarConnectKillBroadcast(combo)
    warNotice(string.format(UIManager.GetText("COUNTRYWAR_COMBO"), combo))
end

function GameManager.CountryPlayerDeadBroadcast(kind, id)
    warNotice(UIManager.GetText(kind == 0 and "COUNTRYWAR_DEAD" or "COUNTRYWAR_KILL"))
end

-- The turn table has stopped on its award (TurnTableControl): the user is told of the prize.
function GameManager.OperateShowGetItem_CS()
    UIManager.ShowMessage(nil, "TURNTABLE_GET_ITEM")
end

function GameManager.SetDlgDebug(on)
    EvteVex.LuaBehaviour.bDlgDebug = on
end

-- Voice (media): the chat's voice calls go to EvteVex.GVoiceManager.Instance; the engine is polled
-- each frame, and its events (kind, code, ...) come to GameManager.OnVoice.
GameManager.voiceEvents = {}
function GameManager.StartVoice(openId)
    local gv = EvteVex.GVoiceManager.Instance
    gv:SetCallBackFunction(GameManager.OnVoice)
    gv:SetAppInfo("gvoice", "gvoice", openId)
    GameManager.voice = gv
    return gv
end

function GameManager.OnVoice(...)
    table.insert(GameManager.voiceEvents, {...})
end

function Update(deltaTime)
    GameManager.warNotice = nil
    ui_gamemain.Update()
    if GameManager.voice then
        GameManager.voice:Poll()
    end
end

-- Head icons (media): the icon server's addresses are entries of the url table of the boot's
-- ConfUpdate.xml (the external one first, as the boot reads it); a cropped picture is uploaded.
function GameManager.GetConfUpdateUrl(name)
    local file = io.open(EvteVex.Util.GetClientConfFile("../bootconfig/ConfUpdate.xml"), "r")
    if file == nil then
        return nil
    end
    local xml = file:read("a")
    file:close()
    return xml:match("<" .. name .. ">(.-)</" .. name .. ">")
end

function GameManager.GetHeadIconDownloadAddress() return GameManager.GetConfUpdateUrl("head_icon_download") end
function GameManager.GetHeadIconUploadAddress() return GameManager.GetConfUpdateUrl("head_icon_upload") end
function GameManager.GetHeadIconDeleteAddress() return GameManager.GetConfUpdateUrl("head_icon_delete") end

function GameManager.OnGetCropImage(tex, path)
    EvteVex.LuaUtil.SavePlayerCustomHeadIcon(path)
end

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
