/*
 * Gives Lua scripts access to the public fields of the DlgMutexProperty component: group,
 * shouldCloseDlgs and shouldCloseGroups. Each field has its own getter and setter. Each accessor
 * takes the instance from stack slot 1 and raises a Lua error if that slot does not resolve to
 * one. Setters read the new value from slot 3. The component cannot be created from Lua, and ==
 * compares instances through Unity's object equality.
 */
using System;
using LuaInterface;
using UnityEngine;
using EvteVex;

/// <summary>
/// Registered under the bare name "DlgMutexProperty", without the EvteVex prefix the other
/// wrappers use, so scripts must index it that way.
/// </summary>
public class DlgMutexPropertyWrap
{
	/// <summary>
	/// Registers three functions and three read-write fields, with MonoBehaviour as the base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateDlgMutexProperty),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("group", get_group, set_group),
			new LuaField("shouldCloseDlgs", get_shouldCloseDlgs, set_shouldCloseDlgs),
			new LuaField("shouldCloseGroups", get_shouldCloseGroups, set_shouldCloseGroups),
		};

		LuaScriptMgr.RegisterLib(L, "DlgMutexProperty", typeof(DlgMutexProperty), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Always raises a Lua error, so instances must come from an existing component.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateDlgMutexProperty(IntPtr L)
	{
		LuaDLL.luaL_error(L, "DlgMutexProperty class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(DlgMutexProperty);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Each getter and setter repeats this guard. A table in slot 1 gets the unknown-member
	/// message, and any other non-instance value gets the nil-index message.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_group(IntPtr L)
	{
		DlgMutexProperty obj = (DlgMutexProperty)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name group");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index group on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.group);
		return 1;
	}

	/// <summary>
	/// Pushed with PushObject, not Push, so Lua receives the List&lt;string&gt; object rather than
	/// a plain Lua value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_shouldCloseDlgs(IntPtr L)
	{
		DlgMutexProperty obj = (DlgMutexProperty)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name shouldCloseDlgs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index shouldCloseDlgs on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.shouldCloseDlgs);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_shouldCloseGroups(IntPtr L)
	{
		DlgMutexProperty obj = (DlgMutexProperty)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name shouldCloseGroups");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index shouldCloseGroups on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.shouldCloseGroups);
		return 1;
	}

	/// <summary>
	/// The int cast truncates the Lua number, so assigning 3.9 stores group as 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_group(IntPtr L)
	{
		DlgMutexProperty obj = (DlgMutexProperty)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name group");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index group on a nil value");
			}
		}

		obj.group = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces the whole list with the object in slot 3 rather than merging into it. If the fetch
	/// gives null, the cast does not throw and the field becomes null.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_shouldCloseDlgs(IntPtr L)
	{
		DlgMutexProperty obj = (DlgMutexProperty)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name shouldCloseDlgs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index shouldCloseDlgs on a nil value");
			}
		}

		obj.shouldCloseDlgs = (System.Collections.Generic.List<string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<string>));
		return 0;
	}

	/// <summary>
	/// Same replacement rule as shouldCloseDlgs, but the list holds int group ids.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_shouldCloseGroups(IntPtr L)
	{
		DlgMutexProperty obj = (DlgMutexProperty)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name shouldCloseGroups");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index shouldCloseGroups on a nil value");
			}
		}

		obj.shouldCloseGroups = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
		return 0;
	}

	/// <summary>
	/// If neither operand is a UnityEngine.Object, both casts give null and the comparison returns
	/// true.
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
