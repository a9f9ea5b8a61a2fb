/*
 * Exposes EvteVex.WidgetContainer to Lua scripts through LuaInterface. Register builds a table of
 * method callbacks and a getter/setter pair for Data, then passes them to LuaScriptMgr.RegisterLib
 * under "EvteVex.WidgetContainer" with MonoBehaviour as the base type. Each callback reads its
 * arguments from the Lua stack, calls the matching member on the object in slot 1, and pushes any
 * result. It returns the count of values pushed. Exceptions thrown inside the method callbacks are
 * turned into Lua errors carrying the exception text.
 */
using System;
using LuaInterface;
using EvteVex;
using UnityEngine;

public class WidgetContainerWrap {
	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Init", Init),
			new LuaMethod("Show", Show),
			new LuaMethod("IsShow", IsShow),
			new LuaMethod("UpdateWidget", UpdateWidget),
			new LuaMethod("Destory", Destory),
			new LuaMethod("New", _CreateWidgetContainer),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]{
			new LuaField("Data", get_Data, set_Data),
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.WidgetContainer", typeof(EvteVex.WidgetContainer), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateWidgetContainer(IntPtr L) {
		// Lua scripts cannot construct this type, so calling New raises a Lua error.
		LuaDLL.luaL_error(L, "WidgetContainer class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Data(IntPtr L) {
		EvteVex.WidgetContainer o = (EvteVex.WidgetContainer)LuaScriptMgr.GetLuaObject(L, 1);

		// A missing object in slot 1 gets one of two messages: a table there means an unknown
		// member, anything else means indexing nil.
		if (o == null) {
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Data");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Data on a nil value");
			}
		}

		LuaScriptMgr.Push(L, o.Data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Data(IntPtr L) {
		EvteVex.WidgetContainer o = (EvteVex.WidgetContainer)LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null) {
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Data");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Data on a nil value");
			}
		}
		// The new value is read from slot 3, after the object and the key. The Lua number is cast
		// to Int32, dropping any fraction, so 2.7 stores 2.
		o.Data = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L) {
		try {
			// Exactly one argument is expected: the object itself, as passed by Lua's colon-call
			// syntax.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.WidgetContainer obj = (EvteVex.WidgetContainer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "WidgetContainer");
			obj.Init();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show(IntPtr L) {
		try {
			// Two arguments are expected: the object, then the boolean passed on to Show.
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.WidgetContainer obj = (EvteVex.WidgetContainer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "WidgetContainer");
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.Show(arg0);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsShow(IntPtr L) {
		try {
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.WidgetContainer obj = (EvteVex.WidgetContainer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "WidgetContainer");
			System.Boolean o = obj.IsShow();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateWidget(IntPtr L) {
		try {
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.WidgetContainer obj = (EvteVex.WidgetContainer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "WidgetContainer");
			obj.UpdateWidget();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destory(IntPtr L) {
		try {
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.WidgetContainer obj = (EvteVex.WidgetContainer)LuaScriptMgr.GetUnityObjectSelf(L, 1, "WidgetContainer");
			obj.Destory();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		try {
			LuaScriptMgr.CheckArgsCount(L, 2);
			// The "as" cast turns any value that is not a UnityEngine.Object into null.
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// Unity's == operator is used, so two non-Unity values (both null) compare equal, and
			// a destroyed object compares equal to null.
			bool o = obj1 == obj2;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// This is the type object that GetClassType pushes back to Lua.
	/// </summary>
	static Type classType = typeof(EvteVex.WidgetContainer);
}
