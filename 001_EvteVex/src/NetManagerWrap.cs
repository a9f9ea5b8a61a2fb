/*
 * Exposes the static message-sending calls of NetManager to Lua under "EvteVex.NetManager",
 * registered with Bean<NetManager> as its base type and with no fields. New builds an instance
 * only when called with no arguments. Each send wrapper checks its argument count, converts the
 * Lua values and forwards them to the static C# method, turning exceptions into Lua errors.
 */
using System;
using LuaInterface;
using EvteVex;

public class NetManagerWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SendDLMsg", SendDLMsg),
			new LuaMethod("SendGSMsg", SendGSMsg),
			new LuaMethod("SendRpcMsg", SendRpcMsg),
			new LuaMethod("New", _CreateNetManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.NetManager", typeof(NetManager), regs, fields, typeof(Bean<NetManager>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateNetManager(IntPtr L)
	{
		// An empty Lua stack means a call with no arguments; any argument leads to the error
		// below.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			NetManager obj = new NetManager();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: NetManager.New");
		return 0;
	}

	static Type classType = typeof(NetManager);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendDLMsg(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// The first Lua number is truncated and narrowed to ushort, and the second argument is
			// read as a LuaStringBuffer.
			ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 1);
			LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 2);
			NetManager.SendDLMsg(arg0,arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendGSMsg(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 1);
			LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 2);
			NetManager.SendGSMsg(arg0,arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendRpcMsg(IntPtr L)
	{
		try
		{
			// Three arguments are expected; the third is truncated to int, so 5.9 is passed as 5.
			LuaScriptMgr.CheckArgsCount(L, 3);
			ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 1);
			LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			NetManager.SendRpcMsg(arg0,arg1,arg2);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
