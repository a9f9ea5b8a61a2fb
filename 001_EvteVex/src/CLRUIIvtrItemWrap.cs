/*
 * Binds CLRUIIvtrItem methods to Lua under EvteVex.CLRUIIvtrItem, with CLRUIBaseItem as the base
 * type. Each callback takes the item from stack index 1, reads any argument after it, calls the
 * instance method and returns the number of values it pushed. Any exception becomes a Lua error.
 */
using System;
using LuaInterface;
using EvteVex;

public class CLRUIIvtrItemWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("SetIconLockEnabel", SetIconLockEnabel),
			new LuaMethod("SetNumTxt", SetNumTxt),
			new LuaMethod("New", _CreateCLRUIIvtrItem),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.CLRUIIvtrItem", typeof(CLRUIIvtrItem), regs, fields, typeof(CLRUIBaseItem));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCLRUIIvtrItem(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so scripts can never create this type
		// through New.
		LuaDLL.luaL_error(L, "CLRUIIvtrItem class does not have a constructor function");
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
			// The only argument is self, as in item:Init(); a wrong count or a self of the wrong
			// type throws into the catch below.
			LuaScriptMgr.CheckArgsCount(L, 1);
			CLRUIIvtrItem obj = (CLRUIIvtrItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIIvtrItem");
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
	static int SetIconLockEnabel(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			CLRUIIvtrItem obj = (CLRUIIvtrItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIIvtrItem");
			// The call takes self plus one boolean, as in item:SetIconLockEnabel(true).
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.SetIconLockEnabel(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNumTxt(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			CLRUIIvtrItem obj = (CLRUIIvtrItem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CLRUIIvtrItem");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetNumTxt(arg0);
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
			// The as casts yield null for non-Unity values, and Unity's == also counts a destroyed
			// object as null, so two such values compare true.
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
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

	/// <summary>
	/// GetClassType pushes this value; static initialization sets it before first use.
	/// </summary>
	static Type classType = typeof(CLRUIIvtrItem);
}
