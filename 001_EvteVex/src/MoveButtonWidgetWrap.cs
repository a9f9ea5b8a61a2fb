/*
 * Exposes a Unity MoveButtonWidget to Lua: Register builds method and field tables and hands them
 * to LuaScriptMgr.RegisterLib under "EvteVex.MoveButtonWidget", with WidgetContainer as the base
 * type. Each callback reads its arguments from the Lua stack, works on the C# object at slot 1,
 * and pushes back how many results it returns. Getters and setters raise a Lua error when that
 * slot holds no widget. Method wrappers turn any .NET exception into a Lua error, so nothing
 * unwinds across the native boundary. Register must run before Lua code touches the type.
 */
using System;
using LuaInterface;
using EvteVex;

public class MoveButtonWidgetWrap
{
	public static void Register(IntPtr L)
	{
		// Lua names map to C# callbacks; "New" is bound to a function that always raises an error,
		// and "__eq" gives Lua equality for these objects.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("Move", Move),
			new LuaMethod("JointMove", JointMove),
			new LuaMethod("ResetJoint", ResetJoint),
			new LuaMethod("New", _CreateMoveButtonWidget),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter and a setter, so all four members can be both read and
		// assigned from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("fViewRadius", get_fViewRadius, set_fViewRadius),
			new LuaField("fSelfRadius", get_fSelfRadius, set_fSelfRadius),
			new LuaField("uicamera", get_uicamera, set_uicamera),
			new LuaField("mFingerId", get_mFingerId, set_mFingerId),
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.MoveButtonWidget", typeof(MoveButtonWidget), regs, fields, typeof(WidgetContainer));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMoveButtonWidget(IntPtr L)
	{
		// Lua cannot construct this type, so any call to New ends in an error and widgets have to
		// come from the C# side.
		LuaDLL.luaL_error(L, "MoveButtonWidget class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached so GetClassType pushes the same Type each time without a typeof lookup per call.
	/// </summary>
	static Type classType = typeof(MoveButtonWidget);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fViewRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveButtonWidget obj = (MoveButtonWidget)o;

		// A table at slot 1 means the name was looked up on something other than a widget, so the
		// message reports an unknown member; any other value is treated as nil. luaL_error raises
		// the Lua error, so the push below runs only for a non-null widget.
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fViewRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fViewRadius on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.fViewRadius);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fSelfRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveButtonWidget obj = (MoveButtonWidget)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fSelfRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fSelfRadius on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.fSelfRadius);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uicamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveButtonWidget obj = (MoveButtonWidget)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name uicamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index uicamera on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.uicamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mFingerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveButtonWidget obj = (MoveButtonWidget)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mFingerId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mFingerId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mFingerId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fViewRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveButtonWidget obj = (MoveButtonWidget)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fViewRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fViewRadius on a nil value");
			}
		}

		// The Lua number is a double narrowed to float, so precision beyond float is lost.
		obj.fViewRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fSelfRadius(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveButtonWidget obj = (MoveButtonWidget)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fSelfRadius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fSelfRadius on a nil value");
			}
		}

		obj.fSelfRadius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uicamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveButtonWidget obj = (MoveButtonWidget)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name uicamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index uicamera on a nil value");
			}
		}

		// Fetched as a Unity object of type Camera; the result is cast to Camera before it is
		// stored.
		obj.uicamera = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Camera));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mFingerId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveButtonWidget obj = (MoveButtonWidget)o;

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mFingerId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mFingerId on a nil value");
			}
		}

		// The double is truncated toward zero, so 2.7 from Lua is stored as 2.
		obj.mFingerId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// The only argument is the widget itself, called with method syntax; any other count
			// is rejected.
			LuaScriptMgr.CheckArgsCount(L, 1);
			MoveButtonWidget obj = (MoveButtonWidget)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveButtonWidget");
			obj.Init();
			return 0;
		}
		catch(Exception e)
		{
			// The whole exception text, stack trace included, becomes the Lua error message;
			// return 0 only satisfies the C# signature.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Move(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MoveButtonWidget obj = (MoveButtonWidget)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveButtonWidget");
			obj.Move();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JointMove(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MoveButtonWidget obj = (MoveButtonWidget)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveButtonWidget");
			obj.JointMove();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetJoint(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			MoveButtonWidget obj = (MoveButtonWidget)LuaScriptMgr.GetUnityObjectSelf(L, 1, "MoveButtonWidget");
			obj.ResetJoint();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// The comparison uses UnityEngine.Object equality, not reference equality in Lua. A
			// value that is not a Unity object becomes null through "as", so two such values
			// compare equal.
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
