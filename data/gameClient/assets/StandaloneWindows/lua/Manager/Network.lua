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

-- The role list (QueryPlayerListRsp) that the login asked for.
Network.dlvMsg[201] = function(bytes) Network.roleList = bytes end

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
