/*
 * Publishes the LogMan.Tag enum to Lua as EvteVex.LogMan.Tag. Each enum name maps to a callback
 * that pushes the matching value, and IntToEnum converts a Lua number back into a Tag. Register
 * reads the static enums table, which the runtime initializes before that first read.
 */
using System;
using LuaInterface;
using EvteVex;

public class LogMan_TagWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "EvteVex.LogMan.Tag", typeof(LogMan.Tag), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNone(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogMan.Tag.None);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetProfile(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogMan.Tag.Profile);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetProtocol(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogMan.Tag.Protocol);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLog(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogMan.Tag.Log);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInfo(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogMan.Tag.Info);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWarning(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogMan.Tag.Warning);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetError(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogMan.Tag.Error);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDebug(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogMan.Tag.Debug);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetException(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogMan.Tag.Exception);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetResourcesCheck(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogMan.Tag.ResourcesCheck);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAll(IntPtr L)
	{
		LuaScriptMgr.Push(L, LogMan.Tag.All);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double and the cast truncates toward zero, so 2.9 becomes 2; the
		// result is not checked against the defined names, so any integer produces a Tag.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		LuaScriptMgr.Push(L, (LogMan.Tag)arg0);
		return 1;
	}

	/// <summary>
	/// Maps each Lua-visible name to its getter; a value added to Tag needs both a getter above and
	/// an entry here before Lua can reach it.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("None", GetNone),
		new LuaMethod("Profile", GetProfile),
		new LuaMethod("Protocol", GetProtocol),
		new LuaMethod("Log", GetLog),
		new LuaMethod("Info", GetInfo),
		new LuaMethod("Warning", GetWarning),
		new LuaMethod("Error", GetError),
		new LuaMethod("Debug", GetDebug),
		new LuaMethod("Exception", GetException),
		new LuaMethod("ResourcesCheck", GetResourcesCheck),
		new LuaMethod("All", GetAll),
		new LuaMethod("IntToEnum", IntToEnum),
	};
}
