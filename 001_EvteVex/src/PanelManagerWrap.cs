/*
 * Connects Lua scripts to the PanelManager type. Register pairs script-visible names with the
 * static callbacks below and hands them to RegisterLib. Each instance callback expects the manager
 * object at stack slot 1 and checks the exact argument count before converting the remaining slots
 * and calling the matching C# method. Any exception is turned into a Lua error through luaL_error,
 * so failures surface in the calling script.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for EvteVex.PanelManager; each entry point reads its arguments from the Lua stack
/// and returns how many results it pushed.
/// </summary>
public class PanelManagerWrap
{
	public static void Register(IntPtr L)
	{
		// These names are what scripts call; "New" maps to the constructor wrapper rather than to
		// a method of that name.
		LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("Clear", Clear),
			new LuaMethod("RequireAndAppendRes", RequireAndAppendRes),
			new LuaMethod("CreatePanel", CreatePanel),
			new LuaMethod("LoadDialog", LoadDialog),
			new LuaMethod("New", _CreatePanelManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// Exposes the methods under the Lua name "EvteVex.PanelManager"; the field table is
		// empty, so scripts see methods only.
		EvteVex.LuaScriptMgr.RegisterLib(L, "EvteVex.PanelManager", typeof(EvteVex.PanelManager), reg, fields, typeof(EvteVex.Bean<EvteVex.PanelManager>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePanelManager(IntPtr L)
	{
		// lua_gettop gives the argument count: New() constructs a manager, while New(x) with any
		// argument raises an error instead.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			EvteVex.PanelManager obj = new EvteVex.PanelManager();
			EvteVex.LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: PanelManager.New");
			return 0;
		}
	}

	/// <summary>
	/// Cached once and pushed unchanged by every GetClassType call.
	/// </summary>
	static Type classType = typeof(EvteVex.PanelManager);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// The count of 1 includes the manager itself, so a colon call such as mgr:Init()
			// passes exactly one value.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PanelManager obj = (EvteVex.PanelManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PanelManager");
			obj.Init();
			return 0;
		}
		catch (Exception e)
		{
			// The message carries the full exception text, including its stack trace; luaL_error
			// does not return normally, so the following return only satisfies the method
			// signature.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PanelManager obj = (EvteVex.PanelManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PanelManager");
			obj.Clear();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RequireAndAppendRes(IntPtr L)
	{
		try
		{
			// Three slots are expected: the manager at 1, a string at 2 and a boolean at 3.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PanelManager obj = (EvteVex.PanelManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PanelManager");
			System.String arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			System.Boolean arg1 = EvteVex.LuaScriptMgr.GetBoolean(L, 3);
			obj.RequireAndAppendRes(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreatePanel(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PanelManager obj = (EvteVex.PanelManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PanelManager");
			System.String arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			// The Lua function from slot 3 is handed straight to CreatePanel without being called
			// here.
			LuaInterface.LuaFunction arg1 = EvteVex.LuaScriptMgr.GetLuaFunction(L, 3);
			UnityEngine.GameObject o = obj.CreatePanel(arg0, arg1);
			// The cast picks the Push overload for Unity objects, and the created GameObject is
			// the single result.
			EvteVex.LuaScriptMgr.Push(L, (UnityEngine.Object)o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadDialog(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PanelManager obj = (EvteVex.PanelManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PanelManager");
			System.String arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			LuaInterface.LuaFunction arg1 = EvteVex.LuaScriptMgr.GetLuaFunction(L, 3);
			// Same shape as CreatePanel: name and Lua function in, one GameObject pushed back.
			UnityEngine.GameObject o = obj.LoadDialog(arg0, arg1);
			EvteVex.LuaScriptMgr.Push(L, (UnityEngine.Object)o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
