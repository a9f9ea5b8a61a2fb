/// <summary>
/// Exposes the EvteVex.SDKMan type to Lua scripts through the LuaInterface binding. Register builds
/// one table that maps Lua names to static callbacks and a second table of field getters and
/// setters, then hands both to LuaScriptMgr.RegisterLib under "EvteVex.SDKMan". Most method
/// callbacks follow one shape: check the stack size, take the SDKMan receiver from slot 1, read the
/// remaining arguments in order from slot 2, call the matching SDKMan member, and push its result
/// if it has one. Each callback returns the count of values it pushed, and the try/catch callbacks
/// turn exceptions into Lua errors. Register must run on a Lua state before scripts there can use
/// the module.
/// </summary>
public class SDKManWrap
{
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs a Lua-visible name with a static callback of this class, and Lua calls
		// land in the callbacks below. The names match the C# methods except "New", which maps to
		// _CreateSDKMan, so a script writes SDKMan.New() to build an instance. A member added to
		// SDKMan is not reachable from Lua until it has an entry here and a matching callback
		// below.
		LuaInterface.LuaMethod[] array = new LuaInterface.LuaMethod[]
		{
			new LuaInterface.LuaMethod("ClearDataBeforeReboot", new LuaInterface.LuaCSFunction(SDKManWrap.ClearDataBeforeReboot)),
			new LuaInterface.LuaMethod("CreateMonyment", new LuaInterface.LuaCSFunction(SDKManWrap.CreateMonyment)),
			new LuaInterface.LuaMethod("OnCallback", new LuaInterface.LuaCSFunction(SDKManWrap.OnCallback)),
			new LuaInterface.LuaMethod("Init", new LuaInterface.LuaCSFunction(SDKManWrap.Init)),
			new LuaInterface.LuaMethod("ChangeRoleLogin", new LuaInterface.LuaCSFunction(SDKManWrap.ChangeRoleLogin)),
			new LuaInterface.LuaMethod("OnEnterForeground", new LuaInterface.LuaCSFunction(SDKManWrap.OnEnterForeground)),
			new LuaInterface.LuaMethod("InitPush", new LuaInterface.LuaCSFunction(SDKManWrap.InitPush)),
			new LuaInterface.LuaMethod("ReadChannelFile", new LuaInterface.LuaCSFunction(SDKManWrap.ReadChannelFile)),
			new LuaInterface.LuaMethod("get_uft8", new LuaInterface.LuaCSFunction(SDKManWrap.get_uft8)),
			new LuaInterface.LuaMethod("InitSdkInfoOnBoot", new LuaInterface.LuaCSFunction(SDKManWrap.InitSdkInfoOnBoot)),
			new LuaInterface.LuaMethod("Login", new LuaInterface.LuaCSFunction(SDKManWrap.Login)),
			new LuaInterface.LuaMethod("Quit", new LuaInterface.LuaCSFunction(SDKManWrap.Quit)),
			new LuaInterface.LuaMethod("OpenClientDownloadURL", new LuaInterface.LuaCSFunction(SDKManWrap.OpenClientDownloadURL)),
			new LuaInterface.LuaMethod("SetupSDK", new LuaInterface.LuaCSFunction(SDKManWrap.SetupSDK)),
			new LuaInterface.LuaMethod("GetSDKCode", new LuaInterface.LuaCSFunction(SDKManWrap.GetSDKCode)),
			new LuaInterface.LuaMethod("MonyMM", new LuaInterface.LuaCSFunction(SDKManWrap.MonyMM)),
			new LuaInterface.LuaMethod("MonyMMInfo", new LuaInterface.LuaCSFunction(SDKManWrap.MonyMMInfo)),
			new LuaInterface.LuaMethod("UpdateRoleInfo", new LuaInterface.LuaCSFunction(SDKManWrap.UpdateRoleInfo)),
			new LuaInterface.LuaMethod("freeLogin", new LuaInterface.LuaCSFunction(SDKManWrap.freeLogin)),
			new LuaInterface.LuaMethod("showCustom", new LuaInterface.LuaCSFunction(SDKManWrap.showCustom)),
			new LuaInterface.LuaMethod("showFloatMenu", new LuaInterface.LuaCSFunction(SDKManWrap.showFloatMenu)),
			new LuaInterface.LuaMethod("SubmitGameData", new LuaInterface.LuaCSFunction(SDKManWrap.SubmitGameData)),
			new LuaInterface.LuaMethod("InitGameServerConfig", new LuaInterface.LuaCSFunction(SDKManWrap.InitGameServerConfig)),
			new LuaInterface.LuaMethod("CheckCanLoginBySdk", new LuaInterface.LuaCSFunction(SDKManWrap.CheckCanLoginBySdk)),
			new LuaInterface.LuaMethod("CreateFlowView", new LuaInterface.LuaCSFunction(SDKManWrap.CreateFlowView)),
			new LuaInterface.LuaMethod("IsCanControlFlowView", new LuaInterface.LuaCSFunction(SDKManWrap.IsCanControlFlowView)),
			new LuaInterface.LuaMethod("RemoveFlowView", new LuaInterface.LuaCSFunction(SDKManWrap.RemoveFlowView)),
			new LuaInterface.LuaMethod("closeFloatMenu", new LuaInterface.LuaCSFunction(SDKManWrap.closeFloatMenu)),
			new LuaInterface.LuaMethod("IsShowUserCenter", new LuaInterface.LuaCSFunction(SDKManWrap.IsShowUserCenter)),
			new LuaInterface.LuaMethod("EnterUserCenter", new LuaInterface.LuaCSFunction(SDKManWrap.EnterUserCenter)),
			new LuaInterface.LuaMethod("canOpenBBS", new LuaInterface.LuaCSFunction(SDKManWrap.canOpenBBS)),
			new LuaInterface.LuaMethod("showBBS", new LuaInterface.LuaCSFunction(SDKManWrap.showBBS)),
			new LuaInterface.LuaMethod("hasYSDKVPlayer", new LuaInterface.LuaCSFunction(SDKManWrap.hasYSDKVPlayer)),
			new LuaInterface.LuaMethod("showYSDKVPlayer", new LuaInterface.LuaCSFunction(SDKManWrap.showYSDKVPlayer)),
			new LuaInterface.LuaMethod("hasGameServerCostomService", new LuaInterface.LuaCSFunction(SDKManWrap.hasGameServerCostomService)),
			new LuaInterface.LuaMethod("gameServerCostomService", new LuaInterface.LuaCSFunction(SDKManWrap.gameServerCostomService)),
			new LuaInterface.LuaMethod("Other", new LuaInterface.LuaCSFunction(SDKManWrap.Other)),
			new LuaInterface.LuaMethod("HasAntiAddictionQuery", new LuaInterface.LuaCSFunction(SDKManWrap.HasAntiAddictionQuery)),
			new LuaInterface.LuaMethod("AntiAddictionQuery", new LuaInterface.LuaCSFunction(SDKManWrap.AntiAddictionQuery)),
			new LuaInterface.LuaMethod("HasShare", new LuaInterface.LuaCSFunction(SDKManWrap.HasShare)),
			new LuaInterface.LuaMethod("Share", new LuaInterface.LuaCSFunction(SDKManWrap.Share)),
			new LuaInterface.LuaMethod("LogOut", new LuaInterface.LuaCSFunction(SDKManWrap.LogOut)),
			new LuaInterface.LuaMethod("GetAppID", new LuaInterface.LuaCSFunction(SDKManWrap.GetAppID)),
			new LuaInterface.LuaMethod("GetOSVersion", new LuaInterface.LuaCSFunction(SDKManWrap.GetOSVersion)),
			new LuaInterface.LuaMethod("GetSysLanguage", new LuaInterface.LuaCSFunction(SDKManWrap.GetSysLanguage)),
			new LuaInterface.LuaMethod("GetNetworkType", new LuaInterface.LuaCSFunction(SDKManWrap.GetNetworkType)),
			new LuaInterface.LuaMethod("GetIMEI", new LuaInterface.LuaCSFunction(SDKManWrap.GetIMEI)),
			new LuaInterface.LuaMethod("GetMacAddr", new LuaInterface.LuaCSFunction(SDKManWrap.GetMacAddr)),
			new LuaInterface.LuaMethod("GetAdid", new LuaInterface.LuaCSFunction(SDKManWrap.GetAdid)),
			new LuaInterface.LuaMethod("GetIpStr", new LuaInterface.LuaCSFunction(SDKManWrap.GetIpStr)),
			new LuaInterface.LuaMethod("gameServerLogin", new LuaInterface.LuaCSFunction(SDKManWrap.gameServerLogin)),
			new LuaInterface.LuaMethod("roleCreate", new LuaInterface.LuaCSFunction(SDKManWrap.roleCreate)),
			new LuaInterface.LuaMethod("roleLogin", new LuaInterface.LuaCSFunction(SDKManWrap.roleLogin)),
			new LuaInterface.LuaMethod("roleLogout", new LuaInterface.LuaCSFunction(SDKManWrap.roleLogout)),
			new LuaInterface.LuaMethod("setLevel", new LuaInterface.LuaCSFunction(SDKManWrap.setLevel)),
			new LuaInterface.LuaMethod("registDeviceToken", new LuaInterface.LuaCSFunction(SDKManWrap.registDeviceToken)),
			new LuaInterface.LuaMethod("SetEvent", new LuaInterface.LuaCSFunction(SDKManWrap.SetEvent)),
			new LuaInterface.LuaMethod("setEventWithHashMap", new LuaInterface.LuaCSFunction(SDKManWrap.setEventWithHashMap)),
			new LuaInterface.LuaMethod("beginEvent", new LuaInterface.LuaCSFunction(SDKManWrap.beginEvent)),
			new LuaInterface.LuaMethod("endEvent", new LuaInterface.LuaCSFunction(SDKManWrap.endEvent)),
			new LuaInterface.LuaMethod("getVersionName", new LuaInterface.LuaCSFunction(SDKManWrap.getVersionName)),
			new LuaInterface.LuaMethod("getChannelByGameServer", new LuaInterface.LuaCSFunction(SDKManWrap.getChannelByGameServer)),
			new LuaInterface.LuaMethod("getAppIdByGameServer", new LuaInterface.LuaCSFunction(SDKManWrap.getAppIdByGameServer)),
			new LuaInterface.LuaMethod("BuglySetAppChannel", new LuaInterface.LuaCSFunction(SDKManWrap.BuglySetAppChannel)),
			new LuaInterface.LuaMethod("BuglySetAppVersion", new LuaInterface.LuaCSFunction(SDKManWrap.BuglySetAppVersion)),
			new LuaInterface.LuaMethod("BuglySetUserId", new LuaInterface.LuaCSFunction(SDKManWrap.BuglySetUserId)),
			new LuaInterface.LuaMethod("openMIBadge", new LuaInterface.LuaCSFunction(SDKManWrap.openMIBadge)),
			new LuaInterface.LuaMethod("setBadgeModel", new LuaInterface.LuaCSFunction(SDKManWrap.setBadgeModel)),
			new LuaInterface.LuaMethod("addTags", new LuaInterface.LuaCSFunction(SDKManWrap.addTags)),
			new LuaInterface.LuaMethod("deleteTags", new LuaInterface.LuaCSFunction(SDKManWrap.deleteTags)),
			new LuaInterface.LuaMethod("listTags", new LuaInterface.LuaCSFunction(SDKManWrap.listTags)),
			new LuaInterface.LuaMethod("suspendPush", new LuaInterface.LuaCSFunction(SDKManWrap.suspendPush)),
			new LuaInterface.LuaMethod("resumePush", new LuaInterface.LuaCSFunction(SDKManWrap.resumePush)),
			new LuaInterface.LuaMethod("isSuspended", new LuaInterface.LuaCSFunction(SDKManWrap.isSuspended)),
			new LuaInterface.LuaMethod("enableStat", new LuaInterface.LuaCSFunction(SDKManWrap.enableStat)),
			new LuaInterface.LuaMethod("enableDebug", new LuaInterface.LuaCSFunction(SDKManWrap.enableDebug)),
			new LuaInterface.LuaMethod("bindAlias", new LuaInterface.LuaCSFunction(SDKManWrap.bindAlias)),
			new LuaInterface.LuaMethod("unbindAlias", new LuaInterface.LuaCSFunction(SDKManWrap.unbindAlias)),
			new LuaInterface.LuaMethod("OnSettingsChangeForPush", new LuaInterface.LuaCSFunction(SDKManWrap.OnSettingsChangeForPush)),
			new LuaInterface.LuaMethod("OnInGame", new LuaInterface.LuaCSFunction(SDKManWrap.OnInGame)),
			new LuaInterface.LuaMethod("OnQuit", new LuaInterface.LuaCSFunction(SDKManWrap.OnQuit)),
			new LuaInterface.LuaMethod("InitNewPusTags", new LuaInterface.LuaCSFunction(SDKManWrap.InitNewPusTags)),
			new LuaInterface.LuaMethod("GetMetaValue", new LuaInterface.LuaCSFunction(SDKManWrap.GetMetaValue)),
			new LuaInterface.LuaMethod("New", new LuaInterface.LuaCSFunction(SDKManWrap._CreateSDKMan)),
			new LuaInterface.LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(SDKManWrap.GetClassType))
		};
		// Each field gets a getter and an optional setter, and a null setter leaves that field
		// with no write path from Lua. Only SkipLoginIfPossible is given a setter, so an
		// assignment from a script to OS, ChannelName or the OS_* constants has no callback to
		// reach.
		LuaInterface.LuaField[] fields = new LuaInterface.LuaField[]
		{
			new LuaInterface.LuaField("OS_ANDROID", new LuaInterface.LuaCSFunction(SDKManWrap.get_OS_ANDROID), null),
			new LuaInterface.LuaField("OS_IOS", new LuaInterface.LuaCSFunction(SDKManWrap.get_OS_IOS), null),
			new LuaInterface.LuaField("OS_WINDOWS", new LuaInterface.LuaCSFunction(SDKManWrap.get_OS_WINDOWS), null),
			new LuaInterface.LuaField("OS", new LuaInterface.LuaCSFunction(SDKManWrap.get_OS), null),
			new LuaInterface.LuaField("ChannelName", new LuaInterface.LuaCSFunction(SDKManWrap.get_ChannelName), null),
			new LuaInterface.LuaField("ChannelID", new LuaInterface.LuaCSFunction(SDKManWrap.get_ChannelID), null),
			new LuaInterface.LuaField("ClientName", new LuaInterface.LuaCSFunction(SDKManWrap.get_ClientName), null),
			new LuaInterface.LuaField("SkipLoginIfPossible", new LuaInterface.LuaCSFunction(SDKManWrap.get_SkipLoginIfPossible), new LuaInterface.LuaCSFunction(SDKManWrap.set_SkipLoginIfPossible))
		};
		// Registers the method table and field table under the module path EvteVex.SDKMan. The
		// last type argument is handed to the registration helper along with the class type, and
		// the shown code does not use it further.
		EvteVex.LuaScriptMgr.RegisterLib(L, "EvteVex.SDKMan", typeof(EvteVex.SDKMan), array, fields, typeof(EvteVex.Bean<EvteVex.SDKMan>));
	}

	/// <summary>
	/// The attribute marks a static method as callable from native code, which ahead-of-time
	/// compiled runtimes need for delegates handed to the Lua library. Every callback below carries
	/// it for the same reason, and a new callback without it may fail only on such platforms.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSDKMan(System.IntPtr L)
	{
		// A constructor call from Lua must pass no values. lua_gettop returns the stack size, so
		// SDKMan.New() gives 0 and builds an instance, while SDKMan.New(x) gives 1 and falls
		// through to the error.
		if (LuaInterface.LuaDLL.lua_gettop(L) == 0)
		{
			EvteVex.SDKMan obj = new EvteVex.SDKMan();
			EvteVex.LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one result, the new SDKMan, is on the stack.
			return 1;
		}
		// Any nonzero argument count is reported as a Lua error that carries the Lua-side method
		// name rather than _CreateSDKMan.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SDKMan.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the Type object cached in classType at the end of the class, so Lua receives the
		// SDKMan type itself and not an instance.
		EvteVex.LuaScriptMgr.Push(L, SDKManWrap.classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OS_ANDROID(System.IntPtr L)
	{
		// The three OS_* getters push fixed strings and never read the stack. They give the same
		// value whether they are read through an instance or through the class table. Scripts
		// comparing against them must match the text exactly as written.
		EvteVex.LuaScriptMgr.Push(L, "android");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OS_IOS(System.IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, "ios_jailbreak");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OS_WINDOWS(System.IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, "windows");
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_OS(System.IntPtr L)
	{
		// A field read arrives as an index call: slot 1 holds the object being indexed and slot 2
		// the key. GetLuaObject maps slot 1 back to its C# object, and null here means slot 1
		// holds no SDKMan.
		EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (sdkman == null)
		{
			// The error text depends on what was indexed. A Lua table, such as the class table
			// read as SDKMan.OS without an instance, gives "unknown member name"; any other value,
			// nil included, gives the nil-index message.
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name OS");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index OS on a nil value");
			}
		}
		// Unlike the fixed OS_* constants above, this value comes from the instance, so two
		// instances may report different values.
		EvteVex.LuaScriptMgr.Push(L, sdkman.OS);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ChannelName(System.IntPtr L)
	{
		// Uses the same receiver lookup and error split as the OS getter. Only the member name
		// inside the two messages changes, and it must stay in step with the name registered in
		// Register for the error to point at the right field.
		EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (sdkman == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ChannelName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ChannelName on a nil value");
			}
		}
		// Push is picked at compile time from the static type of ChannelName, so changing that
		// member's type in SDKMan changes how Lua receives it.
		EvteVex.LuaScriptMgr.Push(L, sdkman.ChannelName);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ChannelID(System.IntPtr L)
	{
		// Same index-call layout as the other getters: the receiver is in slot 1, and the key in
		// slot 2 is not read because this callback serves only ChannelID.
		EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (sdkman == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ChannelID");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ChannelID on a nil value");
			}
		}
		// The value pushed is whatever ChannelID holds on that instance at the moment of the read;
		// nothing here caches it.
		EvteVex.LuaScriptMgr.Push(L, sdkman.ChannelID);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ClientName(System.IntPtr L)
	{
		// ClientName follows the same receiver lookup and error split, with its own name in both
		// messages.
		EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (sdkman == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ClientName");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ClientName on a nil value");
			}
		}
		// One value is pushed, and the return count of 1 below must match it, or Lua would read
		// the wrong number of results.
		EvteVex.LuaScriptMgr.Push(L, sdkman.ClientName);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SkipLoginIfPossible(System.IntPtr L)
	{
		// The getter for the only writable field. Its receiver handling matches the read-only
		// getters.
		EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (sdkman == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SkipLoginIfPossible");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SkipLoginIfPossible on a nil value");
			}
		}
		// The C# bool reaches Lua as a boolean through the bool overload of Push.
		EvteVex.LuaScriptMgr.Push(L, sdkman.SkipLoginIfPossible);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SkipLoginIfPossible(System.IntPtr L)
	{
		// An assignment such as sdk.SkipLoginIfPossible = true arrives with the object in slot 1,
		// the key in slot 2 and the new value in slot 3.
		EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
		if (sdkman == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SkipLoginIfPossible");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SkipLoginIfPossible on a nil value");
			}
		}
		// The value is therefore read from slot 3, not slot 2. The setter returns 0 because an
		// assignment gives no values back to Lua.
		sdkman.SkipLoginIfPossible = EvteVex.LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearDataBeforeReboot(System.IntPtr L)
	{
		int result;
		try
		{
			// CheckArgsCount counts the receiver as well, so 1 means a call with no arguments,
			// written sdk:ClearDataBeforeReboot() in Lua. The colon form is what places the
			// instance in slot 1.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// GetNetObjectSelf reads the receiver from slot 1. A dot call such as
			// SDKMan.ClearDataBeforeReboot() leaves slot 1 empty and fails the count check above
			// before this line runs.
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.ClearDataBeforeReboot();
			result = 0;
		}
		catch (System.Exception ex)
		{
			// An exception from argument reading or from inside SDKMan becomes a Lua error whose
			// message is the whole ex.ToString() text, stack trace included. The script therefore
			// sees an ordinary Lua error it can catch with pcall.
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateMonyment(System.IntPtr L)
	{
		int result;
		try
		{
			// A count of 4 is the receiver plus three values, as in sdk:CreateMonyment("tag", 12,
			// "name"). Slots 2 to 4 map to shoptag, shopid and rolename in that order.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string shoptag = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			// GetNumber yields a double, and the int cast truncates toward zero: 12.9 becomes 12
			// and -1.5 becomes -1. A fractional id from Lua therefore never reaches SDKMan with
			// its fraction.
			int shopid = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			string rolename = EvteVex.LuaScriptMgr.GetLuaString(L, 4);
			sdkman.CreateMonyment(shoptag, shopid, rolename);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnCallback(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one string. The string from slot 2 is handed to SDKMan.OnCallback
			// unchanged, and nothing is returned to Lua.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string serverParam = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.OnCallback(serverParam);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Init(System.IntPtr L)
	{
		int result;
		try
		{
			// Takes no arguments beyond the receiver. The wrapper imposes no ordering between Init
			// and the other calls; any such order lives in SDKMan.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.Init();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ChangeRoleLogin(System.IntPtr L)
	{
		int result;
		try
		{
			// ChangeRoleLogin takes only the receiver and returns nothing to Lua.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.ChangeRoleLogin();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnEnterForeground(System.IntPtr L)
	{
		int result;
		try
		{
			// OnEnterForeground follows the same no-argument shape. An exception inside it reaches
			// the script as a Lua error, as described at ClearDataBeforeReboot.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.OnEnterForeground();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int InitPush(System.IntPtr L)
	{
		int result;
		try
		{
			// InitPush takes only the receiver. The push-related calls further down (tags,
			// aliases, suspend and resume) are separate entries, and this wrapper does not call
			// them in any order.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.InitPush();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ReadChannelFile(System.IntPtr L)
	{
		int result;
		try
		{
			// ReadChannelFile takes only the receiver and pushes nothing. Any channel data it
			// loads is read back through the ChannelName and ChannelID fields or other getters,
			// not through this call's return.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.ReadChannelFile();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_uft8(System.IntPtr L)
	{
		int result;
		try
		{
			// get_uft8 is static on SDKMan, so no receiver is fetched and slot 1 already holds the
			// string. The Lua call is SDKMan.get_uft8(s) with a dot; sdk:get_uft8(s) would put two
			// values on the stack and fail this count of 1.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			string s = EvteVex.LuaScriptMgr.GetLuaString(L, 1);
			string luaRet = EvteVex.SDKMan.get_uft8(s);
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			// One converted string is pushed, so the callback reports one result.
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int InitSdkInfoOnBoot(System.IntPtr L)
	{
		int result;
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			// The IEnumerator returned by SDKMan is pushed to Lua as an object without being
			// advanced here. Whatever steps it holds depend on the receiver of that object driving
			// it.
			System.Collections.IEnumerator luaRet = sdkman.InitSdkInfoOnBoot();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			// The single pushed value is the enumerator itself, not any value it yields.
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Login(System.IntPtr L)
	{
		int result;
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			// Login also hands back an IEnumerator untouched. A script that discards the return
			// value never drives it from this side.
			System.Collections.IEnumerator luaRet = sdkman.Login();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Quit(System.IntPtr L)
	{
		int result;
		try
		{
			// Quit takes only the receiver. Nothing runs after the SDKMan call except setting the
			// result count.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.Quit();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenClientDownloadURL(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one string, which is passed on as the url argument without any
			// check of its form.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string url = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.OpenClientDownloadURL(url);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetupSDK(System.IntPtr L)
	{
		int result;
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			// SetupSDK is the third member here that returns an IEnumerator, pushed the same way
			// as Login and InitSdkInfoOnBoot.
			System.Collections.IEnumerator luaRet = sdkman.SetupSDK();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetSDKCode(System.IntPtr L)
	{
		int result;
		try
		{
			// One string in and one string out: sdk:GetSDKCode(s) returns a single Lua value, so
			// result is 1 on success and 0 when an error was raised.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string url = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string luaRet = sdkman.GetSDKCode(url);
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MonyMM(System.IntPtr L)
	{
		int result;
		try
		{
			// A count of 11 is the receiver plus ten values. Slots 2 to 11 map to the parameters
			// strictly by position, so a Lua caller that swaps two strings gets no error, only
			// swapped data.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 11);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			// The Lua number arrives as a double and is narrowed to float, which has a 24-bit
			// significand. 6 stays 6, but 16777217 becomes 16777216, and most decimal fractions
			// are rounded again.
			float buyNum = (float)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			string productName = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			string serverId = EvteVex.LuaScriptMgr.GetLuaString(L, 4);
			string account = EvteVex.LuaScriptMgr.GetLuaString(L, 5);
			string productDes = EvteVex.LuaScriptMgr.GetLuaString(L, 6);
			string productId = EvteVex.LuaScriptMgr.GetLuaString(L, 7);
			string roleId = EvteVex.LuaScriptMgr.GetLuaString(L, 8);
			string roleName = EvteVex.LuaScriptMgr.GetLuaString(L, 9);
			string accessToken = EvteVex.LuaScriptMgr.GetLuaString(L, 10);
			string deviceID = EvteVex.LuaScriptMgr.GetLuaString(L, 11);
			sdkman.MonyMM(buyNum, productName, serverId, account, productDes, productId, roleId, roleName, accessToken, deviceID);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MonyMMInfo(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one string, passed to MonyMMInfo under the local name url; the
			// wrapper does not check what the string holds.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string url = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.MonyMMInfo(url);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UpdateRoleInfo(System.IntPtr L)
	{
		int result;
		try
		{
			// Same one-string shape as MonyMMInfo. The string from slot 2 goes to UpdateRoleInfo
			// unchanged.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string url = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.UpdateRoleInfo(url);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int freeLogin(System.IntPtr L)
	{
		int result;
		try
		{
			// freeLogin takes only the receiver and returns nothing, unlike Login above, which
			// returns an enumerator.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.freeLogin();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int showCustom(System.IntPtr L)
	{
		int result;
		try
		{
			// showCustom takes only the receiver.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.showCustom();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int showFloatMenu(System.IntPtr L)
	{
		int result;
		try
		{
			// showFloatMenu takes only the receiver; its counterpart closeFloatMenu is a separate
			// entry with the same shape.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.showFloatMenu();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SubmitGameData(System.IntPtr L)
	{
		int result;
		try
		{
			// A count of 10 is the receiver plus nine strings, taken from slots 2 to 10 in
			// parameter order. level is read as a string like the rest, so SDKMan receives text
			// for every argument.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 10);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string accountID = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string loginName = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			string userID = EvteVex.LuaScriptMgr.GetLuaString(L, 4);
			string roleID = EvteVex.LuaScriptMgr.GetLuaString(L, 5);
			string level = EvteVex.LuaScriptMgr.GetLuaString(L, 6);
			string roleName = EvteVex.LuaScriptMgr.GetLuaString(L, 7);
			string serverID = EvteVex.LuaScriptMgr.GetLuaString(L, 8);
			string serverName = EvteVex.LuaScriptMgr.GetLuaString(L, 9);
			string accessToken = EvteVex.LuaScriptMgr.GetLuaString(L, 10);
			sdkman.SubmitGameData(accountID, loginName, userID, roleID, level, roleName, serverID, serverName, accessToken);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int InitGameServerConfig(System.IntPtr L)
	{
		int result;
		try
		{
			// InitGameServerConfig takes only the receiver and pushes nothing back.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.InitGameServerConfig();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CheckCanLoginBySdk(System.IntPtr L)
	{
		int result;
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			// The bool result is pushed, so a script can test it directly with if
			// sdk:CheckCanLoginBySdk() then.
			bool luaRet = sdkman.CheckCanLoginBySdk();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateFlowView(System.IntPtr L)
	{
		int result;
		try
		{
			// A count of 3 is the receiver plus two strings: slot 2 becomes url and slot 3 becomes
			// content.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string url = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string content = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			sdkman.CreateFlowView(url, content);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IsCanControlFlowView(System.IntPtr L)
	{
		int result;
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			// Returns one boolean to Lua; the count of 1 below matches that single push.
			bool luaRet = sdkman.IsCanControlFlowView();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveFlowView(System.IntPtr L)
	{
		int result;
		try
		{
			// RemoveFlowView takes only the receiver, with no view id, so any choice of which view
			// to remove is made inside SDKMan.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.RemoveFlowView();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int closeFloatMenu(System.IntPtr L)
	{
		int result;
		try
		{
			// closeFloatMenu takes only the receiver.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.closeFloatMenu();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IsShowUserCenter(System.IntPtr L)
	{
		int result;
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			// IsShowUserCenter yields one boolean. EnterUserCenter below is a separate call, and
			// the wrapper does not make one depend on the other.
			bool luaRet = sdkman.IsShowUserCenter();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EnterUserCenter(System.IntPtr L)
	{
		int result;
		try
		{
			// EnterUserCenter takes only the receiver.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.EnterUserCenter();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int canOpenBBS(System.IntPtr L)
	{
		int result;
		try
		{
			// canOpenBBS pushes one boolean. Its pairing with showBBS exists only by name; nothing
			// here links the two.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			bool luaRet = sdkman.canOpenBBS();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int showBBS(System.IntPtr L)
	{
		int result;
		try
		{
			// showBBS takes only the receiver and returns nothing.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.showBBS();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int hasYSDKVPlayer(System.IntPtr L)
	{
		int result;
		try
		{
			// hasYSDKVPlayer pushes the bool that SDKMan returns.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			bool luaRet = sdkman.hasYSDKVPlayer();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int showYSDKVPlayer(System.IntPtr L)
	{
		int result;
		try
		{
			// showYSDKVPlayer takes only the receiver.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.showYSDKVPlayer();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int hasGameServerCostomService(System.IntPtr L)
	{
		int result;
		try
		{
			// hasGameServerCostomService pushes one boolean, and the name is kept exactly as
			// SDKMan spells it, so a script must use the same spelling.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			bool luaRet = sdkman.hasGameServerCostomService();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int gameServerCostomService(System.IntPtr L)
	{
		int result;
		try
		{
			// gameServerCostomService takes only the receiver.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.gameServerCostomService();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Other(System.IntPtr L)
	{
		int result;
		try
		{
			// Other takes only the receiver and pushes nothing.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.Other();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HasAntiAddictionQuery(System.IntPtr L)
	{
		int result;
		try
		{
			// HasAntiAddictionQuery returns one boolean to Lua.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			bool luaRet = sdkman.HasAntiAddictionQuery();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AntiAddictionQuery(System.IntPtr L)
	{
		int result;
		try
		{
			// AntiAddictionQuery takes only the receiver. Any result it produces is not pushed by
			// this callback.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.AntiAddictionQuery();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HasShare(System.IntPtr L)
	{
		int result;
		try
		{
			// HasShare pushes one boolean.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			bool luaRet = sdkman.HasShare();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Share(System.IntPtr L)
	{
		int result;
		try
		{
			// Share takes only the receiver and no content arguments.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.Share();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LogOut(System.IntPtr L)
	{
		int result;
		try
		{
			// LogOut takes only the receiver. roleLogout further down is a separate SDKMan call.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.LogOut();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAppID(System.IntPtr L)
	{
		int result;
		try
		{
			// GetAppID pushes the string SDKMan returns as the single Lua result.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string luaRet = sdkman.GetAppID();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetOSVersion(System.IntPtr L)
	{
		int result;
		try
		{
			// GetOSVersion returns one string. It is separate from the OS field, which is read
			// through the field table rather than called.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string luaRet = sdkman.GetOSVersion();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetSysLanguage(System.IntPtr L)
	{
		int result;
		try
		{
			// GetSysLanguage returns one string to Lua.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string luaRet = sdkman.GetSysLanguage();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetNetworkType(System.IntPtr L)
	{
		int result;
		try
		{
			// GetNetworkType returns one string; the wrapper does not interpret it.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string luaRet = sdkman.GetNetworkType();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetIMEI(System.IntPtr L)
	{
		int result;
		try
		{
			// GetIMEI pushes the string from SDKMan unchanged as one result.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string luaRet = sdkman.GetIMEI();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetMacAddr(System.IntPtr L)
	{
		int result;
		try
		{
			// GetMacAddr returns one string.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string luaRet = sdkman.GetMacAddr();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAdid(System.IntPtr L)
	{
		int result;
		try
		{
			// GetAdid returns one string.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string luaRet = sdkman.GetAdid();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetIpStr(System.IntPtr L)
	{
		int result;
		try
		{
			// GetIpStr returns one string.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string luaRet = sdkman.GetIpStr();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int gameServerLogin(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one string, passed to gameServerLogin unchanged.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string text = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.gameServerLogin(text);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int roleCreate(System.IntPtr L)
	{
		int result;
		try
		{
			// A count of 5 is the receiver plus four strings from slots 2 to 5, passed to
			// roleCreate by position as text to text4.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 5);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string text = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string text2 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			string text3 = EvteVex.LuaScriptMgr.GetLuaString(L, 4);
			string text4 = EvteVex.LuaScriptMgr.GetLuaString(L, 5);
			sdkman.roleCreate(text, text2, text3, text4);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int roleLogin(System.IntPtr L)
	{
		int result;
		try
		{
			// A count of 6 is the receiver plus five strings. roleLogin takes one more string than
			// roleCreate, so reusing the roleCreate argument list from Lua fails the count check.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 6);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string text = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string text2 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			string text3 = EvteVex.LuaScriptMgr.GetLuaString(L, 4);
			string text4 = EvteVex.LuaScriptMgr.GetLuaString(L, 5);
			string text5 = EvteVex.LuaScriptMgr.GetLuaString(L, 6);
			sdkman.roleLogin(text, text2, text3, text4, text5);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int roleLogout(System.IntPtr L)
	{
		int result;
		try
		{
			// roleLogout takes only the receiver.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.roleLogout();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int setLevel(System.IntPtr L)
	{
		int result;
		try
		{
			// setLevel receives the level as a string from slot 2, not as a number.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string text = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.setLevel(text);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int registDeviceToken(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one string, passed as the device token.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string text = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.registDeviceToken(text);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetEvent(System.IntPtr L)
	{
		// SetEvent has three overloads on SDKMan, so this callback dispatches by stack size and
		// argument types instead of calling CheckArgsCount.
		int num = LuaInterface.LuaDLL.lua_gettop(L);
		int result;
		if (num == 2)
		{
			// With two values the second is converted to GAMESERVER_EVENT by GetNetObject. This
			// branch checks no types beyond that conversion.
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			EvteVex.GAMESERVER_EVENT gameEvent = (EvteVex.GAMESERVER_EVENT)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(EvteVex.GAMESERVER_EVENT));
			sdkman.SetEvent(gameEvent);
			result = 0;
		}
		else if (num == 3 && EvteVex.LuaScriptMgr.CheckTypes(L, 1, new System.Type[]
		{
			typeof(EvteVex.SDKMan),
			typeof(string),
			typeof(string)
		}))
		{
			// This branch runs when three values match SDKMan, string, string from slot 1. It is
			// tested before the string/int branch, so a third argument that passes both type
			// checks goes to the two-string overload.
			EvteVex.SDKMan sdkman2 = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			// GetString is used here, where the other callbacks use GetLuaString.
			string @string = EvteVex.LuaScriptMgr.GetString(L, 2);
			string string2 = EvteVex.LuaScriptMgr.GetString(L, 3);
			sdkman2.SetEvent(@string, string2);
			result = 0;
		}
		else if (num == 3 && EvteVex.LuaScriptMgr.CheckTypes(L, 1, new System.Type[]
		{
			typeof(EvteVex.SDKMan),
			typeof(string),
			typeof(int)
		}))
		{
			// This branch runs only when the string/string test failed and the third slot matches
			// int.
			EvteVex.SDKMan sdkman3 = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string string3 = EvteVex.LuaScriptMgr.GetString(L, 2);
			// lua_tonumber gives a double, and the cast truncates toward zero, so 4.9 arrives as 4
			// and -2.7 as -2.
			int num2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
			sdkman3.SetEvent(string3, num2);
			result = 0;
		}
		else
		{
			// Any other shape is rejected: one value, four values, or three values matching
			// neither type list.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SDKMan.SetEvent");
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int setEventWithHashMap(System.IntPtr L)
	{
		int result;
		try
		{
			// A count of 3 is the receiver, an event id and values. values is one string, so any
			// key-value structure must already be encoded in it by the Lua caller.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string eventID = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string values = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			sdkman.setEventWithHashMap(eventID, values);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int beginEvent(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus an event id string. The wrapper does not track begun events, so
			// matching endEvent calls are up to the script and SDKMan.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string eventId = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.beginEvent(eventId);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int endEvent(System.IntPtr L)
	{
		int result;
		try
		{
			// A count of 3 is the receiver, the event id and a values string; unlike beginEvent,
			// this call carries the values.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string eventId = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string values = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			sdkman.endEvent(eventId, values);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getVersionName(System.IntPtr L)
	{
		int result;
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			// getVersionName returns one string to Lua.
			string luaRet = sdkman.getVersionName();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getChannelByGameServer(System.IntPtr L)
	{
		int result;
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			// getChannelByGameServer returns one string. It is separate from the ChannelName and
			// ChannelID fields read through the field table.
			string luaRet = sdkman.getChannelByGameServer();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int getAppIdByGameServer(System.IntPtr L)
	{
		int result;
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			// getAppIdByGameServer returns one string, separate from GetAppID above.
			string luaRet = sdkman.getAppIdByGameServer();
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int BuglySetAppChannel(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one string, passed on as appChannel.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string appChannel = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.BuglySetAppChannel(appChannel);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int BuglySetAppVersion(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one string, passed on as appVersion.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string appVersion = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.BuglySetAppVersion(appVersion);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int BuglySetUserId(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one string, passed on as inUser.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string inUser = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.BuglySetUserId(inUser);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int openMIBadge(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one value read with GetBoolean and passed as open.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			bool open = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			sdkman.openMIBadge(open);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int setBadgeModel(System.IntPtr L)
	{
		int result;
		try
		{
			// Same boolean shape as openMIBadge; slot 2 becomes occupy.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			bool occupy = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			sdkman.setBadgeModel(occupy);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int addTags(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one string. Several tags, if any, must be packed into that single
			// string by the Lua caller.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string userTags = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.addTags(userTags);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int deleteTags(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one string naming what to delete, passed on as tagToDel.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string tagToDel = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.deleteTags(tagToDel);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int listTags(System.IntPtr L)
	{
		int result;
		try
		{
			// listTags takes only the receiver and pushes nothing, so any list it produces does
			// not reach Lua through this callback.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.listTags();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int suspendPush(System.IntPtr L)
	{
		int result;
		try
		{
			// suspendPush takes only the receiver.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.suspendPush();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int resumePush(System.IntPtr L)
	{
		int result;
		try
		{
			// resumePush takes only the receiver; the wrapper keeps no suspended state of its own
			// between this call and suspendPush.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.resumePush();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int isSuspended(System.IntPtr L)
	{
		int result;
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.isSuspended();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int enableStat(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one boolean from slot 2, passed as enabled.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			bool enabled = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			sdkman.enableStat(enabled);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int enableDebug(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one boolean, passed as bl.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			bool bl = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			sdkman.enableDebug(bl);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int bindAlias(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus one alias string.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string alias = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.bindAlias(alias);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int unbindAlias(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus the alias to remove. It is a separate string, so the script must
			// pass the same text it gave to bindAlias.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string aliasToDel = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			sdkman.unbindAlias(aliasToDel);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnSettingsChangeForPush(System.IntPtr L)
	{
		int result;
		try
		{
			// OnSettingsChangeForPush takes only the receiver.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.OnSettingsChangeForPush();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnInGame(System.IntPtr L)
	{
		int result;
		try
		{
			// OnInGame takes only the receiver and returns nothing.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.OnInGame();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnQuit(System.IntPtr L)
	{
		int result;
		try
		{
			// OnQuit takes only the receiver. It is a separate SDKMan call from Quit above.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			sdkman.OnQuit();
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int InitNewPusTags(System.IntPtr L)
	{
		int result;
		try
		{
			// A count of 3 is the receiver, an alias string and a tags string, which go to
			// InitNewPusTags in that order.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string alias = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string tags = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			sdkman.InitNewPusTags(alias, tags);
			result = 0;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetMetaValue(System.IntPtr L)
	{
		int result;
		try
		{
			// The receiver plus a key string. The one string SDKMan returns for that key is pushed
			// as the single result.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.SDKMan sdkman = (EvteVex.SDKMan)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMan");
			string key = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string luaRet = sdkman.GetMetaValue(key);
			EvteVex.LuaScriptMgr.Push(L, luaRet);
			result = 1;
		}
		catch (System.Exception ex)
		{
			LuaInterface.LuaDLL.luaL_error(L, ex.ToString());
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Cached once at class load and pushed by GetClassType.
	/// </summary>
	private static System.Type classType = typeof(EvteVex.SDKMan);
}
