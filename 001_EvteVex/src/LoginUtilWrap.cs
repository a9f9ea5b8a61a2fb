/*
 * Exposes LoginUtil's static methods and two static properties to Lua. Register pairs each Lua
 * name with a callback and each property with a getter and setter, then registers them with
 * System.Object as the base type. The method callbacks check the argument count, read strings or
 * objects from numbered stack slots, call LoginUtil and push at most one result. An exception
 * raised inside these try blocks is turned into a Lua error that carries the exception text.
 */
using System;
using LuaInterface;
using EvteVex;

/// <summary>
/// Exposes LoginUtil's static members to Lua under EvteVex.LoginUtil. Each entry point returns the
/// number of values it pushed, as the Lua C function contract requires.
/// </summary>
public class LoginUtilWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetSavedCurrentUserNamePassword", GetSavedCurrentUserNamePassword),
			new LuaMethod("SetSavedCurrentUserNamePassword", SetSavedCurrentUserNamePassword),
			new LuaMethod("SetTempUserNamePassword", SetTempUserNamePassword),
			new LuaMethod("SaveTempUserNamePassword", SaveTempUserNamePassword),
			new LuaMethod("GetErrorDesc", GetErrorDesc),
			new LuaMethod("IsLegalUserName", IsLegalUserName),
			new LuaMethod("IsLegalPassword", IsLegalPassword),
			new LuaMethod("CheckVersion", CheckVersion),
			new LuaMethod("New", _CreateLoginUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("SDKDeviceMsg", get_SDKDeviceMsg, set_SDKDeviceMsg),
			new LuaField("SelectedServer", get_SelectedServer, set_SelectedServer),
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.LoginUtil", typeof(LoginUtil), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLoginUtil(IntPtr L)
	{
		// New accepts no arguments; any argument raises a Lua error rather than building an
		// instance.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			LoginUtil _temp_obj = new LoginUtil();
			LuaScriptMgr.PushObject(L, _temp_obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: LoginUtil.New");
		}

		// Reached only if luaL_error returns, which it normally does not, since it raises a Lua
		// error.
		return 0;
	}

	static Type classType = typeof(LoginUtil);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SDKDeviceMsg(IntPtr L)
	{
		LuaScriptMgr.Push(L, EvteVex.LoginUtil.SDKDeviceMsg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectedServer(IntPtr L)
	{
		// SDKDeviceMsg is pushed with Push, while SelectedServer, a ServerData, goes through
		// PushObject as a .NET object.
		LuaScriptMgr.PushObject(L, EvteVex.LoginUtil.SelectedServer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SDKDeviceMsg(IntPtr L)
	{
		// Property setters take the new value from stack index 3, which follows the table and the
		// property name.
		EvteVex.LoginUtil.SDKDeviceMsg = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SelectedServer(IntPtr L)
	{
		EvteVex.LoginUtil.SelectedServer = (EvteVex.ServerData)LuaScriptMgr.GetNetObject(L, 3, typeof(ServerData));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSavedCurrentUserNamePassword(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			string[] ret = LoginUtil.GetSavedCurrentUserNamePassword();
			// The whole string array is pushed as a single Lua value, so the method returns 1
			// whatever the array's length.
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
	static int SetSavedCurrentUserNamePassword(IntPtr L)
	{
		try
		{
			// Exactly two arguments are required, read as strings from slots 1 and 2 in that
			// order.
			LuaScriptMgr.CheckArgsCount(L, 2);
			string methodStr = LuaScriptMgr.GetLuaString(L, 1);
			string paramStr = LuaScriptMgr.GetLuaString(L, 2);
			LoginUtil.SetSavedCurrentUserNamePassword(methodStr, paramStr);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTempUserNamePassword(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			string methodStr = LuaScriptMgr.GetLuaString(L, 1);
			string paramStr = LuaScriptMgr.GetLuaString(L, 2);
			LoginUtil.SetTempUserNamePassword(methodStr, paramStr);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveTempUserNamePassword(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			LoginUtil.SaveTempUserNamePassword();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetErrorDesc(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			string methodStr = LuaScriptMgr.GetLuaString(L, 1);
			string ret = LoginUtil.GetErrorDesc(methodStr);
			LuaScriptMgr.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsLegalUserName(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			string methodStr = LuaScriptMgr.GetLuaString(L, 1);
			bool ret = LoginUtil.IsLegalUserName(methodStr);
			LuaScriptMgr.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsLegalPassword(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Works like IsLegalUserName: one string goes in and the bool result is pushed as a
			// Lua boolean.
			string methodStr = LuaScriptMgr.GetLuaString(L, 1);
			bool ret = LoginUtil.IsLegalPassword(methodStr);
			LuaScriptMgr.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckVersion(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			System.Action methodStr = null;
			// The callback may arrive either as a Lua function or as a .NET System.Action object;
			// the type check chooses how to obtain the Action.
			LuaTypes funcType2 = LuaDLL.lua_type(L, 1);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				 methodStr = (System.Action)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Action));
			}
			else
			{
				// A Lua function is wrapped in an Action whose closure holds the LuaFunction, so
				// whenever LoginUtil invokes the Action, func.Call runs the Lua function with no
				// arguments.
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
				methodStr = () =>
				{
					func.Call();
				};
			}

			LoginUtil.CheckVersion(methodStr);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
