-- UIManager: the dialogs that Lua opens through C#'s PanelManager.
UIManager = UIManager or {}

-- C#'s DlgLoadState, and LOADED once the dialog's object is there.
UIManager.DlgLoadState = { NONE = 0, NORMAL = 1, LOADING = 2, LOADED = 3 }

function UIManager.Init()
    UIManager.panelManager = EvteVex.PanelManager.New()
    UIManager.dialogs = {}
end

-- Loads the dialog name once; returns its object. Its LuaBehaviour calls the script's handlers
-- in the global table of the same name (ui_login.OnClick, ...).
function UIManager.ShowDialog(obj, name, show)
    local dlg = UIManager.dialogs[name]
    if dlg == nil then
        dlg = { name = name, state = UIManager.DlgLoadState.LOADING }
        UIManager.dialogs[name] = dlg
        dlg.go = UIManager.panelManager:LoadDialog(name, function(ok, go)
            dlg.state = ok and UIManager.DlgLoadState.LOADED or UIManager.DlgLoadState.NONE
            local handlers = _G[name]
            if ok and handlers and handlers.OnLoaded then
                handlers.OnLoaded(go)
            end
        end)
    end
    dlg.show = show ~= false
    return dlg.go
end

function UIManager.GetDlgLoadState(obj, name)
    local dlg = UIManager.dialogs and UIManager.dialogs[name]
    if dlg == nil then
        return UIManager.DlgLoadState.NONE
    end
    return dlg.state
end

-- C#'s PreloadState: 2 (FINISHED), the dialogs' preloading is done: nothing is preloaded ahead.
function UIManager.PreloadFinished()
    return 2
end

-- The profession of the role chosen on role select (0 before a choice).
function UIManager.GetSelectRoleProf()
    return UIManager.selectRoleProf or 0
end

function UIManager.CloseAllDialog()
    UIManager.dialogs = {}
end

function UIManager.LoginExternalCall(action)
    UIManager.loginAction = action
end
