/*
 * Lets Lua scripts reach the DlgBarrage component under EvteVex.DlgBarrage, with MonoBehaviour
 * registered as its base type. Scripts can read and set IsDebug and call OnMoveFinish and Excute
 * on an existing instance, and they can compare instances with ==. Member callbacks take the
 * instance from stack slot 1. An invalid receiver or argument becomes a Lua error.
 */
using System;
using LuaInterface;
using UnityEngine;
using EvteVex;

public class DlgBarrageWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnMoveFinish", OnMoveFinish),
			new LuaMethod("Excute", Excute),
			new LuaMethod("New", _CreateDlgBarrage),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsDebug", get_IsDebug, set_IsDebug),
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.DlgBarrage", typeof(DlgBarrage), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Always raises a Lua error, so scripts cannot create a DlgBarrage through New. They must get
	/// an existing component from elsewhere.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateDlgBarrage(IntPtr L)
	{
		LuaDLL.luaL_error(L, "DlgBarrage class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(DlgBarrage);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// If slot 1 does not resolve to a DlgBarrage, a Lua error is raised. A Lua table gets the
	/// unknown-member message, and any other value such as nil gets the nil-index message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsDebug(IntPtr L)
	{
		DlgBarrage obj = (DlgBarrage)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDebug");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDebug on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsDebug);
		return 1;
	}

	/// <summary>
	/// The instance comes from slot 1 and the new value from slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsDebug(IntPtr L)
	{
		DlgBarrage obj = (DlgBarrage)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDebug");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDebug on a nil value");
			}
		}

		obj.IsDebug = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// The count of 2 covers the receiver in slot 1 plus the BarrageLabel in slot 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnMoveFinish(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			DlgBarrage obj = (DlgBarrage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DlgBarrage");
			BarrageLabel arg0 = (BarrageLabel)LuaScriptMgr.GetUnityObject(L, 2, typeof(BarrageLabel));
			obj.OnMoveFinish(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Excute(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			DlgBarrage obj = (DlgBarrage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DlgBarrage");
			obj.Excute();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Backs Lua's == for these objects. Any value that is not a UnityEngine.Object becomes null,
	/// so comparing two such values yields true. Unity's overloaded == does the comparison.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			bool o = obj1 == obj2;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
