/*
 * Exposes the PlayerGameSetting.SETTING_KEY enum to Lua scripts. Register hands the library name,
 * the enum type and the enums table to LuaScriptMgr.RegisterLib. Each named entry in that table
 * maps to a getter that pushes one fixed enum member onto the Lua stack and reports one result.
 * IntToEnum works the other way, turning a Lua number into the enum. The only state is the static
 * enums array, which is built when the type initializes and so is already filled when Register
 * reads it.
 */
using System;
using EvteVex;
using LuaInterface;

public class PlayerGameSetting_SETTING_KEYWrap
{
	public static void Register(IntPtr L)
	{
		// Lua code reaches the getters only through this registration, so the library name string
		// must match what scripts use, and Register must run on the state L before any script
		// reads these fields.
		LuaScriptMgr.RegisterLib(L, "EvteVex.PlayerGameSetting.SETTING_KEY", typeof(PlayerGameSetting.SETTING_KEY), enums);
	}

	/// <summary>
	/// The attribute lets native Lua code call these static methods back on ahead-of-time compiled
	/// platforms such as IL2CPP. Every getter and IntToEnum in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLASTSERVER(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.LASTSERVER);
		// The return value is the count of results left on the Lua stack; here that is the one
		// pushed enum member. The other getters use the same push-then-return-1 pattern.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRECENTSERVER(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.RECENTSERVER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLINE(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.LINE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSERVER_USERNAME_PASSWORD(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.SERVER_USERNAME_PASSWORD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNEWCREATEDROLE(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.NEWCREATEDROLE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUNCOMPLETEORDER(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.UNCOMPLETEORDER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCONSUMEWORLDCHATITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.CONSUMEWORLDCHATITEM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTALENTSKILLGROUP1(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.TALENTSKILLGROUP1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTALENTSKILLGROUP2(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.TALENTSKILLGROUP2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTALENTSKILLGROUP3(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.TALENTSKILLGROUP3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAUCTIONOCCUPATION(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.AUCTIONOCCUPATION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBOOTUP_CG(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.BOOTUP_CG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOPERATE_DATA(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.OPERATE_DATA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGAMESETTING(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.GAMESETTING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFIRSTOPENAPP(IntPtr L)
	{
		LuaScriptMgr.Push(L, PlayerGameSetting.SETTING_KEY.FIRSTOPENAPP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Argument 1 is read as a Lua number (a double) and cast to int, which truncates toward
		// zero: 2.9 becomes 2 and -1.5 becomes -1. The enum cast does no range check, so an
		// integer with no named member still comes back carrying that numeric value.
		PlayerGameSetting.SETTING_KEY arg0 = (PlayerGameSetting.SETTING_KEY)(int)LuaDLL.lua_tonumber(L, 1);
		LuaScriptMgr.Push(L, arg0);
		// One result, the converted enum, is returned to the Lua caller.
		return 1;
	}

	/// <summary>
	/// Each string becomes a field name in the Lua table registered as
	/// EvteVex.PlayerGameSetting.SETTING_KEY, so renaming an entry breaks scripts that read it.
	/// Every enum member exposed to Lua needs both an entry here and a getter.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("LASTSERVER", new LuaCSFunction(GetLASTSERVER)),
		new LuaMethod("RECENTSERVER", new LuaCSFunction(GetRECENTSERVER)),
		new LuaMethod("LINE", new LuaCSFunction(GetLINE)),
		new LuaMethod("SERVER_USERNAME_PASSWORD", new LuaCSFunction(GetSERVER_USERNAME_PASSWORD)),
		new LuaMethod("NEWCREATEDROLE", new LuaCSFunction(GetNEWCREATEDROLE)),
		new LuaMethod("UNCOMPLETEORDER", new LuaCSFunction(GetUNCOMPLETEORDER)),
		new LuaMethod("CONSUMEWORLDCHATITEM", new LuaCSFunction(GetCONSUMEWORLDCHATITEM)),
		new LuaMethod("TALENTSKILLGROUP1", new LuaCSFunction(GetTALENTSKILLGROUP1)),
		new LuaMethod("TALENTSKILLGROUP2", new LuaCSFunction(GetTALENTSKILLGROUP2)),
		new LuaMethod("TALENTSKILLGROUP3", new LuaCSFunction(GetTALENTSKILLGROUP3)),
		new LuaMethod("AUCTIONOCCUPATION", new LuaCSFunction(GetAUCTIONOCCUPATION)),
		new LuaMethod("BOOTUP_CG", new LuaCSFunction(GetBOOTUP_CG)),
		new LuaMethod("OPERATE_DATA", new LuaCSFunction(GetOPERATE_DATA)),
		new LuaMethod("GAMESETTING", new LuaCSFunction(GetGAMESETTING)),
		new LuaMethod("FIRSTOPENAPP", new LuaCSFunction(GetFIRSTOPENAPP)),
		new LuaMethod("IntToEnum", new LuaCSFunction(IntToEnum)),
	};
}
