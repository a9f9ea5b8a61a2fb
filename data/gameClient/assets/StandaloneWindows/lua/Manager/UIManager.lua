-- UIManager: the dialogs that Lua opens through C#'s PanelManager.
UIManager = UIManager or {}

-- C#'s DlgLoadState, and LOADED once the dialog's object is there.
UIManager.DlgLoadState = { NONE = 0, NORMAL = 1, LOADING = 2, LOADED = 3 }

function UIManager.Init()
    UIManager.panelManager = EvteVex.PanelManager.New()
    UIManager.dialogs = {}
end

-- Loads the dialog name once, shown or hidden as asked; returns its object. Its LuaBehaviour calls the script's handlers
-- in the global table of the same name (ui_login.OnClick, ...).
function UIManager.ShowDialog(obj, name, show)
    local dlg = UIManager.dialogs[name]
    if dlg == nil then
        dlg = { name = name, state = UIManager.DlgLoadState.LOADING }
        UIManager.dialogs[name] = dlg
        dlg.go = UIManager.panelManager:LoadDialog(name, function(ok, go)
            dlg.state = ok and UIManager.DlgLoadState.LOADED or UIManager.DlgLoadState.NONE
            if ok then go:SetActive(dlg.show) end
            local handlers = _G[name]
            if ok and handlers and handlers.OnLoaded then
                handlers.OnLoaded(go)
            end
        end)
    end
    dlg.show = show ~= false
    if dlg.show and UIManager.GetFirstLevel()[name] then UIManager.curFirstLevel = name end
    DebugUIProfiler.Count(name)
    if dlg.state == UIManager.DlgLoadState.LOADED then dlg.go:SetActive(dlg.show) end
    return dlg.go
end

function UIManager.GetDlgLoadState(obj, name)
    local dlg = UIManager.dialogs and UIManager.dialogs[name]
    if dlg == nil then
        return UIManager.DlgLoadState.NONE
    end
    return dlg.state
end

-- Cutscenes (media): a data table's text by its key (ConstConfig.texts); the key when it has none.
function UIManager.GetDataLocalString(key)
    return ConstConfig.texts[key] or key
end

-- C#'s PreloadState: 2 (FINISHED), the dialogs' preloading is done: nothing is preloaded ahead.
function UIManager.PreloadFinished()
    return 2
end

-- The profession of the role chosen on role select (0 before a choice).
function UIManager.GetSelectRoleProf()
    return UIManager.selectRoleProf or 0
end

function UIManager.GetSelectRoleName()
    return UIManager.selectRoleName or ""
end

-- Closed dialogs are hidden: the objects of an old Lua state (before a reboot) take no more clicks.
function UIManager.CloseAllDialog()
    for _, dlg in pairs(UIManager.dialogs or {}) do
        if dlg.go then dlg.go:SetActive(false) end
    end
    UIManager.dialogs = {}
end

