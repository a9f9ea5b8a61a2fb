/*
 * Exposes EvteVex.CLRUIIvtrCardAndItemAlone to Lua, using the same pattern as the base item
 * wrapper: check the count, read self from index 1, forward to the component and turn exceptions
 * into Lua errors. Register passes EvteVex.CLRUIBaseItem as the base type. Apart from New,
 * GetClassType and __eq, it lists only Init, SetState and SetCardIconBySpriteName.
 */
using System;
using LuaInterface;
using EvteVex;

public class CLRUIIvtrCardAndItemAloneWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("Init",Init),
			new LuaMethod("SetState", SetState),
			new LuaMethod("SetCardIconBySpriteName",SetCardIconBySpriteName),
			new LuaMethod("New", _CreateCLRUIIvtrCardAndItemAlone),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.CLRUIIvtrCardAndItemAlone", typeof(EvteVex.CLRUIIvtrCardAndItemAlone), reg, fields, typeof(EvteVex.CLRUIBaseItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCLRUIIvtrCardAndItemAlone(IntPtr L)
	{
		// New always raises a Lua error, so instances cannot be created from Lua.
		LuaDLL.luaL_error(L, "CLRUIIvtrCardAndItemAlone class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Self is cast to CLRUIIvtrCardAndItemAlone, so a Lua value of another type fails here
			// and becomes a Lua error.
			EvteVex.CLRUIIvtrCardAndItemAlone obj = (EvteVex.CLRUIIvtrCardAndItemAlone)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIIvtrCardAndItemAlone");
			obj.Init();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetState(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIIvtrCardAndItemAlone obj = (EvteVex.CLRUIIvtrCardAndItemAlone)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIIvtrCardAndItemAlone");
			// SetState takes one boolean after self, for two arguments in total.
			System.Boolean isShow = LuaScriptMgr.GetBoolean(L, 2);
			obj.SetState(isShow);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCardIconBySpriteName(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.CLRUIIvtrCardAndItemAlone obj = (EvteVex.CLRUIIvtrCardAndItemAlone)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIIvtrCardAndItemAlone");
			// Takes one sprite name, whereas the method with the same name in
			// CLRUIIvtrCardAndItemWrap also reads an item id.
			System.String spriteName = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetCardIconBySpriteName(spriteName);
			return 0;
		}
		catch (Exception e)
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
			// The comparison matches the base item wrapper's: non-Unity values become null, so two
			// of them compare equal.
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

	/// <summary>
	/// Read by GetClassType, which returns this subclass type rather than CLRUIBaseItem.
	/// </summary>
	static Type classType = typeof(EvteVex.CLRUIIvtrCardAndItemAlone);
}
