/*
 * Lets Lua scripts call the static server-list API of EvteVex.ServerSettingManager. Register
 * builds a table mapping names to callbacks and hands it to LuaScriptMgr.RegisterLib. When called,
 * each callback checks the argument count, reads arguments from Lua stack slots 1 upward, calls
 * the matching static method and pushes any result. An exception thrown while reading arguments or
 * during the call becomes a Lua error carrying e.ToString(), so script code sees a Lua error
 * rather than a C# exception. Apart from the cached Type, the wrapper keeps no state of its own.
 */
using System;
using LuaInterface;
using EvteVex;

/// <summary>
/// Binds the static members of EvteVex.ServerSettingManager into Lua under the table
/// EvteVex.ServerSettingManager. Every entry point is a LuaCSFunction whose return value is the
/// count of values it left on the Lua stack.
/// </summary>
public class ServerSettingManagerWrap
{
	public static void Register(IntPtr L)
	{
		// Each entry maps the name a Lua script uses to a callback below. Lua code must use these
		// names exactly as written, including the Regoin spelling. New and GetClassType are extra
		// entries that do not call a static member of the same name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitServerList", InitServerList),
			new LuaMethod("InitCenterServerList", InitCenterServerList),
			new LuaMethod("InitServerRegoinList", InitServerRegoinList),
			new LuaMethod("GetServerList", GetServerList),
			new LuaMethod("GetRegoinList", GetRegoinList),
			new LuaMethod("GetCenterServerList", GetCenterServerList),
			new LuaMethod("GetServerIdStr", GetServerIdStr),
			new LuaMethod("GetServerDataByServerID", GetServerDataByServerID),
			new LuaMethod("GetLastServer", GetLastServer),
			new LuaMethod("SetLastServer", SetLastServer),
			new LuaMethod("GetDefaultServer", GetDefaultServer),
			new LuaMethod("GetRecentServer", GetRecentServer),
			new LuaMethod("GetRecentServer_LUA", GetRecentServer_LUA),
			new LuaMethod("GetCurrentServer", GetCurrentServer),
			new LuaMethod("ClearServerList", ClearServerList),
			new LuaMethod("SetCurrentServerByServerId", SetCurrentServerByServerId),
			new LuaMethod("SetCurrentServer", SetCurrentServer),
			new LuaMethod("New", _CreateServerSettingManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		// No fields or properties are exposed, so every access from Lua goes through the functions
		// in regs.
		LuaField[] fields = new LuaField[]
		{
		};

		// The table is registered under the dotted name EvteVex.ServerSettingManager, and
		// typeof(object) is passed as its base type.
		LuaScriptMgr.RegisterLib(L, "EvteVex.ServerSettingManager", typeof(EvteVex.ServerSettingManager), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateServerSettingManager(IntPtr L)
	{
		// Only a bare New() is accepted; New(x), or any call with arguments, falls through to the
		// error below.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			EvteVex.ServerSettingManager obj = new EvteVex.ServerSettingManager();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: ServerSettingManager.New");
		return 0;
	}

	/// <summary>
	/// The Type is cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static Type classType = typeof(EvteVex.ServerSettingManager);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitServerList(IntPtr L)
	{
		try
		{
			// Exactly ten arguments are expected: slots 1 to 8 hold strings, slot 9 a boolean and
			// slot 10 a string array. For example, a Lua call with nine arguments is checked here
			// before any slot is read.
			LuaScriptMgr.CheckArgsCount(L, 10);
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
			System.String arg3 = LuaScriptMgr.GetLuaString(L, 4);
			System.String arg4 = LuaScriptMgr.GetLuaString(L, 5);
			System.String arg5 = LuaScriptMgr.GetLuaString(L, 6);
			System.String arg6 = LuaScriptMgr.GetLuaString(L, 7);
			System.String arg7 = LuaScriptMgr.GetLuaString(L, 8);
			// Slot 9 is read as a boolean, so the caller passes true or false there rather than a
			// string.
			System.Boolean arg8 = LuaScriptMgr.GetBoolean(L, 9);
			// Slot 10 goes through GetArrayString and is the only argument that is not a single
			// value.
			System.String[] arg9 = LuaScriptMgr.GetArrayString(L, 10);
			EvteVex.ServerSettingManager.InitServerList(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
			// Nothing is pushed, so the Lua call yields no values.
			return 0;
		}
		catch (Exception e)
		{
			// luaL_error raises a Lua error carrying the full exception text and does not return
			// normally; the return 0 after it only satisfies the C# signature.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitCenterServerList(IntPtr L)
	{
		try
		{
			// The slot layout is the same as in InitServerList: eight strings, a boolean, then a
			// string array. The values go to InitCenterServerList instead.
			LuaScriptMgr.CheckArgsCount(L, 10);
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
			System.String arg2 = LuaScriptMgr.GetLuaString(L, 3);
			System.String arg3 = LuaScriptMgr.GetLuaString(L, 4);
			System.String arg4 = LuaScriptMgr.GetLuaString(L, 5);
			System.String arg5 = LuaScriptMgr.GetLuaString(L, 6);
			System.String arg6 = LuaScriptMgr.GetLuaString(L, 7);
			System.String arg7 = LuaScriptMgr.GetLuaString(L, 8);
			System.Boolean arg8 = LuaScriptMgr.GetBoolean(L, 9);
			System.String[] arg9 = LuaScriptMgr.GetArrayString(L, 10);
			EvteVex.ServerSettingManager.InitCenterServerList(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitServerRegoinList(IntPtr L)
	{
		try
		{
			// Four slots are read: two strings, a boolean in slot 3 and a string array in slot 4.
			LuaScriptMgr.CheckArgsCount(L, 4);
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
			System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
			System.String[] arg3 = LuaScriptMgr.GetArrayString(L, 4);
			EvteVex.ServerSettingManager.InitServerRegoinList(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetServerList(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			System.Collections.Generic.Dictionary<string, EvteVex.ServerData> o = EvteVex.ServerSettingManager.GetServerList();
			// The Dictionary is pushed as one value with PushObject; it is not turned into a Lua
			// table here.
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRegoinList(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			System.Collections.Generic.Dictionary<string, EvteVex.RegoinData> o = EvteVex.ServerSettingManager.GetRegoinList();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCenterServerList(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			System.Collections.Generic.Dictionary<string, EvteVex.ServerData> o = EvteVex.ServerSettingManager.GetCenterServerList();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetServerIdStr(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// The string result uses Push rather than PushObject, so the string overload of Push
			// handles it.
			System.String o = EvteVex.ServerSettingManager.GetServerIdStr();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetServerDataByServerID(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The server ID is read as a string from slot 1, and whatever the lookup returns is
			// pushed as the single result.
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			EvteVex.ServerData o = EvteVex.ServerSettingManager.GetServerDataByServerID(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetLastServer(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			EvteVex.ServerData o = EvteVex.ServerSettingManager.GetLastServer();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetLastServer(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			// SetLastServer takes only an ID string, whereas SetCurrentServer below needs a
			// ServerData object.
			EvteVex.ServerSettingManager.SetLastServer(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetDefaultServer(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			EvteVex.ServerData o = EvteVex.ServerSettingManager.GetDefaultServer();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRecentServer(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// The recent servers come back as a Dictionary keyed by string. GetRecentServer_LUA
			// below returns a ServerData[] instead, which goes through PushArray.
			System.Collections.Generic.Dictionary<string, EvteVex.ServerData> o = EvteVex.ServerSettingManager.GetRecentServer();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRecentServer_LUA(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			EvteVex.ServerData[] o = EvteVex.ServerSettingManager.GetRecentServer_LUA();
			// PushArray is used for the ServerData[] result, in place of the PushObject used for
			// the Dictionary results above.
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCurrentServer(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			EvteVex.ServerData o = EvteVex.ServerSettingManager.GetCurrentServer();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearServerList(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// Takes and returns nothing, but any exception thrown while clearing still reaches Lua
			// as an error.
			EvteVex.ServerSettingManager.ClearServerList();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetCurrentServerByServerId(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			// Selects the current server by ID string. SetCurrentServer instead takes the
			// ServerData itself, for example one returned by GetServerDataByServerID.
			EvteVex.ServerSettingManager.SetCurrentServerByServerId(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetCurrentServer(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The argument must be a EvteVex.ServerData object coming from C#. GetNetObject is
			// asked for that type, and the result is cast to it.
			EvteVex.ServerData arg0 = (EvteVex.ServerData)LuaScriptMgr.GetNetObject(L, 1, typeof(EvteVex.ServerData));
			EvteVex.ServerSettingManager.SetCurrentServer(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
