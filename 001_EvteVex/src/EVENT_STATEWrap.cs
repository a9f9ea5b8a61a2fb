/*
 * Binds EvteVex.EVENT_STATE into Lua. Register builds a table of C# callbacks plus one read-only
 * field and passes them to LuaScriptMgr.RegisterLib under the name "EvteVex.EVENT_STATE". Each
 * instance callback reads the object from stack slot 1 and converts the remaining Lua arguments.
 * It then calls the matching instance method, pushes any result back, and returns how many values
 * it pushed. Save and Load need a BinaryWriter or BinaryReader that the Lua caller already holds
 * as a bound .NET object.
 */
using System;
using System.IO;
using LuaInterface;
using EvteVex;


/// <summary>
/// Exposes EvteVex.EVENT_STATE to Lua as the table "EvteVex.EVENT_STATE", with methods called
/// with the object as argument 1 (colon syntax in Lua).
/// </summary>
public class EVENT_STATEWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetEventStateData", GetEventStateData),
			new LuaMethod("SetEventStateData", SetEventStateData),
			new LuaMethod("Default", Default),
			new LuaMethod("Save", Save),
			new LuaMethod("Load", Load),
			new LuaMethod("New", _CreateEVENT_STATE),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The field entry has a getter but a null setter, so Lua can read EVENT_STATE_COUNT but
		// has no setter callback for it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("EVENT_STATE_COUNT", get_EVENT_STATE_COUNT, null),
		};

		LuaScriptMgr.RegisterLib(L, "EvteVex.EVENT_STATE", typeof(EvteVex.EVENT_STATE), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEVENT_STATE(IntPtr L)
	{
		// New accepts no arguments; any argument on the stack makes it raise a Lua error instead
		// of constructing an object.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			EvteVex.EVENT_STATE obj = new EvteVex.EVENT_STATE();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: EVENT_STATE.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
        LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EVENT_STATE_COUNT(IntPtr L)
	{
		// The value is the literal 1000, not read from any EVENT_STATE instance.
		LuaScriptMgr.Push(L, 1000);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEventStateData(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.EVENT_STATE obj = (EvteVex.EVENT_STATE)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_STATE");
			Byte[] o = obj.GetEventStateData();
			// PushArray hands the whole byte array to Lua as a single value, hence the return
			// count of 1.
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
	static int SetEventStateData(IntPtr L)
	{
		// The overload is chosen by argument types, not just by count. For
		// obj:SetEventStateData(5) the stack holds the instance and a number, so the Int32 check
		// matches first; a byte array falls through to the second branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(EvteVex.EVENT_STATE), typeof(Int32)))
		{
			EvteVex.EVENT_STATE obj = (EvteVex.EVENT_STATE)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_STATE");
			// lua_tonumber yields a double, and the cast to Int32 drops any fraction, so 3.9
			// becomes 3.
			Int32 arg0 = (Int32)LuaDLL.lua_tonumber(L, 2);
			obj.SetEventStateData(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(EvteVex.EVENT_STATE), typeof(Byte[])))
		{
			EvteVex.EVENT_STATE obj = (EvteVex.EVENT_STATE)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_STATE");
			Byte[] arg0 = LuaScriptMgr.GetArrayNumber<Byte>(L, 2);
			obj.SetEventStateData(arg0);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: EVENT_STATE.SetEventStateData");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Default(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.EVENT_STATE obj = (EvteVex.EVENT_STATE)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_STATE");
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
			// The count of 2 includes the instance, so obj:Save(writer) passes exactly one Lua
			// argument.
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.EVENT_STATE obj     = (EvteVex.EVENT_STATE)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_STATE");
			BinaryWriter bw = (BinaryWriter)LuaScriptMgr.GetNetObject(L, 2, typeof(BinaryWriter));
			bool o          = obj.Save(bw);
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
			EvteVex.EVENT_STATE obj     = (EvteVex.EVENT_STATE)LuaScriptMgr.GetNetObjectSelf(L, 1, "EVENT_STATE");
			BinaryReader br = (BinaryReader)LuaScriptMgr.GetNetObject(L, 2, typeof(BinaryReader));
			// The boolean returned by Load is pushed unchanged to Lua as the single result.
			bool o          = obj.Load(br);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	static Type classType = typeof(EvteVex.EVENT_STATE);
}
