/*
 * Makes GAME_SETTING instances usable from Lua scripts through LuaScriptMgr and the LuaDLL native
 * bindings. Register builds one callback per exposed method and a getter/setter pair per exposed
 * field, then passes both tables to RegisterLib. Every callback follows the native Lua function
 * convention: it reads its arguments from the stack L, takes the target instance from slot 1, acts
 * on it, pushes any result and returns how many values it pushed. Field accessors report a missing
 * instance with luaL_error, while method wrappers check the argument count and turn any C#
 * exception into a Lua error. Register has to run on a given state before Lua code in that state
 * can call New or use any member.
 */
using System;
using LuaInterface;
using EvteVex;

public class GAME_SETTINGWrap
{
	/// <summary>
	/// Read only by GetClassType, which pushes this same Type object on every call; it is the same
	/// type that RegisterLib receives at the end of Register.
	/// </summary>
	private static Type classType = typeof(GAME_SETTING);

	/// <summary>
	/// Builds the method and field tables for one Lua state L and registers them. The string in
	/// each entry is the name Lua code uses, which is why the constructor appears to Lua as New
	/// even though its C# name is _CreateGAME_SETTING.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry binds a Lua-visible name to a static callback in this class. Except for New
		// and GetClassType, every callback reads the instance from the first argument, so Lua code
		// calls these with colon syntax, for example setting:Default().
		LuaMethod[] members = new LuaMethod[]
		{
			new LuaMethod("SetCloseSound", SetCloseSound),
			new LuaMethod("UpdateFogDistance", UpdateFogDistance),
			new LuaMethod("SetDefaultHigh", SetDefaultHigh),
			new LuaMethod("SetDefaultMedium", SetDefaultMedium),
			new LuaMethod("SetDefaultLow", SetDefaultLow),
			new LuaMethod("Default", Default),
			new LuaMethod("Save", Save),
			new LuaMethod("Load", Load),
			new LuaMethod("ClientHideTitle", ClientHideTitle),
			new LuaMethod("SaveLocal", SaveLocal),
			new LuaMethod("LoadLocal", LoadLocal),
			new LuaMethod("New", _CreateGAME_SETTING),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every entry supplies both a getter and a setter, so each of these fields can be read and
		// assigned from Lua. A getter reads the instance from slot 1; a setter reads the instance
		// from slot 1 and the new value from slot 3.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("OnSettingChanged", get_OnSettingChanged, set_OnSettingChanged),
			new LuaField("oldCloseSound", get_oldCloseSound, set_oldCloseSound),
			new LuaField("CloseMusic", get_CloseMusic, set_CloseMusic),
			new LuaField("CloseSound", get_CloseSound, set_CloseSound),
			new LuaField("MusicVolume", get_MusicVolume, set_MusicVolume),
			new LuaField("SoundVolume", get_SoundVolume, set_SoundVolume),
			new LuaField("HideTitle", get_HideTitle, set_HideTitle),
			new LuaField("HideOtherGFX", get_HideOtherGFX, set_HideOtherGFX),
			new LuaField("HideNPCGFX", get_HideNPCGFX, set_HideNPCGFX),
			new LuaField("OtherGFXCount", get_OtherGFXCount, set_OtherGFXCount),
			new LuaField("HideCameraSelfGFx", get_HideCameraSelfGFx, set_HideCameraSelfGFx),
			new LuaField("HideOtherShadow", get_HideOtherShadow, set_HideOtherShadow),
			new LuaField("HideSelfShadow", get_HideSelfShadow, set_HideSelfShadow),
			new LuaField("EnableDecal", get_EnableDecal, set_EnableDecal),
			new LuaField("EnableImageEffect", get_EnableImageEffect, set_EnableImageEffect),
			new LuaField("HideTheirOwnPlayer", get_HideTheirOwnPlayer, set_HideTheirOwnPlayer),
			new LuaField("AutoGuildAudioChat", get_AutoGuildAudioChat, set_AutoGuildAudioChat),
			new LuaField("AutoTeamAudioChat", get_AutoTeamAudioChat, set_AutoTeamAudioChat),
			new LuaField("AutoWorldAudioChat", get_AutoWorldAudioChat, set_AutoWorldAudioChat),
			new LuaField("AutoCountryAudioChat", get_AutoCountryAudioChat, set_AutoCountryAudioChat),
			new LuaField("AutoGroupAudioChat", get_AutoGroupAudioChat, set_AutoGroupAudioChat),
			new LuaField("AutoNOAudioWIFI", get_AutoNOAudioWIFI, set_AutoNOAudioWIFI),
			new LuaField("Quality", get_Quality, set_Quality),
			new LuaField("SystemAutoLowQuality", get_SystemAutoLowQuality, set_SystemAutoLowQuality),
			new LuaField("PreferedWinResolution", get_PreferedWinResolution, set_PreferedWinResolution),
			new LuaField("MaxShowPlayer", get_MaxShowPlayer, set_MaxShowPlayer),
			new LuaField("PlayerLOD", get_PlayerLOD, set_PlayerLOD),
			new LuaField("LockCamera", get_LockCamera, set_LockCamera),
			new LuaField("Information", get_Information, set_Information),
			new LuaField("ShakeHint", get_ShakeHint, set_ShakeHint),
			new LuaField("CameraDistance", get_CameraDistance, set_CameraDistance),
			new LuaField("isOpenSDKUserCenter", get_isOpenSDKUserCenter, set_isOpenSDKUserCenter),
		};

