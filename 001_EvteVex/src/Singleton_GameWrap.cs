/*
 * Register wires up two fields and three functions. The field getter and setter read and write the
 * static members directly, with no argument-count check. New always raises an error, and __eq
 * compares two stack values as Unity objects.
 */
using System;
using LuaInterface;
using UnityEngine;
using EvteVex;

/// <summary>
/// Exposes EvteVex.Singleton&lt;EvteVex.Game&gt; to Lua as Singleton_Game, with MonoBehaviour as
/// its registered base. Scripts get the shared Instance and the applicationIsQuitting flag.
/// </summary>
public class Singleton_GameWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateSingleton_Game),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("applicationIsQuitting", get_applicationIsQuitting, set_applicationIsQuitting),
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "Singleton_Game", typeof(EvteVex.Singleton<EvteVex.Game>), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSingleton_Game(IntPtr L)
	{
		// Construction from Lua is always refused; scripts reach the object through the Instance
		// field instead.
		LuaDLL.luaL_error(L, "Singleton<Game> class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(EvteVex.Singleton<EvteVex.Game>);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_applicationIsQuitting(IntPtr L)
	{
		LuaScriptMgr.Push(L, EvteVex.Singleton<EvteVex.Game>.applicationIsQuitting);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// The cast to UnityEngine.Object selects the Push overload for Unity objects.
		LuaScriptMgr.Push(L, (UnityEngine.Object)EvteVex.Singleton<EvteVex.Game>.Instance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_applicationIsQuitting(IntPtr L)
	{
		// The new value is read from slot 3, and slots 1 and 2 are left unread. Unlike Lua_Eq,
		// this setter has no try block around the read.
		EvteVex.Singleton<EvteVex.Game>.applicationIsQuitting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// The as cast yields null for any value that is not a UnityEngine.Object, so comparing
			// two such values, for example two strings, gives true.
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// Unity's overloaded == is used here, so a destroyed object compares equal to null.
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
