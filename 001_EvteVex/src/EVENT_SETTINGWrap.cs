/*
 * Exposes EvteVex.EVENT_SETTING to Lua scripts: Register builds a table of static callbacks and
 * one read-only field and passes them to LuaScriptMgr.RegisterLib. Each instance callback reads
 * the target object from stack index 1 and any argument from index 2. It then calls the matching
 * C# method, pushes any result and returns how many values it pushed. Callbacks that check a fixed
 * argument count with CheckArgsCount turn any thrown exception into a Lua error. New and
 * SetEventData instead test the argument count and types and raise a Lua error when nothing
 * matches.
 */
using System;
using LuaInterface;
using EvteVex;

public class EVENT_SETTINGWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetIsDataInit", GetIsDataInit),
			new LuaMethod("GetEventData", GetEventData),
			new LuaMethod("SetEventData", SetEventData),
			new LuaMethod("Default", Default),
			new LuaMethod("Save", Save),
			new LuaMethod("Load", Load),
			new LuaMethod("New", _CreateEVENT_SETTING),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The getter is given and the setter is null, so scripts can read EVENT_COUNT but have no
		// way to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("EVENT_COUNT", get_EVENT_COUNT, null),
		};

		// Scripts reach this type under the full name "EvteVex.EVENT_SETTING".
		LuaScriptMgr.RegisterLib(L, "EvteVex.EVENT_SETTING", typeof(EvteVex.EVENT_SETTING), regs, fields, typeof(object));
	}

	/// <summary>
	/// Only a call with no arguments builds an object. Any argument raises a Lua error naming
	/// EVENT_SETTING.New.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEVENT_SETTING(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			EvteVex.EVENT_SETTING obj = new EvteVex.EVENT_SETTING();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: EVENT_SETTING.New");
			return 0;
		}
	}

	static Type classType = typeof(EvteVex.EVENT_SETTING);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EVENT_COUNT(IntPtr L)
	{
		// The wrapper pushes this constant itself and never reads it from an EVENT_SETTING
		// instance.
		LuaScriptMgr.Push(L, 1000);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIsDataInit(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// CheckArgsCount(L, 1) allows only the instance at index 1, so no further arguments
			// may be passed.
			EvteVex.EVENT_SETTING obj = (EvteVex.EVENT_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_SETTING");
			System.Boolean o = obj.GetIsDataInit();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			// e.ToString() puts the exception type, message and stack trace into the Lua error
			// text.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEventData(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.EVENT_SETTING obj = (EvteVex.EVENT_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_SETTING");
			System.Byte[] o = obj.GetEventData();
			// The byte array is pushed with PushArray, not Push.
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEventData(IntPtr L)
	{
		// The two overloads are told apart by the type of argument 2. For example,
		// obj:SetEventData(5) gives a count of 2 and a number, so it takes the int branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(EvteVex.EVENT_SETTING), typeof(int)))
		{
			EvteVex.EVENT_SETTING obj = (EvteVex.EVENT_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_SETTING");
			// lua_tonumber yields a double, and the cast truncates it, so 3.7 becomes 3.
			System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.SetEventData(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(EvteVex.EVENT_SETTING), typeof(byte[])))
		{
			EvteVex.EVENT_SETTING obj = (EvteVex.EVENT_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_SETTING");
			System.Byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
			obj.SetEventData(arg0);
			return 0;
		}
		// Reached for any other count or types, such as a string as argument 2 or a third
		// argument.
		LuaDLL.luaL_error(L, "invalid arguments to method: EVENT_SETTING.SetEventData");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Default(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.EVENT_SETTING obj = (EvteVex.EVENT_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_SETTING");
			obj.Default();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Save(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.EVENT_SETTING obj = (EvteVex.EVENT_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_SETTING");
			// Argument 2 must be a .NET BinaryWriter object. Save writes through it and its result
			// is pushed back as one value.
			System.IO.BinaryWriter arg0 = (System.IO.BinaryWriter)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.BinaryWriter));
			var o = obj.Save(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.EVENT_SETTING obj = (EvteVex.EVENT_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_SETTING");
			// Load reads from the BinaryReader at index 2, and its return value goes back to the
			// script as one value.
			System.IO.BinaryReader arg0 = (System.IO.BinaryReader)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.BinaryReader));
			var o = obj.Load(arg0);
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
