/*
 * Exposes the GVoiceManager.CALL_BACK_TYPE enum to Lua through LuaScriptMgr. Register passes the
 * static enums table to RegisterLib under the enum's full name, so each entry becomes a Lua
 * function. Most entries push one fixed enum value, and IntToEnum turns a Lua number back into the
 * enum. Each function returns 1, the number of values it leaves on the Lua stack.
 */
using EvteVex;
using LuaInterface;
using System;
public class GVoiceManager_CALL_BACK_TYPEWrap {
	public static void Register(IntPtr L) {
		// Lua code can only look up these names after Register has run for the given state.
		LuaScriptMgr.RegisterLib(L, "EvteVex.GVoiceManager.CALL_BACK_TYPE", typeof(GVoiceManager.CALL_BACK_TYPE), enums);
	}

	/// <summary>
	/// The attribute lets this static method be handed to native Lua code as a LuaCSFunction
	/// callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHANDLER_JOIN_ROOM(IntPtr L) {
		LuaScriptMgr.Push(L, GVoiceManager.CALL_BACK_TYPE.HANDLER_JOIN_ROOM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHANDLER_QUIT_ROOM(IntPtr L) {
		LuaScriptMgr.Push(L, GVoiceManager.CALL_BACK_TYPE.HANDLER_QUIT_ROOM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHANDLER_MEMBER_VOICE(IntPtr L) {
		LuaScriptMgr.Push(L, GVoiceManager.CALL_BACK_TYPE.HANDLER_MEMBER_VOICE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHANDLER_APPLY_MESSAGE_KEY(IntPtr L) {
		LuaScriptMgr.Push(L, GVoiceManager.CALL_BACK_TYPE.HANDLER_APPLY_MESSAGE_KEY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHANDLER_UPLOAD_RECORD_FILE(IntPtr L) {
		LuaScriptMgr.Push(L, GVoiceManager.CALL_BACK_TYPE.HANDLER_UPLOAD_RECORD_FILE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHANDLER_DOWNLOAD_RECORD_FILE(IntPtr L) {
		LuaScriptMgr.Push(L, GVoiceManager.CALL_BACK_TYPE.HANDLER_DOWNLOAD_RECORD_FILE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHANDLER_PLAYR_RECORD_FILE(IntPtr L) {
		LuaScriptMgr.Push(L, GVoiceManager.CALL_BACK_TYPE.HANDLER_PLAYR_RECORD_FILE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHANDLER_SPEECH_TO_TEXT(IntPtr L) {
		LuaScriptMgr.Push(L, GVoiceManager.CALL_BACK_TYPE.HANDLER_SPEECH_TO_TEXT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L) {
		// Reads stack slot 1 as a double and truncates it toward zero, so 2.7 becomes 2. The cast
		// on the next line does no range check, so any int becomes an enum value, even one no
		// member has.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		GVoiceManager.CALL_BACK_TYPE o = (GVoiceManager.CALL_BACK_TYPE)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Each name pairs with the getter for the member of that name. A new enum member needs both a
	/// getter and an entry here.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[] {
		new LuaMethod("HANDLER_JOIN_ROOM", GetHANDLER_JOIN_ROOM),
		new LuaMethod("HANDLER_QUIT_ROOM", GetHANDLER_QUIT_ROOM),
		new LuaMethod("HANDLER_MEMBER_VOICE", GetHANDLER_MEMBER_VOICE),
		new LuaMethod("HANDLER_APPLY_MESSAGE_KEY", GetHANDLER_APPLY_MESSAGE_KEY),
		new LuaMethod("HANDLER_UPLOAD_RECORD_FILE", GetHANDLER_UPLOAD_RECORD_FILE),
		new LuaMethod("HANDLER_DOWNLOAD_RECORD_FILE", GetHANDLER_DOWNLOAD_RECORD_FILE),
		new LuaMethod("HANDLER_PLAYR_RECORD_FILE", GetHANDLER_PLAYR_RECORD_FILE),
		new LuaMethod("HANDLER_SPEECH_TO_TEXT", GetHANDLER_SPEECH_TO_TEXT),
		new LuaMethod("IntToEnum", IntToEnum),
	};
}
