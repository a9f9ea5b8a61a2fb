/*
 * Exposes EvteVex.CLRUIIvtrCardAndItem to Lua and registers it with EvteVex.CLRUIBaseItem as its
 * base type. Each callback reads self from stack index 1 and the rest by position, calls the
 * component and converts exceptions into Lua errors, while New only raises an error.
 */
using System;
using LuaInterface;
using EvteVex;

public class CLRUIIvtrCardAndItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("SetCardIconBySpriteName",SetCardIconBySpriteName),
			new LuaMethod("ClearIcon", ClearIcon),
			new LuaMethod("New", _CreateCLRUIIvtrCardAndItem),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.CLRUIIvtrCardAndItem", typeof(EvteVex.CLRUIIvtrCardAndItem), reg, fields, typeof(EvteVex.CLRUIBaseItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCLRUIIvtrCardAndItem(IntPtr L)
	{
		// Always raises a Lua error; scripts must work with instances that already exist.
		LuaDLL.luaL_error(L, "CLRUIIvtrCardAndItem class does not have a constructor function");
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
			// Self is cast to CLRUIIvtrCardAndItem, so passing a different item type ends in the
			// catch block as a Lua error.
			EvteVex.CLRUIIvtrCardAndItem obj = (EvteVex.CLRUIIvtrCardAndItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIIvtrCardAndItem");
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
	static int SetCardIconBySpriteName(IntPtr L)
	{
		try
		{
			// Takes three arguments: self, the sprite name and an item id.
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.CLRUIIvtrCardAndItem obj = (EvteVex.CLRUIIvtrCardAndItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIIvtrCardAndItem");
			System.String spriteName = LuaScriptMgr.GetLuaString(L, 2);
			// The item id is read with GetLuaString, unlike SetIconByItemId in the base wrapper,
			// which reads it with GetNumber.
			System.String itemId = LuaScriptMgr.GetLuaString(L, 3);
			obj.SetCardIconBySpriteName(spriteName, itemId);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearIcon(IntPtr L)
	{
		try
		{
			// ClearIcon takes nothing beyond self. It is registered only on this wrapper, not on
			// the Alone variant.
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.CLRUIIvtrCardAndItem obj = (EvteVex.CLRUIIvtrCardAndItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIIvtrCardAndItem");
			obj.ClearIcon();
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
			// Non-Unity values become null here, so the result follows UnityEngine.Object's == for
			// null and destroyed objects.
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
	/// Read by GetClassType, which returns this subclass type.
	/// </summary>
	static Type classType = typeof(EvteVex.CLRUIIvtrCardAndItem);
}
