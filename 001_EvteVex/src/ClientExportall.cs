/*
 * Exposes two enums from the gcloud_voice namespace to Lua scripts through the LuaInterface
 * bridge, one wrapper class per enum. Each class has a Register entry point that hands
 * LuaScriptMgr.RegisterLib a dotted library name, the enum's Type and a static table of callbacks.
 * Each callback pushes one fixed enum value onto the Lua stack. IntToEnum turns a number from Lua
 * back into the enum type. Register must run against a live Lua state before scripts can read
 * these values, and both classes follow the same shape so they can be changed side by side.
 */
using System;

using LuaInterface;
using EvteVex;



/// <summary>
/// Wraps gcloud_voice.GCloudVoiceErr; it holds no per-instance state and only shares the static
/// enums table below with Register.
/// </summary>
public class gcloud_voice_GCloudVoiceErrWrap

{

	/// <summary>
	/// Pass the native Lua state pointer the bridge is running on; the enums field is filled by its
	/// static initializer before Register first reads it, so no separate setup call is needed.
	/// </summary>
	public static void Register(IntPtr L)

	{

		// The string is the name the library is registered under on the Lua side. Renaming it
		// changes how scripts must refer to these values, while the typeof argument ties the table
		// to the managed enum.
		LuaScriptMgr.RegisterLib(L, "gcloud_voice.GCloudVoiceErr", typeof(gcloud_voice.GCloudVoiceErr), enums);

	}



	/// <summary>
	/// The attribute marks this static method as a native-callable Lua C function, which
	/// ahead-of-time compiled Mono builds need before a managed method can be passed as a callback.
	/// Every callback in both classes carries it and must stay static.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_SUCC(IntPtr L)

	{

		// Pushes the enum value, not its bare integer, so LuaScriptMgr.Push decides how the enum
		// crosses into Lua.
		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_SUCC);

		// The return value is the count of results left on the Lua stack. It must match the single
		// value pushed above, or the caller reads a wrong or missing result.
		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_PARAM_NULL(IntPtr L)

