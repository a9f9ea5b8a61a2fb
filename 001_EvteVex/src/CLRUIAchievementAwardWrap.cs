/// <summary>
/// Exposes CLRUIAchievementAward to Lua through LuaInterface. Register hands four callbacks to
/// LuaScriptMgr.RegisterLib under the name "EvteVex.CLRUIAchievementAward", with CLRUIBaseItem as
/// the base type. Each callback reads its arguments from the Lua stack L and returns how many
/// values it pushed. Init and equality catch any C# exception and raise it as a Lua error instead.
/// </summary>
public class CLRUIAchievementAwardWrap
{
	public static void Register(global::System.IntPtr L)
	{
		global::LuaInterface.LuaMethod[] reg = new global::LuaInterface.LuaMethod[]
		{
			new global::LuaInterface.LuaMethod("Init", _wrapInit),
			new global::LuaInterface.LuaMethod("New", _CreateCLRUIAchievementAward),
			new global::LuaInterface.LuaMethod("GetClassType", GetClassType),
			new global::LuaInterface.LuaMethod("__eq", Lua_Eq)
		};

		global::LuaInterface.LuaField[] fields = new global::LuaInterface.LuaField[]
		{
		};
		global::EvteVex.LuaScriptMgr.RegisterLib(L, "EvteVex.CLRUIAchievementAward", typeof(global::EvteVex.CLRUIAchievementAward), reg, fields, typeof(global::EvteVex.CLRUIBaseItem));
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int _CreateCLRUIAchievementAward(global::System.IntPtr L)
	{
		// Calling New from Lua always raises this error, so scripts cannot create the type
		// themselves.
		global::LuaInterface.LuaDLL.luaL_error(L, "CLRUIAchievementAward class does not have a constructor function");
		return 0;
	}

	private static global::System.Type classType = typeof(global::EvteVex.CLRUIAchievementAward);

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int GetClassType(global::System.IntPtr L)
	{
	    global::EvteVex.LuaScriptMgr.Push(L, classType);
	    // One value, the cached Type, is on the stack, so the count is 1.
	    return 1;
	}

	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int _wrapInit(global::System.IntPtr L)
	{
		try
		{
			global::EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// Argument 1 must be the object itself, as in obj:Init() from Lua.
			global::EvteVex.CLRUIAchievementAward obj = (global::EvteVex.CLRUIAchievementAward)global::EvteVex.LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIAchievementAward");
			obj.Init();
			return 0;
		}
		catch (global::System.Exception e)
		{
			global::LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[global::LuaInterface.MonoPInvokeCallbackAttribute(typeof(global::LuaInterface.LuaCSFunction))]
	static int Lua_Eq(global::System.IntPtr L)
	{
		try
		{
			global::EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.Object obj1 = global::EvteVex.LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = global::EvteVex.LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// The cast gives null for anything that is not a UnityEngine.Object, so two such
			// arguments compare equal.
			bool o = obj1 == obj2;
			global::EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (global::System.Exception e)
		{
			global::LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