		// Registers the library under the namespaced name with object as the base type. Lua code
		// must therefore reach it as EvteVex.GAME_SETTING, not as a bare global.
		LuaScriptMgr.RegisterLib(L, "EvteVex.GAME_SETTING", typeof(GAME_SETTING), members, fields, typeof(object));
	}

	/// <summary>
	/// Lua-side constructor, called as EvteVex.GAME_SETTING.New(). It only accepts an empty call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGAME_SETTING(IntPtr L)
	{
		// Only a call with no arguments is accepted. EvteVex.GAME_SETTING.New() leaves the stack
		// empty, the top is 0 and an object is built; EvteVex.GAME_SETTING:New() passes the class
		// table as an argument, the top becomes 1 and the call fails in the else branch.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			GAME_SETTING obj = new GAME_SETTING();
			// Returning 1 tells Lua that exactly one value, this new object, is the result of the
			// call.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return to this method, so the Lua caller
			// gets this message instead of a result.
			LuaDLL.luaL_error(L, "invalid arguments to method: GAME_SETTING.New");
		}

		// Only reached if luaL_error were to return; the compiler still requires every path to
		// return a result count.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Reads nothing from the stack, so it works with either dot or colon syntax; it returns
		// one result, the Type of GAME_SETTING.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnSettingChanged(IntPtr L)
	{
		// Slot 1 holds the object being indexed. The null check below handles the case where no
		// GAME_SETTING is obtained from it.
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		// Everything after this block dereferences obj, so the block relies on luaL_error raising
		// a Lua error and never returning when obj is null. The same guard opens every getter and
		// setter in this class.
		if (obj == null)
		{
			// The two messages separate a table in slot 1, reported as a lookup of an unknown
			// member name, from nil or any other non-table value, reported like indexing nil in
			// plain Lua.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnSettingChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnSettingChanged on a nil value");
			}
		}

		// The cast to System.Delegate fixes which Push overload the compiler picks for the event
		// handler value.
		LuaScriptMgr.Push(L, (System.Delegate)obj.OnSettingChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_oldCloseSound(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name oldCloseSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index oldCloseSound on a nil value");
			}
		}

		// Pushed as a Lua boolean; its setter reads the new value with GetBoolean, so Lua should
		// assign true or false to it.
		LuaScriptMgr.Push(L, obj.oldCloseSound);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CloseMusic(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CloseMusic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CloseMusic on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CloseMusic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CloseSound(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CloseSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CloseSound on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CloseSound);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MusicVolume(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MusicVolume");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MusicVolume on a nil value");
			}
		}

		// Values written through set_MusicVolume come back as whole numbers from 0 to 255, because
		// that setter narrows them to a byte before storing.
		LuaScriptMgr.Push(L, obj.MusicVolume);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SoundVolume(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SoundVolume");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SoundVolume on a nil value");
			}
		}

		// Same shape as MusicVolume: whatever set_SoundVolume stored after narrowing to a byte is
		// what Lua reads here.
		LuaScriptMgr.Push(L, obj.SoundVolume);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HideTitle(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideTitle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideTitle on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HideTitle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HideOtherGFX(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideOtherGFX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideOtherGFX on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HideOtherGFX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HideNPCGFX(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideNPCGFX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideNPCGFX on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HideNPCGFX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OtherGFXCount(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OtherGFXCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OtherGFXCount on a nil value");
			}
		}

		// Values written from Lua were truncated to an int by set_OtherGFXCount, so assigning 3.9
		// reads back here as 3.
		LuaScriptMgr.Push(L, obj.OtherGFXCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HideCameraSelfGFx(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideCameraSelfGFx");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideCameraSelfGFx on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HideCameraSelfGFx);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HideOtherShadow(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideOtherShadow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideOtherShadow on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HideOtherShadow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HideSelfShadow(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideSelfShadow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideSelfShadow on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.HideSelfShadow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableDecal(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableDecal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableDecal on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EnableDecal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableImageEffect(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableImageEffect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableImageEffect on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EnableImageEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HideTheirOwnPlayer(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideTheirOwnPlayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideTheirOwnPlayer on a nil value");
			}
		}

		// Although named like the boolean Hide flags around it, this field is handled as a number:
		// its setter reads it with GetNumber and narrows it to a byte.
		LuaScriptMgr.Push(L, obj.HideTheirOwnPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoGuildAudioChat(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoGuildAudioChat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoGuildAudioChat on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoGuildAudioChat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoTeamAudioChat(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoTeamAudioChat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoTeamAudioChat on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoTeamAudioChat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoWorldAudioChat(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoWorldAudioChat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoWorldAudioChat on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoWorldAudioChat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoCountryAudioChat(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoCountryAudioChat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoCountryAudioChat on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoCountryAudioChat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoGroupAudioChat(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoGroupAudioChat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoGroupAudioChat on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoGroupAudioChat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoNOAudioWIFI(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoNOAudioWIFI");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoNOAudioWIFI on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoNOAudioWIFI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quality(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
			}
		}

		// Boxing the QUALITY value as System.Enum makes overload resolution treat it as an enum
		// rather than pick an overload by its underlying number.
		LuaScriptMgr.Push(L, (Enum)obj.Quality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SystemAutoLowQuality(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SystemAutoLowQuality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SystemAutoLowQuality on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SystemAutoLowQuality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PreferedWinResolution(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PreferedWinResolution");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PreferedWinResolution on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PreferedWinResolution);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxShowPlayer(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxShowPlayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxShowPlayer on a nil value");
			}
		}

		// Values written through set_MaxShowPlayer were narrowed to a short, so they read back as
		// whole numbers in the range -32768 to 32767.
		LuaScriptMgr.Push(L, obj.MaxShowPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayerLOD(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PlayerLOD");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PlayerLOD on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.PlayerLOD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LockCamera(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LockCamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LockCamera on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LockCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Information(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Information");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Information on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Information);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShakeHint(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShakeHint");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShakeHint on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ShakeHint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CameraDistance(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CameraDistance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CameraDistance on a nil value");
			}
		}

		// A value written through set_CameraDistance has already been rounded to float precision,
		// so assigning 12.3 reads back as about 12.300000190734863.
		LuaScriptMgr.Push(L, obj.CameraDistance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isOpenSDKUserCenter(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOpenSDKUserCenter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOpenSDKUserCenter on a nil value");
			}
		}

		// Last of the getters; like the other boolean flags it is pushed as a Lua boolean and
		// returns one result.
		LuaScriptMgr.Push(L, obj.isOpenSDKUserCenter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnSettingChanged(IntPtr L)
	{
		// Setters receive the instance in slot 1 and the new value in slot 3; slot 2 is not read
		// by any setter here.
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnSettingChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnSettingChanged on a nil value");
			}
		}

		// Two paths: a Lua function is wrapped in a new C# delegate, while any other value must
		// already convert to System.Action through GetNetObject, such as a delegate previously
		// read through get_OnSettingChanged.
		if (LuaDLL.lua_type(L, 3) != LuaTypes.LUA_TFUNCTION)
		{
			// Plain assignment replaces any handler already stored rather than adding to it; the
			// Lua-function branch below does the same.
			obj.OnSettingChanged = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			// The LuaFunction object is captured by the closure below, so it stays alive for as
			// long as the delegate remains stored on obj.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.OnSettingChanged = delegate ()
			{
				// The Lua function is called with no arguments and anything Call returns is
				// discarded, matching the parameterless System.Action signature.
				func.Call();
			};
		}

		// Setters push nothing onto the stack, so they report 0 results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_oldCloseSound(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name oldCloseSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index oldCloseSound on a nil value");
			}
		}

		// GetBoolean reads slot 3, the assigned value; slot 2 is skipped.
		obj.oldCloseSound = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CloseMusic(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CloseMusic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CloseMusic on a nil value");
			}
		}

		// Same shape as set_oldCloseSound: the boolean in slot 3 is stored directly with no other
		// step in this wrapper.
		obj.CloseMusic = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CloseSound(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CloseSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CloseSound on a nil value");
			}
		}

		obj.CloseSound = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MusicVolume(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MusicVolume");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MusicVolume on a nil value");
			}
		}

		// GetNumber returns a double and the cast truncates toward zero, so 75.9 is stored as 75.
		// Under the default unchecked context a number outside 0 to 255 has no specified byte
		// result.
		obj.MusicVolume = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SoundVolume(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SoundVolume");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SoundVolume on a nil value");
			}
		}

		// Narrowed to a byte exactly like MusicVolume: 100 stays 100 and 64.5 becomes 64.
		obj.SoundVolume = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HideTitle(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideTitle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideTitle on a nil value");
			}
		}

		obj.HideTitle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HideOtherGFX(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideOtherGFX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideOtherGFX on a nil value");
			}
		}

		obj.HideOtherGFX = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HideNPCGFX(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideNPCGFX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideNPCGFX on a nil value");
			}
		}

		obj.HideNPCGFX = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OtherGFXCount(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OtherGFXCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OtherGFXCount on a nil value");
			}
		}

		// Truncation toward zero applies to negatives too: 4.7 becomes 4 and -4.7 becomes -4.
		obj.OtherGFXCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HideCameraSelfGFx(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideCameraSelfGFx");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideCameraSelfGFx on a nil value");
			}
		}

		obj.HideCameraSelfGFx = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HideOtherShadow(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideOtherShadow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideOtherShadow on a nil value");
			}
		}

		obj.HideOtherShadow = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HideSelfShadow(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideSelfShadow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideSelfShadow on a nil value");
			}
		}

		obj.HideSelfShadow = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnableDecal(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableDecal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableDecal on a nil value");
			}
		}

		obj.EnableDecal = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnableImageEffect(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableImageEffect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableImageEffect on a nil value");
			}
		}

		obj.EnableImageEffect = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HideTheirOwnPlayer(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HideTheirOwnPlayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HideTheirOwnPlayer on a nil value");
			}
		}

		// Stored as a byte like the volumes: 1 stays 1 and 0.5 becomes 0, so Lua code must pass a
		// number here, not true or false.
		obj.HideTheirOwnPlayer = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoGuildAudioChat(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoGuildAudioChat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoGuildAudioChat on a nil value");
			}
		}

		obj.AutoGuildAudioChat = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoTeamAudioChat(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoTeamAudioChat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoTeamAudioChat on a nil value");
			}
		}

		obj.AutoTeamAudioChat = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoWorldAudioChat(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoWorldAudioChat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoWorldAudioChat on a nil value");
			}
		}

		obj.AutoWorldAudioChat = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoCountryAudioChat(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoCountryAudioChat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoCountryAudioChat on a nil value");
			}
		}

		obj.AutoCountryAudioChat = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoGroupAudioChat(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoGroupAudioChat");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoGroupAudioChat on a nil value");
			}
		}

		obj.AutoGroupAudioChat = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoNOAudioWIFI(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoNOAudioWIFI");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoNOAudioWIFI on a nil value");
			}
		}

		obj.AutoNOAudioWIFI = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Quality(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
			}
		}

		// The value must convert to EvteVex.QUALITY through GetNetObject. A raw number that
		// LuaScriptMgr does not accept as that enum raises a Lua error instead of being cast.
		obj.Quality = (EvteVex.QUALITY)LuaScriptMgr.GetNetObject(L, 3, typeof(EvteVex.QUALITY));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SystemAutoLowQuality(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SystemAutoLowQuality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SystemAutoLowQuality on a nil value");
			}
		}

		obj.SystemAutoLowQuality = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PreferedWinResolution(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PreferedWinResolution");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PreferedWinResolution on a nil value");
			}
		}

		// The double from Lua is truncated to an int before it is stored, so 2.0 and 2.9 both
		// become 2.
		obj.PreferedWinResolution = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxShowPlayer(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MaxShowPlayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxShowPlayer on a nil value");
			}
		}

		// Narrowed to a short after truncation: 50.6 becomes 50; whole numbers from -32768 to
		// 32767 are stored unchanged.
		obj.MaxShowPlayer = (short)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PlayerLOD(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PlayerLOD");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PlayerLOD on a nil value");
			}
		}

		// Narrowed to a byte after truncation, so 2.9 is stored as 2.
		obj.PlayerLOD = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LockCamera(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LockCamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LockCamera on a nil value");
			}
		}

		// Stored straight from GetBoolean on slot 3, like the other on/off flags.
		obj.LockCamera = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Information(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Information");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Information on a nil value");
			}
		}

		obj.Information = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShakeHint(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShakeHint");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShakeHint on a nil value");
			}
		}

		obj.ShakeHint = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CameraDistance(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CameraDistance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CameraDistance on a nil value");
			}
		}

		// The conversion from double to float rounds to the nearest float, so 12.3 is stored as
		// 12.30000019073486328125.
		obj.CameraDistance = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isOpenSDKUserCenter(IntPtr L)
	{
		GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOpenSDKUserCenter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOpenSDKUserCenter on a nil value");
			}
		}

		// Last of the setters; it assigns the boolean from slot 3 and pushes nothing.
		obj.isOpenSDKUserCenter = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCloseSound(IntPtr L)
	{
		// Every method wrapper runs inside try so that an exception from argument conversion or
		// from the GAME_SETTING method is reported as a Lua error rather than escaping into the
		// native Lua caller.
		try
		{
			// The count includes the instance: setting:SetCloseSound(true) gives 2 arguments and
			// passes, while setting.SetCloseSound(true) gives 1 and fails here.
			LuaScriptMgr.CheckArgsCount(L, 2);
			// Reads the instance from slot 1; the string passed with it names the type this
			// wrapper expects there.
			GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "GAME_SETTING");
			// Slot 2 is the first argument after the instance.
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.SetCloseSound(arg0);
			return 0;
		}
		catch (Exception e)
		{
			// e.ToString() includes the exception type, message and C# stack trace, so all of that
			// appears in the Lua error text.
			LuaDLL.luaL_error(L, e.ToString());
			// Not reached once luaL_error has raised the error; it is present because the method
			// must return a count on every path.
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateFogDistance(IntPtr L)
	{
		try
		{
			// A count of 1 means the instance alone, so the call from Lua is
			// setting:UpdateFogDistance() with no further arguments.
			LuaScriptMgr.CheckArgsCount(L, 1);
			GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "GAME_SETTING");
			obj.UpdateFogDistance();
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDefaultHigh(IntPtr L)
	{
		try
		{
			// Three slots: the instance plus two booleans, for example
			// setting:SetDefaultHigh(true, false).
			LuaScriptMgr.CheckArgsCount(L, 3);
			GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "GAME_SETTING");
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
			System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
			// The booleans are passed in stack order, slot 2 first and slot 3 second.
			obj.SetDefaultHigh(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDefaultMedium(IntPtr L)
	{
		try
		{
			// Same three-slot shape as SetDefaultHigh: the instance and two booleans.
			LuaScriptMgr.CheckArgsCount(L, 3);
			GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "GAME_SETTING");
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
			System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.SetDefaultMedium(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDefaultLow(IntPtr L)
	{
		try
		{
			// Same three-slot shape as the other SetDefault wrappers.
			LuaScriptMgr.CheckArgsCount(L, 3);
			GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "GAME_SETTING");
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
			System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.SetDefaultLow(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Default(IntPtr L)
	{
		try
		{
			// Takes only the instance, so a call with any extra argument fails the count check.
			LuaScriptMgr.CheckArgsCount(L, 1);
			GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "GAME_SETTING");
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
			// Two slots: the instance and a writer object.
			LuaScriptMgr.CheckArgsCount(L, 2);
			GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "GAME_SETTING");
			// Slot 2 must hold a System.IO.BinaryWriter already passed to Lua as a .NET object;
			// GetNetObject converts it to that type.
			System.IO.BinaryWriter arg0 = (System.IO.BinaryWriter)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.BinaryWriter));
			System.Boolean o = obj.Save(arg0);
			// The boolean Save returns goes back to Lua, so this wrapper reports 1 result instead
			// of 0.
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
			// Two slots, mirroring Save: the instance and a reader object.
			LuaScriptMgr.CheckArgsCount(L, 2);
			GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "GAME_SETTING");
			// Slot 2 must hold a System.IO.BinaryReader passed to Lua as a .NET object.
			System.IO.BinaryReader arg0 = (System.IO.BinaryReader)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.BinaryReader));
			System.Boolean o = obj.Load(arg0);
			// Lua receives the boolean Load returned as this call's single result.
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
	static int ClientHideTitle(IntPtr L)
	{
		try
		{
			// Two slots: the instance and one boolean taken from slot 2.
			LuaScriptMgr.CheckArgsCount(L, 2);
			GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "GAME_SETTING");
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.ClientHideTitle(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveLocal(IntPtr L)
	{
		try
		{
			// Same two-slot shape as Save: the instance and a BinaryWriter.
			LuaScriptMgr.CheckArgsCount(L, 2);
			GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "GAME_SETTING");
			System.IO.BinaryWriter arg0 = (System.IO.BinaryWriter)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.BinaryWriter));
			// The writer goes to SaveLocal instead of Save; its boolean result is pushed back to
			// Lua.
			System.Boolean o = obj.SaveLocal(arg0);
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
	static int LoadLocal(IntPtr L)
	{
		try
		{
			// Same two-slot shape as Load: the instance and a BinaryReader.
			LuaScriptMgr.CheckArgsCount(L, 2);
			GAME_SETTING obj = (GAME_SETTING)LuaScriptMgr.GetNetObjectSelf(L, 1, "GAME_SETTING");
			System.IO.BinaryReader arg0 = (System.IO.BinaryReader)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.BinaryReader));
			// The reader goes to LoadLocal instead of Load.
			System.Boolean o = obj.LoadLocal(arg0);
			LuaScriptMgr.Push(L, o);
			// One result, the boolean from LoadLocal, is left on the stack for the Lua caller.
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
