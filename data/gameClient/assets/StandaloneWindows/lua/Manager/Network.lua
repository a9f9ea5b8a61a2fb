-- Network: the server messages that Lua handles. C# asks for their ids at start (GetGsMsg,
-- getDlvMsg, getRpcMsg, GetAllRpcID) and hands each such message to Network.OnGSCmd,
-- Network.OnDlvMsg or Network.OnRpcMsg with its bytes.
require "Data/RpcID"

Network = Network or {}
-- Handlers by message id: handler(bytes) for game-server commands and deliveries,
-- handler(rpcId, bytes) for RPCs.
Network.gsCmd = Network.gsCmd or {}
Network.dlvMsg = Network.dlvMsg or {}
Network.rpcMsg = Network.rpcMsg or {}

local function ids(handlers)
    local list = {}
    for id in pairs(handlers) do
        list[#list + 1] = id
    end
    table.sort(list)
    return table.unpack(list)
end

-- The protobuf fields of a message body: fields[n] is a list of the values of field n
-- (varints as integers, fixed32 as floats, length-delimited as strings).
function Network.Decode(bytes)
    local fields, pos = {}, 1
    local function varint()
        local v, shift, b = 0, 0
        repeat
            b = bytes:byte(pos)
            pos = pos + 1
            v = v | ((b & 0x7f) << shift)
            shift = shift + 7
        until b < 0x80
        return v
    end
    while pos <= #bytes do
        local key = varint()
        local n, wire, v = key >> 3, key & 7
        if wire == 0 then
            v = varint()
        elseif wire == 5 then
            v = string.unpack("<f", bytes, pos)
            pos = pos + 4
        elseif wire == 1 then
            v = string.unpack("<i8", bytes, pos)
            pos = pos + 8
        else
            local len = varint()
            v = bytes:sub(pos, pos + len - 1)
            pos = pos + len
        end
        fields[n] = fields[n] or {}
        table.insert(fields[n], v)
    end
    return fields
end

-- A body of varint fields: Network.Encode(1, v1, 2, v2, ...).
function Network.Encode(...)
    local out, args = {}, { ... }
    local function varint(v)
        repeat
            local b = v & 0x7f
            v = v >> 7
            out[#out + 1] = string.char(v ~= 0 and (b | 0x80) or b)
        until v == 0
    end
    for i = 1, #args, 2 do
        varint(args[i] << 3)
        varint(args[i + 1])
    end
    return table.concat(out)
end

local function field(f, n, default) return f[n] and f[n][1] or default end

-- The game-server commands Lua hands on carry the arguments of their call as fields 2.. in order
-- (ids and positions as varints and floats; text is the field of a string argument): the first
-- count of them.
local function args(bytes, count, text)
    local f, list = Network.Decode(bytes), {}
    for n = 2, count + 1 do list[n - 1] = field(f, n, n == text and "" or 0) end
    return table.unpack(list, 1, count)
end

-- A command handed whole to the GNET.GNetDataFromLua function of its name.
local function world(name, count, text)
    return function(bytes) GNET.GNetDataFromLua[name](args(bytes, count, text)) end
end

-- The role list (QueryPlayerListRsp {retcode=3, roles=4 {roleid=1, name=2, occupation=3,
-- gender=4, level=5}}) that the login asked for: the first role is selected (230).
Network.dlvMsg[201] = function(bytes)
    Network.roleList = bytes
    local roles = Network.Decode(bytes)[4]
    if roles == nil then return end
    local role = Network.Decode(roles[1])
    UIManager.selectRoleId = field(role, 1)
    UIManager.selectRoleName = field(role, 2, "")
    UIManager.selectRoleProf = field(role, 3, 0)
    EvteVex.NetManager.SendDLMsg(230, Network.Encode(1, UIManager.selectRoleId))
end

-- The role is selected (231 {retcode=3, roleid=4}): the game starts in the town; once its scene
-- is in, C# asks Lua to enter the game (UIManager.LoginExternalCall 2).
Network.dlvMsg[231] = function(bytes)
    if field(Network.Decode(bytes), 3, 0) == 0 then
        EvteVex.LuaUtil.Game_StartGame(1, 0, 0, 0)
    end
end

-- SelfShow (game-server command 10): the host player, with the arguments of
-- GNetDataFromLua.OnCmdSelfShowInfo as fields 2..25; the server's data for it is all there.
Network.gsCmd[10] = function(bytes)
    local show = { args(bytes, 24) }
    Network.hostId = show[1]
    GNET.GNetDataFromLua.OnCmdSelfShowInfo(table.unpack(show, 1, 24))
    EvteVex.LuaUtil.OnAllInitDataReady()
end

-- The host's brief info (game-server command 11, SelfBriefInfo): the arguments of
-- GNetDataFromLua.OnCmdSelfBriefInfoLua as fields 2..7 (level, hp, maxhp, fightState, fightValue,
-- tiredValue as a float).
Network.gsCmd[11] = world("OnCmdSelfBriefInfoLua", 6)

-- The host's instance gate (game-server command 583, NotifySelfInstGateInfo): the arguments of
-- GNetDataFromLua.OnCmdNotifySelfInstGateInfoLua as fields 2..7 (instMapId, instEndTime,
-- instCheckMapId, posX..posZ as floats).
Network.gsCmd[583] = world("OnCmdNotifySelfInstGateInfoLua", 6)

-- Others in the world (players, NPCs, matters).
Network.gsCmd[20] = world("OnCmdPlayerEnterCell", 29, 28)
-- The hit points of a player (13 PlayerBriefMsg: playerid, level, hp, maxhp, fightState) and of an
-- NPC (350 NpcBriefMsg: npcid, hp, maxhp) go to its head panel too (LuaUtil.SetPlayerHp: thousandths
-- of the bar; the host's own is the friend's bar, others' the enemy's), which shows or hides them.
local function headHp(id, hp, maxhp)
    if maxhp > 0 then EvteVex.LuaUtil.SetPlayerHp(id, hp * 1000 // maxhp, id == Network.hostId and 1 or 0) end
end
Network.gsCmd[13] = function(bytes)
    local id, level, hp, maxhp, fightState = args(bytes, 5)
    GNET.GNetDataFromLua.OnCmdPlayerBriefMsgLua(id, level, hp, maxhp, fightState)
    headHp(id, hp, maxhp)
end
-- A player's equipment (257: id, its packed show info); the host's is kept for GameManager.GetPlayerIllusionData_CS.
Network.gsCmd[257] = function(bytes)
    local id, info = args(bytes, 2)
    if id == Network.hostId then GameManager.hostEquipShow = info end
    GNET.GNetDataFromLua.OnCmdPlayerEquipShowInfoLua(id, info)
end
Network.gsCmd[357] = world("OnCmdNotifyDummyPlayerInfoLua", 6, 3)
Network.gsCmd[820] = world("OnCmdNotifyDoTransformLua", 2)
Network.gsCmd[351] = world("OnCmdNpcEnterCell", 16)
Network.gsCmd[350] = function(bytes)
    local id, hp, maxhp = args(bytes, 3)
    GNET.GNetDataFromLua.OnCmdNpcBriefMsgLua(id, hp, maxhp)
    headHp(id, hp, maxhp)
end
Network.gsCmd[372] = world("OnCmdMatterBePickupLua", 2)
Network.gsCmd[373] = world("OnCmdNotifyStartCollectLua", 3)
Network.gsCmd[374] = world("OnCmdNotifyEndCollectLua", 2)
-- Host-player jobs (gather): a mine (matter type 4) enters sight capturable, as the mine rows ask
-- nothing of the host (no level, camp, item, task, count or tool).
Network.gsCmd[371] = function(bytes)
    local matter = { args(bytes, 10) }
    GNET.GNetDataFromLua.OnCmdMatterShowInfo(table.unpack(matter, 1, 10))
    if matter[7] == 4 then EvteVex.LuaUtil.SetDyObjectGatherState(matter[1], 1) end
end
Network.gsCmd[560] = world("OnCmdBattleFlagChangeCampForAroundLua", 3)
-- NoSightList (22): the ids out of sight, field 2 repeated.
Network.gsCmd[22] = function(bytes)
    GNET.GNetDataFromLua.OnCmdNoSightListLua(Network.Decode(bytes)[2] or {})
end

-- The host's jobs. Its attributes (150 ClientAttr: maxhp, speed as a float).
Network.gsCmd[150] = world("OnCmdClientAttr", 2)

-- The host died (105 SelfDeath: killer): the main dialog shows its revive button.
Network.gsCmd[105] = function(bytes)
    GNET.GNetDataFromLua.OnCmdSelfDeathLua(args(bytes, 1))
    ui_gamemain.ShowRevive(true)
end

-- An NPC's service starts for the host (355 NotifyStartNpcServ: npcid): its dialog shows once the
-- host is in the service (not for an NPC it does not know or cannot reach).
Network.gsCmd[355] = function(bytes)
    EvteVex.LuaUtil.Host_BeginNPCServ(args(bytes, 1))
    if EvteVex.Game.Instance:GetHostPlayer().IDServNPC ~= 0 then UIManager.ShowDialog(nil, "ui_npcservice") end
end

-- A player mounts or dismounts (686 NotifyRideMount: playerid, mountid, ride 1/0, effect 1/0);
-- the host's mount is kept for GameManager.GetRideMount_CS.
Network.gsCmd[686] = function(bytes)
    local player, mount, ride, effect = args(bytes, 4)
    if player == Network.hostId then
        GameManager.rideMount = ride == 1 and mount or 0
    end
    EvteVex.LuaUtil.PlayerRideMount(player, mount, ride == 1, effect == 1)
end

function GetGsMsg() return ids(Network.gsCmd) end
function getDlvMsg() return ids(Network.dlvMsg) end
function getRpcMsg() return ids(Network.rpcMsg) end
function GetAllRpcID() return table.unpack(RpcID) end

function Network.OnGSCmd(obj, id, bytes)
    local handler = Network.gsCmd[id]
    if handler then handler(bytes) end
end

function Network.OnDlvMsg(obj, id, bytes)
    local handler = Network.dlvMsg[id]
    if handler then handler(bytes) end
end

function Network.OnRpcMsg(obj, id, rpcId, bytes)
    local handler = Network.rpcMsg[id]
    if handler then handler(rpcId, bytes) end
end
