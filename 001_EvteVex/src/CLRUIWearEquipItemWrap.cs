/*
 * Registers CLRUIWearEquipItem for Lua as EvteVex.CLRUIWearEquipItem, with CLRUIBaseItem as the
 * base type and no exposed fields. Its callbacks share one shape: verify the argument count
 * including self, fetch self from index 1, convert the next argument, forward it to the instance
 * method, and turn any exception into a Lua error that carries the exception text. New always
 * raises an error.
 */
using System;
using LuaInterface;
using EvteVex;

public class CLRUIWearEquipItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("SetIconBg", SetIconBg),
			new LuaMethod("SetIconBgEnabel", SetIconBgEnabel),
			new LuaMethod("New", _CreateCLRUIWearEquipItem),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.CLRUIWearEquipItem", typeof(CLRUIWearEquipItem), regs, fields, typeof(CLRUIBaseItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCLRUIWearEquipItem(IntPtr L)
	{
		// luaL_error does not return; the return 0 only fulfils the callback's int result.
		LuaDLL.luaL_error(L, "CLRUIWearEquipItem class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// This pushes one result, the CLRUIWearEquipItem Type object.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			CLRUIWearEquipItem obj = (CLRUIWearEquipItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIWearEquipItem");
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
	static int SetIconBg(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			CLRUIWearEquipItem obj = (CLRUIWearEquipItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIWearEquipItem");
			// The value is read as a Lua string and passed to SetIconBg.
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetIconBg(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIconBgEnabel(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			CLRUIWearEquipItem obj = (CLRUIWearEquipItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIWearEquipItem");
			// The call takes self plus one boolean, as in item:SetIconBgEnabel(false).
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.SetIconBgEnabel(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// This backs the __eq metamethod and pushes one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// Non-Unity operands become null via as, and Unity's == also treats destroyed objects
			// as null.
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

	static Type classType = typeof(CLRUIWearEquipItem);
}
