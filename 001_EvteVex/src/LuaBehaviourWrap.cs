/*
 * Exposes the LuaBehaviour component to Lua scripts as the library "EvteVex.LuaBehaviour",
 * registered with UnityEngine.MonoBehaviour as its base type. Register hands LuaScriptMgr two
 * tables: one of methods and one of properties, each property with a getter and an optional
 * setter. Every method wrapper follows the same path: check the argument count, read the
 * LuaBehaviour instance from stack slot 1, convert the remaining slots to C# values, call the
 * component, and push any result. The int each wrapper returns is the number of values it pushed
 * for Lua. Exceptions are caught and turned into Lua errors carrying the exception text.
 */
using System;
using EvteVex;
using LuaInterface;

public class LuaBehaviourWrap
{
	/// <summary>
	/// Builds the method and field tables and registers them in one call. A new Lua-visible member
	/// needs both a wrapper below and an entry in one of these arrays. "__eq" is included so that
	/// Lua's == operator on two wrapped objects goes through Lua_Eq.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] array = new LuaMethod[]
		{
			new LuaMethod("Init", new LuaCSFunction(LuaBehaviourWrap.Init)),
			new LuaMethod("OnEnterGameWorld", new LuaCSFunction(LuaBehaviourWrap.OnEnterGameWorld)),
			new LuaMethod("LoadDialogRoution", new LuaCSFunction(LuaBehaviourWrap.LoadDialogRoution)),
			new LuaMethod("LogoutLoadTime", new LuaCSFunction(LuaBehaviourWrap.LogoutLoadTime)),
			new LuaMethod("LoadAppendentRes", new LuaCSFunction(LuaBehaviourWrap.LoadAppendentRes)),
			new LuaMethod("UnLoadAppendentRes", new LuaCSFunction(LuaBehaviourWrap.UnLoadAppendentRes)),
			new LuaMethod("GetBehaviourBreaker", new LuaCSFunction(LuaBehaviourWrap.GetBehaviourBreaker)),
			new LuaMethod("AddClick", new LuaCSFunction(LuaBehaviourWrap.AddClick)),
			new LuaMethod("ReplaceClick", new LuaCSFunction(LuaBehaviourWrap.ReplaceClick)),
			new LuaMethod("OnWillClose", new LuaCSFunction(LuaBehaviourWrap.OnWillClose)),
			new LuaMethod("StopCloseAnimation", new LuaCSFunction(LuaBehaviourWrap.StopCloseAnimation)),
			new LuaMethod("AddClickParam", new LuaCSFunction(LuaBehaviourWrap.AddClickParam)),
			new LuaMethod("AddDrag", new LuaCSFunction(LuaBehaviourWrap.AddDrag)),
			new LuaMethod("AddPress", new LuaCSFunction(LuaBehaviourWrap.AddPress)),
			new LuaMethod("AddPressNotButtons", new LuaCSFunction(LuaBehaviourWrap.AddPressNotButtons)),
			new LuaMethod("RemoveClick", new LuaCSFunction(LuaBehaviourWrap.RemoveClick)),
			new LuaMethod("ClearClick", new LuaCSFunction(LuaBehaviourWrap.ClearClick)),
			new LuaMethod("New", new LuaCSFunction(LuaBehaviourWrap._CreateLuaBehaviour)),
			new LuaMethod("GetClassType", new LuaCSFunction(LuaBehaviourWrap.GetClassType)),
			new LuaMethod("__eq", new LuaCSFunction(LuaBehaviourWrap.Lua_Eq))
		};
		// Each LuaField pairs a getter with a setter. The two size constants have a null setter,
		// so Lua can read them but has no setter to assign them through.
		LuaField[] array2 = new LuaField[]
		{
			new LuaField("MANUAL_WIDTH1", new LuaCSFunction(LuaBehaviourWrap.get_MANUAL_WIDTH1), null),
			new LuaField("MANUAL_HEIGHT1", new LuaCSFunction(LuaBehaviourWrap.get_MANUAL_HEIGHT1), null),
			new LuaField("bDlgDebug", new LuaCSFunction(LuaBehaviourWrap.get_bDlgDebug), new LuaCSFunction(LuaBehaviourWrap.set_bDlgDebug)),
			new LuaField("Name", new LuaCSFunction(LuaBehaviourWrap.get_Name), new LuaCSFunction(LuaBehaviourWrap.set_Name))
		};
		// typeof(LuaBehaviour) and the MonoBehaviour base type are passed along with the tables.
		// GetClassType returns the same type object through classType.
		LuaScriptMgr.RegisterLib(L, "EvteVex.LuaBehaviour", typeof(LuaBehaviour), array, array2, typeof(UnityEngine.MonoBehaviour));
	}

	/// <summary>
	/// Bound to "New". Calling LuaBehaviour.New from Lua always raises a Lua error, so Lua scripts
	/// cannot construct instances. They can only work with instances that are handed to them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLuaBehaviour(IntPtr L)
	{
		LuaDLL.luaL_error(L, "LuaBehaviour class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached classType field rather than computing typeof on each call. Lua
		// receives one value.
		LuaScriptMgr.Push(L, LuaBehaviourWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MANUAL_WIDTH1(IntPtr L)
	{
		// A fixed constant. No instance or state is read, so every call pushes the same 1280.
		LuaScriptMgr.Push(L, 1280);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MANUAL_HEIGHT1(IntPtr L)
	{
		// A fixed constant, like get_MANUAL_WIDTH1. Every call pushes 720.
		LuaScriptMgr.Push(L, 720);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bDlgDebug(IntPtr L)
	{
		// bDlgDebug is static on LuaBehaviour. Every Lua instance reads the same flag, and the
		// object in slot 1 is not consulted.
		LuaScriptMgr.Push(L, LuaBehaviour.bDlgDebug);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		// Slot 1 holds the object being indexed. GetLuaObject yields null when that slot does not
		// map to a LuaBehaviour.
		LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetLuaObject(L, 1);
		if (luaBehaviour == null)
		{
			// The two errors tell the cases apart. A Lua table in slot 1 means a Lua-side object
			// without this member. Anything else, such as nil, is reported as indexing a nil
			// value.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}
		LuaScriptMgr.Push(L, luaBehaviour.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bDlgDebug(IntPtr L)
	{
		// The new value is taken from slot 3, not slot 2, because the setter is called with the
		// object in slot 1 ahead of it. Because the field is static, the assignment changes the
		// flag for every instance.
		LuaBehaviour.bDlgDebug = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Name(IntPtr L)
	{
		// Uses the same null check and error split as get_Name.
		LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetLuaObject(L, 1);
		if (luaBehaviour == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}
		// The string comes from slot 3, as in set_bDlgDebug, and is written to this instance only.
		luaBehaviour.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			// Expects exactly two arguments: the instance, passed with colon syntax, and the
			// resource list. A different count throws, and the catch block turns that into a Lua
			// error.
			LuaScriptMgr.CheckArgsCount(L, 2);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			// GetNetObject converts slot 2 to a List of AdditionalDialogRes. The value must
			// therefore be that .NET list object, not a plain Lua table.
			global::System.Collections.Generic.List<AdditionalDialogRes> list = (global::System.Collections.Generic.List<AdditionalDialogRes>)LuaScriptMgr.GetNetObject(L, 2, typeof(global::System.Collections.Generic.List<AdditionalDialogRes>));
			luaBehaviour.Init(list);
			result = 0;
		}
		catch (Exception ex)
		{
			// ex.ToString() includes the exception type and stack trace, so Lua-side error
			// messages carry the full C# context. The result of 0 is only what is returned when
			// luaL_error returns control here.
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEnterGameWorld(IntPtr L)
	{
		int result;
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			luaBehaviour.OnEnterGameWorld();
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadDialogRoution(IntPtr L)
	{
		int result;
		try
		{
			// Three arguments: the instance, a resource name string, and a Lua function handed to
			// the component.
			LuaScriptMgr.CheckArgsCount(L, 3);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			string resName = LuaScriptMgr.GetLuaString(L, 2);
			LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
			// The component returns an IEnumerator instead of running to completion. The wrapper
			// pushes that enumerator as its single result and leaves it to the Lua caller to use.
			global::System.Collections.IEnumerator o = luaBehaviour.LoadDialogRoution(resName, luaFunc);
			LuaScriptMgr.Push(L, o);
			result = 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogoutLoadTime(IntPtr L)
	{
		int result;
		try
		{
			// Bound as a static call: zero arguments are allowed, so it must be called without an
			// instance, as LuaBehaviour.LogoutLoadTime(). Colon syntax would pass one argument and
			// fail the count check.
			LuaScriptMgr.CheckArgsCount(L, 0);
			LuaBehaviour.LogoutLoadTime();
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadAppendentRes(IntPtr L)
	{
		int result;
		try
		{
			// Four arguments: the instance, the resource name, a boolean passed on as increaseRef,
			// and a completion function. The wrapper gives nothing back to Lua, so any completion
			// is observed only through the Lua function argument.
			LuaScriptMgr.CheckArgsCount(L, 4);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			string resName = LuaScriptMgr.GetLuaString(L, 2);
			bool increaseRef = LuaScriptMgr.GetBoolean(L, 3);
			LuaFunction onFinish = LuaScriptMgr.GetLuaFunction(L, 4);
			luaBehaviour.LoadAppendentRes(resName, increaseRef, onFinish);
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UnLoadAppendentRes(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the instance and the resource name, the same name string that
			// LoadAppendentRes accepts.
			LuaScriptMgr.CheckArgsCount(L, 2);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			string resName = LuaScriptMgr.GetLuaString(L, 2);
			luaBehaviour.UnLoadAppendentRes(resName);
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBehaviourBreaker(IntPtr L)
	{
		int result;
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			EvteVex.Co.Breaker behaviourBreaker = luaBehaviour.GetBehaviourBreaker();
			// Uses PushObject rather than the Push overloads used elsewhere, so the Breaker is
			// handed to Lua as a general object reference.
			LuaScriptMgr.PushObject(L, behaviourBreaker);
			result = 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddClick(IntPtr L)
	{
		int result;
		try
		{
			// Three arguments: the instance, the target GameObject, and the Lua callback. Slot 2
			// is converted with GetUnityObject and cast to GameObject.
			LuaScriptMgr.CheckArgsCount(L, 3);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
			luaBehaviour.AddClick(go, luaFunc);
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReplaceClick(IntPtr L)
	{
		int result;
		try
		{
			// Same argument layout as AddClick. The difference between replacing and adding a
			// handler is inside LuaBehaviour.ReplaceClick.
			LuaScriptMgr.CheckArgsCount(L, 3);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
			luaBehaviour.ReplaceClick(go, luaFunc);
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnWillClose(IntPtr L)
	{
		int result;
		try
		{
			// Three arguments: the instance, a GameObject, and a Lua function passed to the
			// component's OnWillClose.
			LuaScriptMgr.CheckArgsCount(L, 3);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			luaBehaviour.OnWillClose(go, func);
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopCloseAnimation(IntPtr L)
	{
		int result;
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// The only GameObject wrapper that returns a value. It pushes the boolean from
			// StopCloseAnimation, so Lua receives one result.
			bool b = luaBehaviour.StopCloseAnimation(go);
			LuaScriptMgr.Push(L, b);
			result = 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddClickParam(IntPtr L)
	{
		int result;
		try
		{
			// Four arguments. The fourth, a string, is passed along with the GameObject and
			// callback, so the same callback can be registered on several objects with different
			// text.
			LuaScriptMgr.CheckArgsCount(L, 4);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
			string text = LuaScriptMgr.GetLuaString(L, 4);
			luaBehaviour.AddClickParam(go, luaFunc, text);
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddDrag(IntPtr L)
	{
		int result;
		try
		{
			// Same three-argument layout as AddClick: the instance, the GameObject, and a Lua
			// function handed to AddDrag.
			LuaScriptMgr.CheckArgsCount(L, 3);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
			luaBehaviour.AddDrag(go, luaFunc);
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddPress(IntPtr L)
	{
		int result;
		try
		{
			// Same three-argument layout as AddClick, but the component's AddPress method receives
			// the GameObject and callback.
			LuaScriptMgr.CheckArgsCount(L, 3);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
			luaBehaviour.AddPress(go, luaFunc);
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddPressNotButtons(IntPtr L)
	{
		int result;
		try
		{
			// Argument handling is identical to AddPress. Only the component method called
			// differs.
			LuaScriptMgr.CheckArgsCount(L, 3);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			LuaFunction luaFunc = LuaScriptMgr.GetLuaFunction(L, 3);
			luaBehaviour.AddPressNotButtons(go, luaFunc);
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveClick(IntPtr L)
	{
		int result;
		try
		{
			// Takes only the instance and the GameObject whose click registration is removed. No
			// callback is needed.
			LuaScriptMgr.CheckArgsCount(L, 2);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			luaBehaviour.RemoveClick(go);
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearClick(IntPtr L)
	{
		int result;
		try
		{
			// Only the instance is passed. ClearClick on the component takes no parameters.
			LuaScriptMgr.CheckArgsCount(L, 1);
			LuaBehaviour luaBehaviour = (LuaBehaviour)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LuaBehaviour");
			luaBehaviour.ClearClick();
			result = 0;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		int result;
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// The "as" casts give null for values that are not UnityEngine.Object. For example,
			// two non-Unity arguments both become null and compare as true.
			UnityEngine.Object @object = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object object2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// This is UnityEngine.Object's overloaded ==, not reference equality. Unity's operator
			// treats a destroyed object as equal to null.
			bool b = @object == object2;
			LuaScriptMgr.Push(L, b);
			result = 1;
		}
		catch (Exception ex)
		{
			LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Read by GetClassType, which pushes this cached Type to Lua.
	/// </summary>
	private static Type classType = typeof(LuaBehaviour);
}
