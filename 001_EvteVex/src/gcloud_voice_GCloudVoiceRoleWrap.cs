/*
 * Exposes the GCloudVoiceRole enum to Lua as a library whose ANCHOR and AUDIENCE entries push the
 * enum values and whose IntToEnum converts a number to the enum.
 */
using System;
using LuaInterface;

public class gcloud_voice_GCloudVoiceRoleWrap
{
	public static void Register(IntPtr L)
	{
		EvteVex.LuaScriptMgr.RegisterLib(L, "gcloud_voice.GCloudVoiceRole", typeof(gcloud_voice.GCloudVoiceRole), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetANCHOR(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceRole.ANCHOR);
		// Returning 1 tells Lua that one value, the pushed enum, is the result.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAUDIENCE(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, gcloud_voice.GCloudVoiceRole.AUDIENCE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The Lua number is truncated to int, so 1.9 becomes 1; the cast below does not check that
		// the value names a defined member.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		gcloud_voice.GCloudVoiceRole o = (gcloud_voice.GCloudVoiceRole)arg0;
        EvteVex.LuaScriptMgr.Push(L,o);
        return 1;
	}

	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("ANCHOR", GetANCHOR),
		new LuaMethod("AUDIENCE", GetAUDIENCE),
		new LuaMethod("IntToEnum", IntToEnum),
	};
}