	{

		// Same pattern as the getter above; only the pushed member differs, and every getter down
		// to GetGCLOUD_VOICE_NOT_IN_ROOM repeats it.
		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_PARAM_NULL);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_NEED_SETAPPINFO(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_NEED_SETAPPINFO);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_INIT_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_INIT_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_RECORDING_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_RECORDING_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_POLL_BUFF_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_POLL_BUFF_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_MODE_STATE_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_MODE_STATE_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_PARAM_INVALID(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_PARAM_INVALID);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_OPENFILE_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_OPENFILE_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_NEED_INIT(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_ENGINE_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_ENGINE_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_POLL_MSG_PARSE_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_POLL_MSG_PARSE_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_POLL_MSG_NO(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_POLL_MSG_NO);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_REALTIME_STATE_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_REALTIME_STATE_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_JOIN_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_JOIN_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_QUIT_ROOMNAME_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_QUIT_ROOMNAME_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_CREATE_ROOM_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_CREATE_ROOM_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_NO_ROOM(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_NO_ROOM);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_QUIT_ROOM_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_QUIT_ROOM_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_AUTHKEY_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_AUTHKEY_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_PATH_ACCESS_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_PATH_ACCESS_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_PERMISSION_MIC_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_PERMISSION_MIC_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_NEED_AUTHKEY(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_NEED_AUTHKEY);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_UPLOAD_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_UPLOAD_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_HTTP_BUSY(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_HTTP_BUSY);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_DOWNLOAD_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_DOWNLOAD_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_SPEAKER_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_SPEAKER_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_TVE_PLAYSOUND_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_TVE_PLAYSOUND_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_AUTHING(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_AUTHING);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_LIMIT(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_LIMIT);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_INTERNAL_TVE_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_INTERNAL_TVE_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_INTERNAL_VISIT_ERR(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_INTERNAL_VISIT_ERR);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_INTERNAL_USED(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_INTERNAL_USED);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_BADSERVER(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_BADSERVER);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_STTING(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_STTING);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_CHANGE_ROLE(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_CHANGE_ROLE);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_CHANGING_ROLE(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_CHANGING_ROLE);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetGCLOUD_VOICE_NOT_IN_ROOM(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceErr.GCLOUD_VOICE_NOT_IN_ROOM);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int IntToEnum(IntPtr L)

	{

		// Reads stack slot 1, the first argument from the Lua call. lua_tonumber gives 0 when that
		// slot is not a number or not convertible, so a call with no argument yields the enum's
		// zero value. The cast to int truncates toward zero, for example 3.7 becomes 3 and -1.5
		// becomes -1.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);

		// A C# enum cast does not check range, so an integer such as 9999 that matches no named
		// member still produces a GCloudVoiceErr holding 9999.
		gcloud_voice.GCloudVoiceErr o = (gcloud_voice.GCloudVoiceErr)arg0;

		LuaScriptMgr.Push(L, o);

		// Exactly one value, the converted enum, is returned to Lua.
		return 1;

	}



	/// <summary>
	/// Pairs each Lua-side name with its push callback and adds IntToEnum under its own name. A new
	/// enum member needs both a getter above and an entry here, and the name string must match what
	/// scripts use. A misspelled or missing entry simply leaves that value unreachable from Lua.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]

	{

		new LuaMethod("GCLOUD_VOICE_SUCC", GetGCLOUD_VOICE_SUCC),

		new LuaMethod("GCLOUD_VOICE_PARAM_NULL", GetGCLOUD_VOICE_PARAM_NULL),

		new LuaMethod("GCLOUD_VOICE_NEED_SETAPPINFO", GetGCLOUD_VOICE_NEED_SETAPPINFO),

		new LuaMethod("GCLOUD_VOICE_INIT_ERR", GetGCLOUD_VOICE_INIT_ERR),

		new LuaMethod("GCLOUD_VOICE_RECORDING_ERR", GetGCLOUD_VOICE_RECORDING_ERR),

		new LuaMethod("GCLOUD_VOICE_POLL_BUFF_ERR", GetGCLOUD_VOICE_POLL_BUFF_ERR),

		new LuaMethod("GCLOUD_VOICE_MODE_STATE_ERR", GetGCLOUD_VOICE_MODE_STATE_ERR),

		new LuaMethod("GCLOUD_VOICE_PARAM_INVALID", GetGCLOUD_VOICE_PARAM_INVALID),

		new LuaMethod("GCLOUD_VOICE_OPENFILE_ERR", GetGCLOUD_VOICE_OPENFILE_ERR),

		new LuaMethod("GCLOUD_VOICE_NEED_INIT", GetGCLOUD_VOICE_NEED_INIT),

		new LuaMethod("GCLOUD_VOICE_ENGINE_ERR", GetGCLOUD_VOICE_ENGINE_ERR),

		new LuaMethod("GCLOUD_VOICE_POLL_MSG_PARSE_ERR", GetGCLOUD_VOICE_POLL_MSG_PARSE_ERR),

		new LuaMethod("GCLOUD_VOICE_POLL_MSG_NO", GetGCLOUD_VOICE_POLL_MSG_NO),

		new LuaMethod("GCLOUD_VOICE_REALTIME_STATE_ERR", GetGCLOUD_VOICE_REALTIME_STATE_ERR),

		new LuaMethod("GCLOUD_VOICE_JOIN_ERR", GetGCLOUD_VOICE_JOIN_ERR),

		new LuaMethod("GCLOUD_VOICE_QUIT_ROOMNAME_ERR", GetGCLOUD_VOICE_QUIT_ROOMNAME_ERR),

		new LuaMethod("GCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR", GetGCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR),

		new LuaMethod("GCLOUD_VOICE_CREATE_ROOM_ERR", GetGCLOUD_VOICE_CREATE_ROOM_ERR),

		new LuaMethod("GCLOUD_VOICE_NO_ROOM", GetGCLOUD_VOICE_NO_ROOM),

		new LuaMethod("GCLOUD_VOICE_QUIT_ROOM_ERR", GetGCLOUD_VOICE_QUIT_ROOM_ERR),

		new LuaMethod("GCLOUD_VOICE_AUTHKEY_ERR", GetGCLOUD_VOICE_AUTHKEY_ERR),

		new LuaMethod("GCLOUD_VOICE_PATH_ACCESS_ERR", GetGCLOUD_VOICE_PATH_ACCESS_ERR),

		new LuaMethod("GCLOUD_VOICE_PERMISSION_MIC_ERR", GetGCLOUD_VOICE_PERMISSION_MIC_ERR),

		new LuaMethod("GCLOUD_VOICE_NEED_AUTHKEY", GetGCLOUD_VOICE_NEED_AUTHKEY),

		new LuaMethod("GCLOUD_VOICE_UPLOAD_ERR", GetGCLOUD_VOICE_UPLOAD_ERR),

		new LuaMethod("GCLOUD_VOICE_HTTP_BUSY", GetGCLOUD_VOICE_HTTP_BUSY),

		new LuaMethod("GCLOUD_VOICE_DOWNLOAD_ERR", GetGCLOUD_VOICE_DOWNLOAD_ERR),

		new LuaMethod("GCLOUD_VOICE_SPEAKER_ERR", GetGCLOUD_VOICE_SPEAKER_ERR),

		new LuaMethod("GCLOUD_VOICE_TVE_PLAYSOUND_ERR", GetGCLOUD_VOICE_TVE_PLAYSOUND_ERR),

		new LuaMethod("GCLOUD_VOICE_AUTHING", GetGCLOUD_VOICE_AUTHING),

		new LuaMethod("GCLOUD_VOICE_LIMIT", GetGCLOUD_VOICE_LIMIT),

		new LuaMethod("GCLOUD_VOICE_INTERNAL_TVE_ERR", GetGCLOUD_VOICE_INTERNAL_TVE_ERR),

		new LuaMethod("GCLOUD_VOICE_INTERNAL_VISIT_ERR", GetGCLOUD_VOICE_INTERNAL_VISIT_ERR),

		new LuaMethod("GCLOUD_VOICE_INTERNAL_USED", GetGCLOUD_VOICE_INTERNAL_USED),

		new LuaMethod("GCLOUD_VOICE_BADSERVER", GetGCLOUD_VOICE_BADSERVER),

		new LuaMethod("GCLOUD_VOICE_STTING", GetGCLOUD_VOICE_STTING),

		new LuaMethod("GCLOUD_VOICE_CHANGE_ROLE", GetGCLOUD_VOICE_CHANGE_ROLE),

		new LuaMethod("GCLOUD_VOICE_CHANGING_ROLE", GetGCLOUD_VOICE_CHANGING_ROLE),

		new LuaMethod("GCLOUD_VOICE_NOT_IN_ROOM", GetGCLOUD_VOICE_NOT_IN_ROOM),

		new LuaMethod("IntToEnum", IntToEnum),

	};



}

/// <summary>
/// Wraps gcloud_voice.GCloudVoiceMode the same way as the error wrapper above, with its own
/// separate enums table and IntToEnum.
/// </summary>
public class gcloud_voice_GCloudVoiceModeWrap

{

