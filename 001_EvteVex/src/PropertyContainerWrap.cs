/*
 * Exposes PropertyContainer to Lua scripts. Register passes a method table and a field table to
 * LuaScriptMgr.RegisterLib, under the Lua name PropertyContainer with MonoBehaviour as the base
 * type. Each field getter reads the container from stack slot 1 and pushes the member's value.
 * Each setter reads the container from slot 1 and stores the value found in slot 3. Lua cannot
 * create instances, because New raises an error, and __eq compares operands as Unity objects.
 */
using LuaInterface;

public class PropertyContainerWrap
{
	/// <summary>
	/// Must run against a live Lua state before any script uses PropertyContainer, because the
	/// method and field tables only exist after RegisterLib receives them.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Methods callable on the Lua class; the __eq entry makes Lua's == operator route to
		// Lua_Eq.
		var reg0 = new LuaMethod[]
		{
			new LuaMethod("New", _CreatePropertyContainer),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		// Each entry pairs a member name with its getter and setter callback, so Lua reads and
		// writes of that name become calls into this wrapper.
		var reg1 = new LuaField[]
		{
			new LuaField("mData", get_mData, set_mData),
			new LuaField("mData2", get_mData2, set_mData2),
			new LuaField("mObject", get_mObject, set_mObject),
			new LuaField("Data", get_Data, set_Data),
			new LuaField("Data2", get_Data2, set_Data2),
			new LuaField("ObjectData", get_ObjectData, set_ObjectData),
		};
		EvteVex.LuaScriptMgr.RegisterLib(L, "PropertyContainer", typeof(PropertyContainer), reg0, reg1, typeof(UnityEngine.MonoBehaviour));
	}
	
	/// <summary>
	/// Bound to New; raises a Lua error so scripts cannot construct a PropertyContainer and must
	/// obtain existing instances from C#.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePropertyContainer(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "PropertyContainer class does not have a constructor function");
		return 0;
	}


	
	/// <summary>
	/// Returns one value to Lua, the System.Type held in classType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter pattern used by every field: slot 1 holds the indexed object. If it does not map to a
	/// PropertyContainer, a Lua table in that slot reports an unknown member, and any other value
	/// reports indexing a nil value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mData(System.IntPtr L)
	{
		PropertyContainer obj = (PropertyContainer)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mData on a nil value");
			}
		}

		// The return value 1 tells Lua that one result was pushed.
		EvteVex.LuaScriptMgr.Push(L, obj.mData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mData2(System.IntPtr L)
	{
		PropertyContainer obj = (PropertyContainer)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mData2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mData2 on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.mData2);
		return 1;
	}

	/// <summary>
	/// mObject and ObjectData use PushVarObject and GetVarObject rather than the numeric helpers,
	/// so they carry a general object instead of a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mObject(System.IntPtr L)
	{
		PropertyContainer obj = (PropertyContainer)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mObject on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.PushVarObject(L, obj.mObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Data(System.IntPtr L)
	{
		PropertyContainer obj = (PropertyContainer)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Data");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Data on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.Data);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Data2(System.IntPtr L)
	{
		PropertyContainer obj = (PropertyContainer)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Data2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Data2 on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.Data2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ObjectData(System.IntPtr L)
	{
		PropertyContainer obj = (PropertyContainer)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ObjectData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ObjectData on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.PushVarObject(L, obj.ObjectData);
		return 1;
	}

	/// <summary>
	/// Setter pattern: on assignment Lua supplies the object, the key and the new value, so the
	/// object is in slot 1 and the value is in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mData(System.IntPtr L)
	{
		PropertyContainer obj = (PropertyContainer)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mData on a nil value");
			}
		}

		// GetNumber yields a Lua number, and the int cast truncates toward zero, e.g. 2.7 becomes
		// 2 and -2.7 becomes -2.
		obj.mData = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
		// Returns 0 because an assignment produces no results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mData2(System.IntPtr L)
	{
		PropertyContainer obj = (PropertyContainer)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mData2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mData2 on a nil value");
			}
		}

		obj.mData2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mObject(System.IntPtr L)
	{
		PropertyContainer obj = (PropertyContainer)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mObject on a nil value");
			}
		}

		obj.mObject = EvteVex.LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Data(System.IntPtr L)
	{
		PropertyContainer obj = (PropertyContainer)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Data");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Data on a nil value");
			}
		}

		obj.Data = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Data2(System.IntPtr L)
	{
		PropertyContainer obj = (PropertyContainer)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Data2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Data2 on a nil value");
			}
		}

		obj.Data2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ObjectData(System.IntPtr L)
	{
		PropertyContainer obj = (PropertyContainer)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ObjectData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ObjectData on a nil value");
			}
		}

		obj.ObjectData = EvteVex.LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}
	
	/// <summary>
	/// Implements == for PropertyContainer values in Lua. Any exception becomes a Lua error
	/// carrying the exception text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		try
		{
			// Requires exactly two operands on the stack before reading slots 1 and 2.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			// The as-cast turns any non-Unity value into null. Two such operands therefore both
			// become null and compare equal.
			UnityEngine.Object obj1 = EvteVex.LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = EvteVex.LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// Uses UnityEngine.Object's == operator, so a destroyed object compares equal to null.
			bool o = obj1 == obj2;
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	/// <summary>
	/// Cached type pushed by GetClassType.
	/// </summary>
	private static System.Type classType = typeof(PropertyContainer);
}