-- The main dialog of the world (Game shows it when the host enters): its joystick (MoveButtonWidget)
-- follows a drag on it and, while it is not held, the keys' axes (Horizontal, Vertical) each frame;
-- its settings button opens ui_install; its other buttons start the host's jobs (the normal attack,
-- the skill on shortcut 1, riding on and off, the hang-up's auto-battle on and off); its revive
-- button, shown while the host is dead, asks the server to revive it (C2S NormalRevive 41
-- {reviveType=2}: 1, not in place, as C2S.CmdRevive sends for the debug console); its console
-- button, shown while the debug settings show the console (ConfDebug.xml's showConsole), opens it.
ui_gamemain = ui_gamemain or {}

function ui_gamemain.OnLoaded(go)
    local behaviour, util, lua = go:GetComponent("LuaBehaviour"), EvteVex.Util, EvteVex.LuaUtil
    ui_gamemain.joystick = util.FindChildComponent(go, "Joystick", "MoveButtonWidget")
    ui_gamemain.joystick:Init()
    behaviour:AddClick(util.FindChild(go, "Btn_Install"), function() UIManager.ShowDialog(nil, "ui_install") end)
    behaviour:AddClick(util.FindChild(go, "Btn_Attack"), function() lua.ApplyShortCut(0) end)
    behaviour:AddClick(util.FindChild(go, "Btn_Skill1"), function() lua.ApplyShortCut(1) end)
    behaviour:AddClick(util.FindChild(go, "Btn_Ride"), function() lua.SendRideUnRide(GameManager.GetRideMount_CS() == 0) end)
    behaviour:AddClick(util.FindChild(go, "Btn_AutoOn"), function() lua.Game_StartHelper(0, 0) end)
    behaviour:AddClick(util.FindChild(go, "Btn_AutoOff"), function() lua.Game_StopHelper() end)
    behaviour:AddClick(util.FindChild(go, "Btn_Catch"), function() lua.BeginCaptchNPC(GameManager.selTargetId or 0) end)
    ui_gamemain.revive = util.FindChild(go, "Btn_Revive")
    ui_gamemain.revive:SetActive(false)
    behaviour:AddClick(ui_gamemain.revive, function() EvteVex.NetManager.SendGSMsg(41, Network.Encode(2, 1)) end)
    local console = util.FindChild(go, "Btn_Console")
    console:SetActive(lua.GetShowConsole())
    behaviour:AddClick(console, function() lua.ShowConsole() end)
end

-- The host's death (Network 105) shows the revive button, its revive (GameManager.OnCmdPlayerRevive) hides it.
function ui_gamemain.ShowRevive(show)
    if ui_gamemain.revive then ui_gamemain.revive:SetActive(show) end
end

-- The settings dialog: the music volume and hidden titles are kept on this machine (GAME_SETTING
-- saves them to PlayerPrefs), auto revive by the server (HELPER_SETTING saves it with 270); a click
-- outside it closes it.
ui_install = ui_install or {}

function ui_install.OnLoaded(go)
    local behaviour, config = go:GetComponent("LuaBehaviour"), EvteVex.LuaUtil.GetConfigInstance()
    local function click(name, f) behaviour:AddClick(EvteVex.Util.FindChild(go, name), f) end
    EvteVex.LuaUtil.AddPanelRayCastScript(go, 1)
    local function music(step)
        config.GameSetting.MusicVolume = math.max(0, math.min(100, config.GameSetting.MusicVolume + step))
    end
    click("Btn_MusicDown", function() music(-10) end)
    click("Btn_MusicUp", function() music(10) end)
    click("Btn_HideTitle", function() config.GameSetting.HideTitle = not config.GameSetting.HideTitle end)
    click("Btn_AutoRevive", function() config.HelperSetting.AutoRevive = not config.HelperSetting.AutoRevive end)
    click("Btn_Close", function() UIManager.ShowDialog(nil, "ui_install", false) end)
end

-- The world's calls (Game, HostPlayer): the shown dialogs hidden and shown again around a cutscene
-- or a parade, and the path of a navigation move (no dialog draws it yet).
function UIManager.HideAllDialog()
    UIManager.hidden = {}
    for name, dlg in pairs(UIManager.dialogs) do
        if dlg.show then
            UIManager.hidden[#UIManager.hidden + 1] = name
            UIManager.ShowDialog(nil, name, false)
        end
    end
end

function UIManager.ReShowAllDialog()
    for _, name in ipairs(UIManager.hidden or {}) do
        UIManager.ShowDialog(nil, name, true)
    end
    UIManager.hidden = nil
end

function UIManager.BeginNavmeshMove(paths)
    UIManager.navmeshPath = paths
end

function UIManager.EndNavmeshMove()
    UIManager.navmeshPath = nil
end

-- The login's steps that C# reports (GNET.LoginAction): 0 the account is accepted (its name and
-- password are kept for this server), 1 online or back to role select: the role list is asked for
-- (role select's dialog shown), 2 the world's scene
-- is in: the selected role enters the game (402).
function UIManager.LoginExternalCall(action)
    UIManager.loginAction = action
    if action == 0 then
        UIManager.HideModalMessage()
        EvteVex.LoginUtil.SaveTempUserNamePassword()
        EvteVex.ServerSettingManager.SetLastServer(EvteVex.ServerSettingManager.GetCurrentServer().mID)
    elseif action == 1 then
        UIManager.ShowDialog(nil, "ui_selectrole")
        EvteVex.NetManager.SendDLMsg(200, "")
    elseif action == 2 then
        EvteVex.NetManager.SendDLMsg(402, Network.Encode(1, UIManager.selectRoleId))
    end
end

-- The login errors of GNET's NetErrorDefine that LoginUtil.GetErrorDesc words.
UIManager.loginErrors = { [1514] = "NoExist", [1515] = "PasswdErr", [1517] = "Exist" }

function UIManager.AddDeliverError(obj, retcode)
    UIManager.HideModalMessage()
    ui_login.ShowTip(EvteVex.LoginUtil.GetErrorDesc(UIManager.loginErrors[retcode] or tostring(retcode)))
end

-- The "KEY text" lines of a locale file (as C#'s Locale reads them) as a table.
function UIManager.ReadLocaleStrings(file)
    local strings = {}
    for line in io.lines(EvteVex.Util.GetLocalFilePath(file)) do
        local k, v = line:match("^(%S+)[ \t](.*)$")
        if k then strings[k] = v end
    end
    return strings
end

-- The text of a base string key (the locale's base_string.txt, "KEY text" lines, as C#'s
-- Locale reads it); a text that is no key is itself.
function UIManager.GetText(key)
    UIManager.texts = UIManager.texts or UIManager.ReadLocaleStrings("base_string.txt")
    return UIManager.texts[key] or key
end

-- The first-level dialogs (the locale's ui_first_level.txt), and the language's texts read again
-- when the language changes (OConsole's Language button).
function UIManager.GetFirstLevel()
    UIManager.firstLevel = UIManager.firstLevel or UIManager.ReadLocaleStrings("ui_first_level.txt")
    return UIManager.firstLevel
end

function UIManager.InitLocale()
    UIManager.texts, UIManager.firstLevel = nil, nil
end

-- The server ends the link with an error (ConnError, its number as text): it shows as the login's
-- errors do, and C# goes back to the login.
function UIManager.ConnectErr(obj, errnum)
    UIManager.AddDeliverError(obj, tonumber(errnum))
end

-- A waiting message (a base string key) while the server answers, and a short message (a key or
-- a text): the top message dialog DlgModalMessage (C#, "UI_ModalMessage") shows the waiting one
-- until it is hidden, the short one for UIManager.messageSeconds.
UIManager.messageSeconds = 3

function UIManager.ModalMessageDialog()
    return EvteVex.Bean_UIManager.Instance.CurUIDlgMan:GetDialog("UI_ModalMessage")
end

function UIManager.ShowModalMessage(obj, key)
    UIManager.modalMessage = true
    UIManager.ModalMessageDialog():ShowMessage(UIManager.GetText(key))
end

function UIManager.ShowMessage(obj, key)
    UIManager.modalMessage = nil
    UIManager.ModalMessageDialog():ShowMessage(UIManager.GetText(key), UIManager.messageSeconds)
end

function UIManager.HideModalMessage()
    if UIManager.modalMessage then
        UIManager.modalMessage = nil
        UIManager.ModalMessageDialog():HideModalMessage()
    end
end

-- Others in the world: a message of the world's objects (a portal's level or camp check) is a
-- short message; another player's name keeps its colour (false); the bag takes a drop (true); a
-- gather's state and a treasure box are the UI's to show.
function UIManager.ShowCommonMsg(obj, text) UIManager.ShowMessage(obj, text) end
function UIManager.CleckElsePlayerNameColor(id) return false end
function UIManager.BpCanAddOneItemExternalCall(templId) return true end
function UIManager.BpCanAddOneItemQualityExternalCall(templId) return true end
function UIManager.OpenTreasureBox(obj, type) end

-- An equipment dragged onto another slot (EquipDragDropItem): the swap is asked of the server
-- (game-server command 483, SelfExchangeSoulItem {from=1, to=2}), the slots numbered at the end
-- of the objects' names.
function UIManager.ExChangeSoul(obj, dragEquip, targetEquip)
    local function slot(name) return tonumber(name:match("(%d+)$")) or 0 end
    EvteVex.NetManager.SendGSMsg(483, Network.Encode(1, slot(dragEquip), 2, slot(targetEquip)))
end

-- Role select (Game.StartLogin(true), the server's Logout 1 and the cross-server switch): the
-- camera's place before the role-select scene's model anchor, and its dialog, shown while the role
-- list is asked for (LoginExternalCall 1).
function UIManager.GetSelectRolePos()
    return Vector3.New(table.unpack(ConstConfig.selectRolePos))
end

ui_selectrole = ui_selectrole or {}

-- The host in its no-war protection tried what ends it (1 the hang-up: its reason in arg, 3 a
-- shortcut in arg, CLOSENOWARWARNING_TYPE's gathers 4 of a mine and 5 of an NPC): the user is asked
-- whether to give the protection up (DlgConfirm, ui_hint); OK does the act at once, Cancel nothing.
UIManager.noWarActs = {
    [1] = function(id, arg) EvteVex.LuaUtil.Game_StartHelperImediatelly(arg, id) end,
    [3] = function(id, arg) EvteVex.LuaUtil.ApplyShortCutImediatelly(arg) end,
    [4] = function(id) EvteVex.LuaUtil.HostPlayer_GatherImediatelly(id) end,
    [5] = function(id) EvteVex.LuaUtil.BeginCaptchNPC_Imediatelly(id) end,
}

function UIManager.CloseNoWarWarning(kind, id, arg)
    local ok = DelegateFactory.Action(function() UIManager.noWarActs[kind](id, arg) end)
    EvteVex.Bean_UIManager.Instance.CurUIDlgMan:MessageBox(UIManager.GetText("NOWAR_WARNING"), ok, nil, 0, nil)
    return 0
end

-- A dialog with a PanelRayCast (ui_install) is closed by a click outside it, when it is one that
-- such a click closes (isTopPanel 1).
DlgBase = DlgBase or {}

function DlgBase.CloseCastGameObject(obj, go, isTopPanel)
    for name, dlg in pairs(UIManager.dialogs) do
        if dlg.go == go and isTopPanel == 1 then UIManager.ShowDialog(nil, name, false) end
    end
end

-- The consoles. The debug console's d_setdialog <name> 2|3 shows or hides a loaded dialog; OConsole
-- reads a dialog's shown and hidden state (1 or 0), the first-level dialog last shown, the
-- dialogs' log (UIStat) and the profiler's count of dialogs shown since LoopShowDlg turned it on.
function UIManager.SetHide(obj, name, hide)
    local dlg = UIManager.dialogs[name]
    if dlg then
        dlg.hide = hide
        if dlg.state == UIManager.DlgLoadState.LOADED then dlg.go:SetActive(dlg.show and not hide) end
    end
end

function UIManager.GetDlgShowState(obj, name)
    local dlg = UIManager.dialogs[name] or {}
    return dlg.show and 1 or 0, dlg.hide and 1 or 0
end

function UIManager.GetCurShowDlg_FirstLevel()
    local dlg = UIManager.dialogs[UIManager.curFirstLevel or ""]
    return dlg and dlg.show and dlg.name or ""
end

function UIManager.LogDlg()
    for name, dlg in pairs(UIManager.dialogs) do
        EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Info, "dialog " .. name .. " state " .. dlg.state .. " show " .. tostring(dlg.show))
    end
end

DebugUIProfiler = DebugUIProfiler or { state = 0, shown = {} }

function DebugUIProfiler.SetUIDebugState(state)
    DebugUIProfiler.state, DebugUIProfiler.shown = state, {}
end

function DebugUIProfiler.Count(name)
    if DebugUIProfiler.state == 1 then DebugUIProfiler.shown[name] = (DebugUIProfiler.shown[name] or 0) + 1 end
end

function DebugUIProfiler.DlgStatistics()
    for name, count in pairs(DebugUIProfiler.shown) do
        EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Info, "dialog " .. name .. " shown " .. count)
    end
end

-- OConsole's Snapshot: Lua's memory in use.
function dump()
    EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Info, string.format("lua memory %.0f KB", collectgarbage("count")))
end

-- The debug console's task checks (d_taskiscandeliver, d_taskiscanfin <task>): the scripts hold no
-- tasks, so none can be delivered or finished.
function DebugTaskIsCanDeliver(taskId)
    UIManager.ShowMessage(nil, string.format("task %d can deliver: false", taskId))
end

function DebugTaskIsCanFin(taskId)
    UIManager.ShowMessage(nil, string.format("task %d can finish: false", taskId))
end

-- The debug console's d_zeuscmd 8 (enter the elite PK): the time it was entered, for its dialog.
ElitepkManager = ElitepkManager or {}

function ElitepkManager.SetDebugTime()
    ElitepkManager.debugTime = os.time()
end

-- The art check (ArtCheckMan, OConsole's ArtRes tab): the model names that the rows held give, as
-- results (the illusions' models as their rows hold them, comma-separated, and one by one); the
-- scripts hold no trends items or career changes.
local function models(rows, ...)
    local names = {}
    for _, row in ipairs(rows) do
        for _, i in ipairs({ ... }) do
            if row[i] ~= "" then names[#names + 1] = row[i] end
        end
    end
    return table.unpack(names)
end

function UIManager.Getsys_monsterName() return models(ConstConfig.monsters, 2) end
function UIManager.GetMountName() return models(ConstConfig.mounts, 2) end
function UIManager.GetTransmit_Box() return models(ConstConfig.transmitBoxes, 7) end
function UIManager.GetTrends_item() end
function UIManager.GetMine() return models(ConstConfig.mineDropModels, 2, 3, 4, 5, 6) end
function UIManager.GetCareer_Change() end
function UIManager.GetPerfabillusionName() return models(ConstConfig.illusions, 2, 3) end
function UIManager.GetSkinillusionName()
    local names = {}
    for _, text in ipairs({ UIManager.GetPerfabillusionName() }) do
        for name in text:gmatch("[^,]+") do names[#names + 1] = name end
    end
    return table.unpack(names)
end

-- The server list: serverlist.xml of the locale folder (updated at boot when ConfBoot says so),
-- its servers and then its regions handed to ServerSettingManager.
function UIManager.ResetServerSettingMgr()
    local mgr = EvteVex.ServerSettingManager
    mgr.ClearServerList()
    local file = io.open(EvteVex.Util.GetLocalFilePath("serverlist.xml"), "r")
    if file == nil then
        return
    end
    local xml = file:read("a")
    file:close()
    local function attributes(text)
        local a = {}
        for k, v in text:gmatch('([%w_]+)="(.-)"') do a[k] = v end
        return a
    end
    local function list(text)
        local items = {}
        for item in (text or ""):gmatch("[^,%s]+") do items[#items + 1] = item end
        return items
    end
    for text in xml:gmatch("<server%s(.-)/>") do
        local s = attributes(text)
        local ports = list(s.ports)
        mgr.InitServerList(s.id, s.name, s.ip, ports[1] or "", s.serverid, s.status or "", "", "", false, ports)
    end
    for text in xml:gmatch("<region%s(.-)/>") do
        local r = attributes(text)
        mgr.InitServerRegoinList(r.id, r.name, r.recommend == "true", list(r.servers))
    end
end

-- The login dialog: the account and password typed into its inputs log in to the current server
-- (the last one used, else the list's default) when its login button is clicked; where the channel
-- SDK logs in (a phone), the click starts the SDK's login, whose answer opens the session.
ui_login = ui_login or {}

function ui_login.OnLoaded(go)
    local util = EvteVex.Util
    ui_login.account = util.FindChildComponent(go, "Input_Account", "UIInput")
    ui_login.password = util.FindChildComponent(go, "Input_Password", "UIInput")
    ui_login.tip = util.FindChildComponent(go, "Label_Tip", "UILabel")
    EvteVex.LuaUtil.SetUIInputType(ui_login.password, 2)
    local saved = EvteVex.LoginUtil.GetSavedCurrentUserNamePassword()
    ui_login.account.value = saved[1]
    ui_login.password.value = saved[2]
    go:GetComponent("LuaBehaviour"):AddClick(util.FindChild(go, "Btn_Login"), ui_login.OnLoginClick)
end

function ui_login.ShowTip(text)
    if ui_login.tip then
        ui_login.tip.text = text
    end
end

function ui_login.OnLoginClick()
    if EvteVex.LuaUtil.Login() == 1 then
        return
    end
    local name, password = ui_login.account.value, ui_login.password.value
    if name == "" or password == "" then
        ui_login.ShowTip(EvteVex.LoginUtil.GetErrorDesc("ArgErr"))
        return
    end
    ui_login.ShowTip("")
    EvteVex.LoginUtil.SetTempUserNamePassword(name, password)
    EvteVex.LuaUtil.SetGameSessionUserName(name)
    EvteVex.LuaUtil.SetGameSessionPwd(password)
    EvteVex.LuaUtil.GetGameSessionOpen()
end

-- Host-player jobs: the bag takes the item picked up (by its template, and by its quality in the
-- hang-up's pick-up); the gather state of a mine or battle flag the host tried.
function UIManager.GatherDyObjExternalCall(state, isMine)
    UIManager.gatherState = state
end

function ui_gamemain.Update()
    local dlg = UIManager.dialogs and UIManager.dialogs.ui_gamemain
    if dlg and dlg.show and ui_gamemain.joystick and ui_gamemain.joystick.mFingerId == -1 then
        ui_gamemain.joystick:Move()
    end
end

-- An NPC's service dialog, shown when the server starts the host's service with the NPC (Network
-- 355): its close button ends the service (LuaUtil.Host_EndNPCServ), so the host acts again.
ui_npcservice = ui_npcservice or {}

function ui_npcservice.OnLoaded(go)
    go:GetComponent("LuaBehaviour"):AddClick(EvteVex.Util.FindChild(go, "Btn_Close"), ui_npcservice.OnCloseClick)
end

function ui_npcservice.OnCloseClick()
    UIManager.ShowDialog(nil, "ui_npcservice", false)
    EvteVex.LuaUtil.Host_EndNPCServ()
end

-- The reconnection dialog, shown when the relogin in the world found no server
-- (GameSession.ReloginFailed): its button tries the relogin again with the kept name and password.
ui_reconnection = ui_reconnection or {}

function ui_reconnection.OnLoaded(go)
    go:GetComponent("LuaBehaviour"):AddClick(EvteVex.Util.FindChild(go, "Btn_Retry"), ui_reconnection.OnRetryClick)
end

function ui_reconnection.OnRetryClick()
    UIManager.ShowDialog(nil, "ui_reconnection", false)
    EvteVex.LuaUtil.GameSessionReLogin()
end