	public static void Register(IntPtr L)

	{

		// Registers under a different dotted name from the error enum, so the two libraries do not
		// collide even though both tables have an IntToEnum entry.
		LuaScriptMgr.RegisterLib(L, "gcloud_voice.GCloudVoiceMode", typeof(gcloud_voice.GCloudVoiceMode), enums);

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetRealTime(IntPtr L)

	{

		// Pushes the RealTime member. The return of 1 below again matches the one value pushed.
		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceMode.RealTime);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetMessages(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceMode.Messages);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetTranslation(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceMode.Translation);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetRSTT(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceMode.RSTT);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetHIGHQUALITY(IntPtr L)

	{

		LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceMode.HIGHQUALITY);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int IntToEnum(IntPtr L)

	{

		// Converts the first argument exactly as the error wrapper does: a missing or non-numeric
		// argument gives 0, and fractions are truncated toward zero.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);

		// No range check happens here, so out-of-range integers pass through as unnamed
		// GCloudVoiceMode values.
		gcloud_voice.GCloudVoiceMode o = (gcloud_voice.GCloudVoiceMode)arg0;

		LuaScriptMgr.Push(L, o);

		return 1;

	}



	/// <summary>
	/// The keys here are the member names as spelled in the enum, mixed case included, and scripts
	/// must use that exact spelling. The order of entries has no bearing on the values, since each
	/// callback names its member directly.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]

	{

		new LuaMethod("RealTime", GetRealTime),

		new LuaMethod("Messages", GetMessages),

		new LuaMethod("Translation", GetTranslation),

		new LuaMethod("RSTT", GetRSTT),

		new LuaMethod("HIGHQUALITY", GetHIGHQUALITY),

		new LuaMethod("IntToEnum", IntToEnum),

	};



}
