/*
 * Exposes the GCloudVoiceCompleteCode enum to Lua scripts as a library under the enum's dotted
 * source name. Register hands that name, the enum's Type and the enums table to
 * LuaScriptMgr.RegisterLib. Each table entry binds a Lua-visible name to a static callback. The
 * Get callbacks read no arguments and leave one boxed enum member on the Lua stack, while
 * IntToEnum turns a number from the stack into the enum. No state is kept beyond the static table.
 */
using System;
using LuaInterface;

/// <summary>
/// Every member is static, so the class is used only through Register and the callbacks it
/// registers.
/// </summary>
public class gcloud_voice_IGCloudVoice_GCloudVoiceCompleteCodeWrap
{
	/// <summary>
	/// Needs a live Lua state pointer. The library name string is what Lua code uses to reach these
	/// entries.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The enums array is already filled here even though it is declared below, because C# runs
		// static field initializers before any static method of the type executes.
		EvteVex.LuaScriptMgr.RegisterLib(L, "gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode", typeof(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode), enums);
	}

	/// <summary>
	/// Each entry pairs the name Lua sees with the callback that answers it. Every entry but the
	/// last uses an enum member's own name and points to the Get method that pushes that member.
	/// The last entry exposes IntToEnum for codes Lua holds as plain numbers. Only the entries
	/// listed here are placed in this table.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[] {
		new LuaMethod("GV_ON_JOINROOM_SUCC", GetGV_ON_JOINROOM_SUCC),
		new LuaMethod("GV_ON_JOINROOM_TIMEOUT", GetGV_ON_JOINROOM_TIMEOUT),
		new LuaMethod("GV_ON_JOINROOM_SVR_ERR", GetGV_ON_JOINROOM_SVR_ERR),
		new LuaMethod("GV_ON_JOINROOM_UNKNOWN", GetGV_ON_JOINROOM_UNKNOWN),
		new LuaMethod("GV_ON_NET_ERR", GetGV_ON_NET_ERR),
		new LuaMethod("GV_ON_QUITROOM_SUCC", GetGV_ON_QUITROOM_SUCC),
		new LuaMethod("GV_ON_MESSAGE_KEY_APPLIED_SUCC", GetGV_ON_MESSAGE_KEY_APPLIED_SUCC),
		new LuaMethod("GV_ON_MESSAGE_KEY_APPLIED_TIMEOUT", GetGV_ON_MESSAGE_KEY_APPLIED_TIMEOUT),
		new LuaMethod("GV_ON_MESSAGE_KEY_APPLIED_SVR_ERR", GetGV_ON_MESSAGE_KEY_APPLIED_SVR_ERR),
		new LuaMethod("GV_ON_MESSAGE_KEY_APPLIED_UNKNOWN", GetGV_ON_MESSAGE_KEY_APPLIED_UNKNOWN),
		new LuaMethod("GV_ON_UPLOAD_RECORD_DONE", GetGV_ON_UPLOAD_RECORD_DONE),
		new LuaMethod("GV_ON_UPLOAD_RECORD_ERROR", GetGV_ON_UPLOAD_RECORD_ERROR),
		new LuaMethod("GV_ON_DOWNLOAD_RECORD_DONE", GetGV_ON_DOWNLOAD_RECORD_DONE),
		new LuaMethod("GV_ON_DOWNLOAD_RECORD_ERROR", GetGV_ON_DOWNLOAD_RECORD_ERROR),
		new LuaMethod("GV_ON_STT_SUCC", GetGV_ON_STT_SUCC),
		new LuaMethod("GV_ON_STT_TIMEOUT", GetGV_ON_STT_TIMEOUT),
		new LuaMethod("GV_ON_STT_APIERR", GetGV_ON_STT_APIERR),
		new LuaMethod("GV_ON_RSTT_SUCC", GetGV_ON_RSTT_SUCC),
		new LuaMethod("GV_ON_RSTT_TIMEOUT", GetGV_ON_RSTT_TIMEOUT),
		new LuaMethod("GV_ON_RSTT_APIERR", GetGV_ON_RSTT_APIERR),
		new LuaMethod("GV_ON_PLAYFILE_DONE", GetGV_ON_PLAYFILE_DONE),
		new LuaMethod("GV_ON_ROOM_OFFLINE", GetGV_ON_ROOM_OFFLINE),
		new LuaMethod("GV_ON_UNKNOWN", GetGV_ON_UNKNOWN),
		new LuaMethod("GV_ON_ROLE_SUCC", GetGV_ON_ROLE_SUCC),
		new LuaMethod("GV_ON_ROLE_TIMEOUT", GetGV_ON_ROLE_TIMEOUT),
		new LuaMethod("GV_ON_ROLE_MAX_AHCHOR", GetGV_ON_ROLE_MAX_AHCHOR),
		new LuaMethod("GV_ON_ROLE_NO_CHANGE", GetGV_ON_ROLE_NO_CHANGE),
		new LuaMethod("GV_ON_ROLE_SVR_ERROR", GetGV_ON_ROLE_SVR_ERROR),
		new LuaMethod("GV_ON_RSTT_RETRY", GetGV_ON_RSTT_RETRY),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	/// <summary>
	/// The attribute marks the method as a LuaCSFunction callback so native Lua code can call it
	/// under ahead-of-time compilation, which also requires the method to be static, as every
	/// callback here is.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_JOINROOM_SUCC(IntPtr L)
	{
		// The cast to Enum boxes the member and selects Push's Enum overload rather than treating
		// the value as some other type.
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_JOINROOM_SUCC);
		// The return value is the count of results left on the Lua stack, per the Lua C function
		// protocol. Returning 0 would make the Lua caller see no value even though one was pushed.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_JOINROOM_TIMEOUT(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_JOINROOM_TIMEOUT);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_JOINROOM_SVR_ERR(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_JOINROOM_SVR_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_JOINROOM_UNKNOWN(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_JOINROOM_UNKNOWN);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_NET_ERR(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_NET_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_QUITROOM_SUCC(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_QUITROOM_SUCC);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_MESSAGE_KEY_APPLIED_SUCC(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_SUCC);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_MESSAGE_KEY_APPLIED_TIMEOUT(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_TIMEOUT);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_MESSAGE_KEY_APPLIED_SVR_ERR(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_SVR_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_MESSAGE_KEY_APPLIED_UNKNOWN(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_UNKNOWN);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_UPLOAD_RECORD_DONE(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_DONE);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_UPLOAD_RECORD_ERROR(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_ERROR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_DOWNLOAD_RECORD_DONE(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_DONE);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_DOWNLOAD_RECORD_ERROR(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_ERROR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_STT_SUCC(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_STT_SUCC);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_STT_TIMEOUT(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_STT_TIMEOUT);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_STT_APIERR(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_STT_APIERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_RSTT_SUCC(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_RSTT_SUCC);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_RSTT_TIMEOUT(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_RSTT_TIMEOUT);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_RSTT_APIERR(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_RSTT_APIERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_PLAYFILE_DONE(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_PLAYFILE_DONE);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_ROOM_OFFLINE(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_ROOM_OFFLINE);
		return 1;
	}

	/// <summary>
	/// GV_ON_UNKNOWN is its own member, separate from GV_ON_JOINROOM_UNKNOWN and
	/// GV_ON_MESSAGE_KEY_APPLIED_UNKNOWN above. Each getter pushes only the member it names.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_UNKNOWN(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_UNKNOWN);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_ROLE_SUCC(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_ROLE_SUCC);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_ROLE_TIMEOUT(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_ROLE_TIMEOUT);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_ROLE_MAX_AHCHOR(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_ROLE_MAX_AHCHOR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_ROLE_NO_CHANGE(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_ROLE_NO_CHANGE);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_ROLE_SVR_ERROR(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_ROLE_SVR_ERROR);
		return 1;
	}

	/// <summary>
	/// The pushed value comes from the enum member itself, not from its position in the enums
	/// array. Listing GV_ON_RSTT_RETRY after the role codes therefore does not change what Lua
	/// receives.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGV_ON_RSTT_RETRY(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, (Enum)gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_RSTT_RETRY);
		return 1;
	}

	/// <summary>
	/// Reads only the first stack argument. Any extra arguments stay below the pushed result, and
	/// since it returns 1, Lua takes just the top value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, and the int cast truncates it toward zero, so 3.9 becomes
		// 3 and -1.5 becomes -1. A numeric string such as "5" converts to 5. A missing or
		// non-numeric argument gives 0 under the Lua API. The enum cast does no range check, so a
		// number matching no member, such as 999, still produces an enum value carrying 999.
		gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode arg0 = (gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode)(int)LuaDLL.lua_tonumber(L, 1);
		// Pushed through the same Enum overload as the named getters, so values from IntToEnum and
		// from the getters reach Lua the same way.
		EvteVex.LuaScriptMgr.Push(L, (Enum)arg0);
		return 1;
	}
}
