/*
 * Exposes CLRUIShopItem to Lua as EvteVex.CLRUIShopItem, registered with CLRUIBaseItem as its base
 * type. Every callback checks the argument count, fetches self at index 1, converts its arguments,
 * calls the method and reports any exception as a Lua error. Lua cannot construct instances
 * through New.
 */
using System;
using LuaInterface;
using EvteVex;

public class CLRUIShopItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("SetItemNumberColor", SetItemNumberColor),
			new LuaMethod("New", _CreateCLRUIShopItem),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Empty, so no fields or properties of this type are exposed.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.CLRUIShopItem", typeof(CLRUIShopItem), regs, fields, typeof(CLRUIBaseItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCLRUIShopItem(IntPtr L)
	{
		// This always raises a Lua error, so Lua scripts cannot construct shop items.
		LuaDLL.luaL_error(L, "CLRUIShopItem class does not have a constructor function");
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
			CLRUIShopItem obj = (CLRUIShopItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIShopItem");
			obj.Init();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetItemNumberColor(IntPtr L)
	{
		try
		{
			// Two slots are expected, self and a color, as in item:SetItemNumberColor(c).
			LuaScriptMgr.CheckArgsCount(L, 2);
			CLRUIShopItem obj = (CLRUIShopItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIShopItem");
			UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
			obj.SetItemNumberColor(arg0);
			return 0;
		}
		catch(Exception e)
		{
			// Any exception from the conversion or the call reaches Lua here, carrying its full
			// text.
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
			// Unity's overloaded == treats a destroyed object as equal to null, so a destroyed
			// item can equal a non-Unity value.
			bool o = obj1 == obj2;
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	static Type classType = typeof(CLRUIShopItem);
}
