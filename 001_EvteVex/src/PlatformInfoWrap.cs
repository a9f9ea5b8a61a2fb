/*
 * Exposes the static platform queries of PlatformInfo to Lua as a library named PlatformInfo.
 * Register builds a table of callable methods and a table of read-only fields, then hands both to
 * LuaScriptMgr.RegisterLib. Each getter pushes one current value onto the Lua stack and returns 1,
 * the number of results Lua receives.
 */
using System;
using LuaInterface;

public class PlatformInfoWrap
{
	static Type classType = typeof(PlatformInfo);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreatePlatformInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field gets a null setter, so Lua can read these values but cannot assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("HasMouse", get_HasMouse, null),
			new LuaField("HasTouch", get_HasTouch, null),
			new LuaField("IsEditor", get_IsEditor, null),
			new LuaField("NeedUpdate", get_NeedUpdate, null),
			new LuaField("Platform", get_Platform, null),
			new LuaField("IsIPhone", get_IsIPhone, null),
			new LuaField("IsIPad", get_IsIPad, null),
		};

		EvteVex.LuaScriptMgr.RegisterLib(L, "PlatformInfo", typeof(PlatformInfo), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePlatformInfo(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments; any call with one or more, such as PlatformInfo.New(1), falls
		// through to the Lua error below.
		if (count == 0)
		{
			PlatformInfo obj = new PlatformInfo();
			EvteVex.LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
	
		LuaDLL.luaL_error(L, "invalid arguments to method: PlatformInfo.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasMouse(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, PlatformInfo.HasMouse);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasTouch(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, PlatformInfo.HasTouch);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsEditor(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, PlatformInfo.IsEditor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedUpdate(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, PlatformInfo.NeedUpdate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Platform(IntPtr L)
	{
		// The cast boxes the value as System.Enum, which decides which Push overload the compiler
		// binds for this field.
		EvteVex.LuaScriptMgr.Push(L, (Enum)PlatformInfo.Platform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsIPhone(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, PlatformInfo.IsIPhone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsIPad(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, PlatformInfo.IsIPad);
		return 1;
	}
}
