/*
 * Exposes the static LogMan API to Lua. Register builds a table of method callbacks and one
 * getter/setter pair, and LuaScriptMgr.RegisterLib installs them under EvteVex.LogMan; later Lua
 * calls arrive at the static callbacks below. Each callback reads its arguments from the Lua
 * stack, forwards them to LogMan, pushes any result and returns how many values it pushed. An
 * exception thrown by LogMan becomes a Lua error that carries the exception text.
 */
using System;
using LuaInterface;
using EvteVex;

/// <summary>
/// Binds LogMan's static calls and the IS_SHOW_DEBUG switch to the Lua table EvteVex.LogMan.
/// </summary>
public class LogManWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CloseMemoryLog", CloseMemoryLog),
			new LuaMethod("CopyCurrentMemoryLog", CopyCurrentMemoryLog),
			new LuaMethod("Logout", Logout),
			new LuaMethod("ResendLogEventFromMemory", ResendLogEventFromMemory),
			new LuaMethod("New", _CreateLogMan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("IS_SHOW_DEBUG", get_IS_SHOW_DEBUG, set_IS_SHOW_DEBUG),
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.LogMan", typeof(LogMan), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLogMan(IntPtr L)
	{
		// Only an argument-free New is supported; passing any argument raises a Lua error instead
		// of constructing an instance.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			LogMan _temp_obj = new LogMan();
			LuaScriptMgr.PushObject(L, _temp_obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LogMan.New");
		}

		// luaL_error raises a Lua error and does not return normally, so this return exists only
		// because C# requires one.
		return 0;
	}

	static Type classType = typeof(LogMan);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IS_SHOW_DEBUG(IntPtr L)
	{
		LuaScriptMgr.Push(L, EvteVex.LogMan.IS_SHOW_DEBUG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IS_SHOW_DEBUG(IntPtr L)
	{
		// Setters read the assigned value from stack index 3, which follows the table and the
		// field name.
		EvteVex.LogMan.IS_SHOW_DEBUG = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseMemoryLog(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			LogMan.CloseMemoryLog();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CopyCurrentMemoryLog(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			LogLine[] ret = LogMan.CopyCurrentMemoryLog();
			LuaScriptMgr.PushArray(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Logout(IntPtr L)
	{
		try
		{
			// Arguments after the tag and text are variadic: for Logout(tag, "a", x, y), count is
			// 4, so count - 2 = 2 values starting at index 3 become objs2.
			int count = LuaDLL.lua_gettop(L);
			LogMan.Tag arg0 = (EvteVex.LogMan.Tag)LuaScriptMgr.GetNetObject(L, 1, typeof(EvteVex.LogMan.Tag));
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			object[] objs2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
			LogMan.Logout(arg0, arg1, objs2);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResendLogEventFromMemory(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			LogMan.ResendLogEventFromMemory();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
