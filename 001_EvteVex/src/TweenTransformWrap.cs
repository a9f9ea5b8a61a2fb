/*
 * Exposes the TweenTransform component to Lua scripts. Register builds a method table and a field
 * table of getter and setter callbacks, then passes them to LuaScriptMgr.RegisterLib under the
 * name "TweenTransform", with UITweener as the base type. Each callback reads its arguments from
 * the Lua stack at L, calls into the C# object, pushes any result back and returns the number of
 * values it pushed. Errors are reported to Lua through luaL_error.
 */
using System;
using EvteVex;
using LuaInterface;

public class TweenTransformWrap
{
	/// <summary>
	/// Cached type object that GetClassType hands to Lua.
	/// </summary>
	private static Type classType = typeof(TweenTransform);

	public static void Register(IntPtr L)
	{
		// The "__eq" entry routes Lua's == operator on wrapped objects to Lua_Eq.
		LuaMethod[] array = new LuaMethod[4]
		{
			new LuaMethod("Begin", Begin),
			new LuaMethod("New", _CreateTweenTransform),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq)
		};
		// Each field pairs a getter with a setter, so scripts can both read and assign from, to
		// and parentWhenFinished.
		LuaField[] array2 = new LuaField[3]
		{
			new LuaField("from", get_from, set_from),
			new LuaField("to", get_to, set_to),
			new LuaField("parentWhenFinished", get_parentWhenFinished, set_parentWhenFinished)
		};
		LuaScriptMgr.RegisterLib(L, "TweenTransform", typeof(TweenTransform), array, array2, typeof(UITweener));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTweenTransform(IntPtr L)
	{
		// Lua cannot construct a TweenTransform through New. Begin is the bound way to get an
		// instance.
		LuaDLL.luaL_error(L, "TweenTransform class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_from(IntPtr L)
	{
		TweenTransform tweenTransform = (TweenTransform)LuaScriptMgr.GetLuaObject(L, 1);
		// A null here means stack slot 1 did not resolve to a TweenTransform. A table there gets
		// the "unknown member" message, and any other value gets the nil-index message.
		if (tweenTransform == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name from");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index from on a nil value");
			}
		}
		LuaScriptMgr.Push(L, tweenTransform.from);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_to(IntPtr L)
	{
		TweenTransform tweenTransform = (TweenTransform)LuaScriptMgr.GetLuaObject(L, 1);
		if (tweenTransform == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name to");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index to on a nil value");
			}
		}
		LuaScriptMgr.Push(L, tweenTransform.to);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_parentWhenFinished(IntPtr L)
	{
		TweenTransform tweenTransform = (TweenTransform)LuaScriptMgr.GetLuaObject(L, 1);
		if (tweenTransform == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parentWhenFinished");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parentWhenFinished on a nil value");
			}
		}
		LuaScriptMgr.Push(L, tweenTransform.parentWhenFinished);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_from(IntPtr L)
	{
		TweenTransform tweenTransform = (TweenTransform)LuaScriptMgr.GetLuaObject(L, 1);
		if (tweenTransform == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name from");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index from on a nil value");
			}
		}
		// The new value is read from stack slot 3. Slot 2 is not read by this setter.
		tweenTransform.from = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_to(IntPtr L)
	{
		TweenTransform tweenTransform = (TweenTransform)LuaScriptMgr.GetLuaObject(L, 1);
		if (tweenTransform == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name to");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index to on a nil value");
			}
		}
		tweenTransform.to = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_parentWhenFinished(IntPtr L)
	{
		TweenTransform tweenTransform = (TweenTransform)LuaScriptMgr.GetLuaObject(L, 1);
		if (tweenTransform == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name parentWhenFinished");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index parentWhenFinished on a nil value");
			}
		}
		// The value in slot 3 is converted to a C# bool by LuaScriptMgr.GetBoolean.
		tweenTransform.parentWhenFinished = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Begin(IntPtr L)
	{
		// The overload is chosen purely by argument count. With 3 arguments it calls
		// Begin(gameObject, duration, to). With 4 it calls Begin(gameObject, duration, from, to).
		// Any other count raises an error. For example, Begin(go, 0.5, t) takes the first branch.
		int num = LuaDLL.lua_gettop(L);
		if (num == 3)
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// Lua numbers arrive as double and are narrowed to float here, so 0.5 stays exact
			// while very precise values lose digits.
			float duration = (float)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.Transform to = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
			TweenTransform o = TweenTransform.Begin(gameObject, duration, to);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		if (num == 4)
		{
			UnityEngine.GameObject gameObject2 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float duration2 = (float)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.Transform from = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
			UnityEngine.Transform to2 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Transform));
			TweenTransform o2 = TweenTransform.Begin(gameObject2, duration2, from, to2);
			LuaScriptMgr.Push(L, o2);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: TweenTransform.Begin");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// The `as` cast turns any operand that is not a UnityEngine.Object into null. Two such
			// operands are therefore both null and compare equal under UnityEngine.Object's ==
			// operator.
			UnityEngine.Object luaObject = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object luaObject2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			bool o = luaObject == luaObject2;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			// Any exception raised in the try block, including from the argument-count check, is
			// converted into a Lua error carrying the exception text.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
