/// <summary>
/// Exposes EvteVex.UIModelInfo to Lua. Register gives RegisterLib a constructor, a type accessor
/// and four getter/setter pairs under the name EvteVex.UIModelInfo. Each callback follows the Lua
/// C-function convention: it reads its arguments from the stack of L and returns how many results
/// it pushed. Every getter and setter finds its target object in stack slot 1 the same way, and
/// raises a Lua error when that object cannot be found. The one static state kept between calls is
/// the cached classType.
/// </summary>
public class UIModelInfoWrap
{
	public static void Register(System.IntPtr L)
	{
		// Both tables are filled completely before the RegisterLib call, and their sizes match the
		// entries written, so no slot is left null.
		LuaInterface.LuaMethod[] _m0 = new LuaInterface.LuaMethod[2];
		_m0[0] = new LuaInterface.LuaMethod("New", _CreateUIModelInfo);
		_m0[1] = new LuaInterface.LuaMethod("GetClassType", GetClassType);

		LuaInterface.LuaField[] _f0 = new LuaInterface.LuaField[4];
		_f0[0] = new LuaInterface.LuaField("prof", get_prof, set_prof);
		_f0[1] = new LuaInterface.LuaField("demoType", get_demoType, set_demoType);
		_f0[2] = new LuaInterface.LuaField("ModelName", get_ModelName, set_ModelName);
		_f0[3] = new LuaInterface.LuaField("playerGender", get_playerGender, set_playerGender);

		EvteVex.LuaScriptMgr.RegisterLib(L, "EvteVex.UIModelInfo", typeof(EvteVex.UIModelInfo), _m0, _f0, typeof(System.Object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUIModelInfo(System.IntPtr L)
	{
		// New takes no arguments. An empty stack gives count 0, and the method pushes one fresh
		// instance. A call such as New(5) gives count 1 and raises a Lua error instead.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			EvteVex.UIModelInfo obj = new EvteVex.UIModelInfo();
			EvteVex.LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: UIModelInfo.New");
		}

		// This path pushes nothing, so it reports zero results.
		return 0;
	}

	/// <summary>
	/// The type is cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	static System.Type classType = typeof(EvteVex.UIModelInfo);
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_prof(System.IntPtr L)
	{
		// Slot 1 holds the object being indexed. If it resolves to an object of another type, the
		// cast below throws InvalidCastException. A null result goes to the checks below.
		object o = EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		EvteVex.UIModelInfo obj = (EvteVex.UIModelInfo)o;

		if (obj == null)
		{
			// A table in slot 1 gets the unknown-member message. Any other value, such as nil,
			// gets the nil-index message.
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name prof");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index prof on a nil value");
			}
		}

		// The getter pushes the field as exactly one result, which matches the return value of 1.
		EvteVex.LuaScriptMgr.Push(L, obj.prof);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_demoType(System.IntPtr L)
	{
		object o = EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		EvteVex.UIModelInfo obj = (EvteVex.UIModelInfo)o;

		if (obj == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name demoType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index demoType on a nil value");
			}
		}

		// This getter is the same as get_prof except for the field and the error text, so a change
		// to one getter usually applies to all four.
		EvteVex.LuaScriptMgr.Push(L, obj.demoType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ModelName(System.IntPtr L)
	{
		object o = EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		EvteVex.UIModelInfo obj = (EvteVex.UIModelInfo)o;

		if (obj == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ModelName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ModelName on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.ModelName);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_playerGender(System.IntPtr L)
	{
		object o = EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		EvteVex.UIModelInfo obj = (EvteVex.UIModelInfo)o;

		if (obj == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name playerGender");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index playerGender on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.playerGender);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_prof(System.IntPtr L)
	{
		// Setters resolve the object the same way as the getters, with the same two error
		// messages.
		object o = EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		EvteVex.UIModelInfo obj = (EvteVex.UIModelInfo)o;

		if (obj == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name prof");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index prof on a nil value");
			}
		}

		// The assigned value is read from slot 3. GetNumber yields a double and the int cast
		// truncates toward zero, so 2.9 stores 2 and -1.5 stores -1. Zero is returned because a
		// setter pushes nothing.
		obj.prof = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_demoType(System.IntPtr L)
	{
		object o = EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		EvteVex.UIModelInfo obj = (EvteVex.UIModelInfo)o;

		if (obj == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name demoType");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index demoType on a nil value");
			}
		}

		// demoType goes through the same double-to-int truncation as prof.
		obj.demoType = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ModelName(System.IntPtr L)
	{
		object o = EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		EvteVex.UIModelInfo obj = (EvteVex.UIModelInfo)o;

		if (obj == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ModelName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ModelName on a nil value");
			}
		}

		// ModelName is the one field read through GetString rather than GetNumber.
		obj.ModelName = EvteVex.LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_playerGender(System.IntPtr L)
	{
		object o = EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		EvteVex.UIModelInfo obj = (EvteVex.UIModelInfo)o;

		if (obj == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name playerGender");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index playerGender on a nil value");
			}
		}

		// The same truncation applies here: 1.0 stores 1 and 0.7 stores 0.
		obj.playerGender = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
