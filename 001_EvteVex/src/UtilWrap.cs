/// <summary>
/// Exposes the static members of EvteVex.Util to Lua scripts as the library EvteVex.Util. Register
/// binds each Lua name to one static wrapper. Each wrapper reads its arguments from the Lua stack
/// by slot, where slot 1 is the first argument, converts them with the LuaScriptMgr getters, calls
/// the matching Util member, pushes any results and returns how many values it pushed. Most method
/// wrappers fix the argument count with CheckArgsCount and turn any exception into a Lua error
/// carrying the exception text. _CreateUtil and Attatch instead pick a path from lua_gettop, and
/// CallMethod accepts a variable tail of arguments. IgnoreLayer, CameraCastLayer and ClickCastLayer
/// can be read and written from Lua, isApplePlatform can only be read, and the only state held here
/// is the static classType.
/// </summary>
public class UtilWrap
{
	/// <summary>
	/// Must run against the Lua state L before any script indexes EvteVex.Util. The method table
	/// maps Lua names to the static wrappers below. The field table pairs a getter with a setter
	/// for each field, and a null setter, as for isApplePlatform, leaves that field with no write
	/// path from Lua.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Registers every wrapper below as the Lua library "EvteVex.Util". The method and
		// field names are the exact keys that scripts index, so renaming an entry breaks every
		// script that calls it, even when the C# function keeps its name.
		EvteVex.LuaScriptMgr.RegisterLib(L, "EvteVex.Util", typeof(EvteVex.Util), 
		new LuaInterface.LuaMethod[] {
		new LuaInterface.LuaMethod("Attatch", new LuaInterface.LuaCSFunction(Attatch)),
		new LuaInterface.LuaMethod("GameObjectInstantiate", new LuaInterface.LuaCSFunction(GameObjectInstantiate)),
		new LuaInterface.LuaMethod("AddChild", new LuaInterface.LuaCSFunction(AddChild)),
		new LuaInterface.LuaMethod("AddChildWithSelfParent", new LuaInterface.LuaCSFunction(AddChildWithSelfParent)),
		new LuaInterface.LuaMethod("AddChildWithPosAndScale", new LuaInterface.LuaCSFunction(AddChildWithPosAndScale)),
		new LuaInterface.LuaMethod("AddChildWithSelfParentPosAndScale", new LuaInterface.LuaCSFunction(AddChildWithSelfParentPosAndScale)),
		new LuaInterface.LuaMethod("CreateScrollViewItems", new LuaInterface.LuaCSFunction(CreateScrollViewItems)),
		new LuaInterface.LuaMethod("CompareArray", new LuaInterface.LuaCSFunction(CompareArray)),
		new LuaInterface.LuaMethod("InputInterfaceClickType", new LuaInterface.LuaCSFunction(InputInterfaceClickType)),
		new LuaInterface.LuaMethod("FindParentDepth", new LuaInterface.LuaCSFunction(FindParentDepth)),
		new LuaInterface.LuaMethod("FindChildBreadth", new LuaInterface.LuaCSFunction(FindChildBreadth)),
		new LuaInterface.LuaMethod("FindChild", new LuaInterface.LuaCSFunction(FindChild)),
		new LuaInterface.LuaMethod("TraverseSetGameObjectLayer", new LuaInterface.LuaCSFunction(TraverseSetGameObjectLayer)),
		new LuaInterface.LuaMethod("FindChildComponent", new LuaInterface.LuaCSFunction(FindChildComponent)),
		new LuaInterface.LuaMethod("GetGroundHeight", new LuaInterface.LuaCSFunction(GetGroundHeight)),
		new LuaInterface.LuaMethod("GetGroundPos", new LuaInterface.LuaCSFunction(GetGroundPos)),
		new LuaInterface.LuaMethod("GetGroundPosNormal", new LuaInterface.LuaCSFunction(GetGroundPosNormal)),
		new LuaInterface.LuaMethod("GetActorGroundPos", new LuaInterface.LuaCSFunction(GetActorGroundPos)),
		new LuaInterface.LuaMethod("CreateGameObject", new LuaInterface.LuaCSFunction(CreateGameObject)),
		new LuaInterface.LuaMethod("FormatAssetBundleFilePath", new LuaInterface.LuaCSFunction(FormatAssetBundleFilePath)),
		new LuaInterface.LuaMethod("FormatAssetbundleFullPath", new LuaInterface.LuaCSFunction(FormatAssetbundleFullPath)),
		new LuaInterface.LuaMethod("setToggleTab", new LuaInterface.LuaCSFunction(setToggleTab)),
		new LuaInterface.LuaMethod("getPlayerIcon", new LuaInterface.LuaCSFunction(getPlayerIcon)),
		new LuaInterface.LuaMethod("GetIdxByBattleCamp", new LuaInterface.LuaCSFunction(GetIdxByBattleCamp)),
		new LuaInterface.LuaMethod("GetBattleCampByIdx", new LuaInterface.LuaCSFunction(GetBattleCampByIdx)),
		new LuaInterface.LuaMethod("LuaPath", new LuaInterface.LuaCSFunction(LuaPath)),
		new LuaInterface.LuaMethod("GetExternalDataPath", new LuaInterface.LuaCSFunction(GetExternalDataPath)),
		new LuaInterface.LuaMethod("GetExternalDataFolder", new LuaInterface.LuaCSFunction(GetExternalDataFolder)),
		new LuaInterface.LuaMethod("GetLocalFilePath", new LuaInterface.LuaCSFunction(GetLocalFilePath)),
		new LuaInterface.LuaMethod("GetClientConfFile", new LuaInterface.LuaCSFunction(GetClientConfFile)),
		new LuaInterface.LuaMethod("GetDependMergePath", new LuaInterface.LuaCSFunction(GetDependMergePath)),
		new LuaInterface.LuaMethod("GetExternalGvoiceFolder", new LuaInterface.LuaCSFunction(GetExternalGvoiceFolder)),
		new LuaInterface.LuaMethod("ExternalUILocaleFolders", new LuaInterface.LuaCSFunction(ExternalUILocaleFolders)),
		new LuaInterface.LuaMethod("GetExternalMP4Folder", new LuaInterface.LuaCSFunction(GetExternalMP4Folder)),
		new LuaInterface.LuaMethod("GetExternalLogFolder", new LuaInterface.LuaCSFunction(GetExternalLogFolder)),
		new LuaInterface.LuaMethod("CheckObjIsNull", new LuaInterface.LuaCSFunction(CheckObjIsNull)),
		new LuaInterface.LuaMethod("CheckEnvironment", new LuaInterface.LuaCSFunction(CheckEnvironment)),
		new LuaInterface.LuaMethod("md5file", new LuaInterface.LuaCSFunction(md5file)),
		new LuaInterface.LuaMethod("CallMethod", new LuaInterface.LuaCSFunction(CallMethod)),
		new LuaInterface.LuaMethod("GetTargetPos", new LuaInterface.LuaCSFunction(GetTargetPos)),
		new LuaInterface.LuaMethod("GetTargetPosAndRad", new LuaInterface.LuaCSFunction(GetTargetPosAndRad)),
		new LuaInterface.LuaMethod("GetTargetPosById", new LuaInterface.LuaCSFunction(GetTargetPosById)),
		new LuaInterface.LuaMethod("GetActorGameObject", new LuaInterface.LuaCSFunction(GetActorGameObject)),
		new LuaInterface.LuaMethod("GetNameColor", new LuaInterface.LuaCSFunction(GetNameColor)),
		new LuaInterface.LuaMethod("CleanCache", new LuaInterface.LuaCSFunction(CleanCache)),
		new LuaInterface.LuaMethod("SetGameObjectScale", new LuaInterface.LuaCSFunction(SetGameObjectScale)),
		new LuaInterface.LuaMethod("parseDictToJson", new LuaInterface.LuaCSFunction(parseDictToJson)),
		new LuaInterface.LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateUtil)),
		new LuaInterface.LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		}, 
		new LuaInterface.LuaField[] {
		new LuaInterface.LuaField("IgnoreLayer", new LuaInterface.LuaCSFunction(get_IgnoreLayer), new LuaInterface.LuaCSFunction(set_IgnoreLayer)),
		new LuaInterface.LuaField("CameraCastLayer", new LuaInterface.LuaCSFunction(get_CameraCastLayer), new LuaInterface.LuaCSFunction(set_CameraCastLayer)),
		new LuaInterface.LuaField("ClickCastLayer", new LuaInterface.LuaCSFunction(get_ClickCastLayer), new LuaInterface.LuaCSFunction(set_ClickCastLayer)),
		new LuaInterface.LuaField("isApplePlatform", new LuaInterface.LuaCSFunction(get_isApplePlatform), null),
		}, typeof(object));
	}
	
	/// <summary>
	/// Every entry point here is a static method with this attribute because native Lua code calls
	/// it through a LuaCSFunction pointer. On ahead-of-time compiled Mono targets, such
	/// native-to-managed callbacks need the attribute to be callable.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateUtil(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments the script passed, because a called function's
		// stack holds only its arguments when it starts.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		// Only the zero-argument form is accepted. Util.New(x) with any argument falls through to
		// the error below.
		if (count == 0)
		{
			EvteVex.Util obj = new EvteVex.Util();
			// The new instance is the single result, and returning 1 tells Lua how many values on
			// top of the stack are results.
			EvteVex.LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// Raises a Lua error with this message. The return 0 that follows satisfies the int
		// signature.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Util.New");
		return 0;
	}
	
	/// <summary>
	/// GetClassType
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached Type from the static classType field. Any arguments the script passes
		// are left unread and do not cause an error.
		EvteVex.LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IgnoreLayer(System.IntPtr L)
	{
		// Called when a script reads EvteVex.Util.IgnoreLayer. It pushes the current static value,
		// so a change made from C# shows on the next read.
		EvteVex.LuaScriptMgr.Push(L, EvteVex.Util.IgnoreLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CameraCastLayer(System.IntPtr L)
	{
		// Same pattern as get_IgnoreLayer: the live static value is pushed on each read.
		EvteVex.LuaScriptMgr.Push(L, EvteVex.Util.CameraCastLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ClickCastLayer(System.IntPtr L)
	{
		// Same pattern as get_IgnoreLayer, pushing the current ClickCastLayer value.
		EvteVex.LuaScriptMgr.Push(L, EvteVex.Util.ClickCastLayer);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_isApplePlatform(System.IntPtr L)
	{
		// isApplePlatform is registered with this getter and a null setter, so scripts can read it
		// but have no registered path to assign it.
		EvteVex.LuaScriptMgr.Push(L, EvteVex.Util.isApplePlatform);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IgnoreLayer(System.IntPtr L)
	{
		// Slot 3 holds the assigned value, after the indexed object and the key. The int cast
		// drops the fraction toward zero, so assigning 8.9 stores 8 and assigning -2.5 stores -2.
		EvteVex.Util.IgnoreLayer = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CameraCastLayer(System.IntPtr L)
	{
		// Same slot-3 rule and truncation as set_IgnoreLayer; assigning 3.99 stores 3.
		EvteVex.Util.CameraCastLayer = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ClickCastLayer(System.IntPtr L)
	{
		// Same slot-3 rule and truncation as set_IgnoreLayer.
		EvteVex.Util.ClickCastLayer = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Attatch(System.IntPtr L)
	{
		// The overload is chosen from the argument count alone. The values in each slot are not
		// inspected to pick a path, only converted once a path is chosen.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		// Three arguments select the overload that takes three GameObjects, read from slots 1 to 3
		// in order.
		if (count == 3)
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject arg2 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
			EvteVex.Util.Attatch(arg0, arg1, arg2);
			// Returns 0 because this overload gives no result back to Lua.
			return 0;
		}
		else if (count == 4)
		{
			// Four arguments select the overload that takes two GameObjects followed by two
			// strings, read from slots 3 and 4.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			string arg2 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			string arg3 = EvteVex.LuaScriptMgr.GetLuaString(L, 4);
			EvteVex.Util.Attatch(arg0, arg1, arg2, arg3);
			return 0;
		}
		
		// Any count other than 3 or 4, including 0, ends here as a Lua error. This wrapper has no
		// try block, so an exception thrown inside either overload is not caught here.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: Util.Attatch");
		return 0;
	}

	/// <summary>
	/// Instantiate object
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GameObjectInstantiate(System.IntPtr L)
	{
		// Every exception from reading arguments or from the Util call is caught below and
		// re-raised as a Lua error. The script therefore sees the failure as an ordinary Lua
		// error.
		try
		{
			// Exactly one argument is expected, and the count is checked before any slot is read.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// GetUnityObject returns the value in slot 1. The explicit cast throws
			// InvalidCastException when a non-null object of another type is returned, and the
			// catch reports that failure.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject o = EvteVex.Util.GameObjectInstantiate(arg0);
			// The object returned by the Util call is pushed as the single result.
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			// e.ToString() includes the exception type, message and stack trace, so the Lua error
			// text names the C# call site that failed.
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Add child
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddChild(System.IntPtr L)
	{
		try
		{
			// Four arguments: two objects in slots 1 and 2, then two flags in slots 3 and 4,
			// passed to Util.AddChild in that order.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			bool arg2 = EvteVex.LuaScriptMgr.GetBoolean(L, 3);
			bool arg3 = EvteVex.LuaScriptMgr.GetBoolean(L, 4);
			// The GameObject returned by the Util call is what gets pushed, so the script receives
			// the Util call's return value.
			UnityEngine.GameObject o = EvteVex.Util.AddChild(arg0, arg1, arg2, arg3);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Add child with users parent
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddChildWithSelfParent(System.IntPtr L)
	{
		try
		{
			// Three arguments: one object in slot 1 followed by two flags. Unlike AddChild, no
			// second GameObject is passed.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			bool arg1 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			bool arg2 = EvteVex.LuaScriptMgr.GetBoolean(L, 3);
			UnityEngine.GameObject o = EvteVex.Util.AddChildWithSelfParent(arg0, arg1, arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Add child
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddChildWithPosAndScale(System.IntPtr L)
	{
		try
		{
			// Fourteen arguments: two objects, two flags, then ten numbers in slots 5 to 14.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 14);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
			bool arg2 = EvteVex.LuaScriptMgr.GetBoolean(L, 3);
			bool arg3 = EvteVex.LuaScriptMgr.GetBoolean(L, 4);
			// Each number is narrowed to float by the cast, so a value such as 0.1 keeps only
			// about seven significant digits.
			float arg4 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 5);
			float arg5 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 6);
			float arg6 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 7);
			float arg7 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 8);
			float arg8 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 9);
			float arg9 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 10);
			float arg10 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 11);
			float arg11 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 12);
			float arg12 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 13);
			float arg13 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 14);
			// The ten numbers are passed strictly by slot order as arg4 to arg13. A Lua caller
			// that swaps two of them gets no error, only different values.
			UnityEngine.GameObject o = EvteVex.Util.AddChildWithPosAndScale(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

    /// <summary>
    /// Add child with users parent
    /// </summary>
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int AddChildWithSelfParentPosAndScale(System.IntPtr L)
    {
        try
        {
            // Thirteen arguments, in the same layout as AddChildWithPosAndScale without the second
            // object. The ten numbers therefore sit in slots 4 to 13.
            EvteVex.LuaScriptMgr.CheckArgsCount(L, 13);
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
            bool arg1 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
            bool arg2 = EvteVex.LuaScriptMgr.GetBoolean(L, 3);
            float arg3 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 4);
            float arg4 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 5);
            float arg5 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 6);
            float arg6 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 7);
            float arg7 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 8);
            float arg8 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 9);
            float arg9 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 10);
            float arg10 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 11);
            float arg11 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 12);
            float arg12 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 13);
            // As in AddChildWithPosAndScale, the numbers reach the Util call in slot order with no
            // checking of their meaning.
            UnityEngine.GameObject o = EvteVex.Util.AddChildWithSelfParentPosAndScale(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12);
            EvteVex.LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (System.Exception e)
        {
            LuaInterface.LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateScrollViewItems(System.IntPtr L)
	{
		try
		{
			// Five arguments are required, and this wrapper returns nothing to Lua.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 5);
			UIGrid arg0 = (UIGrid)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UIGrid));
			// Slot 2 must hold a .NET List<GameObject> object. GetNetObject returns the stored
			// object, and the cast throws for any other non-null type, which the catch reports.
			System.Collections.Generic.List<UnityEngine.GameObject> arg1 = (System.Collections.Generic.List<UnityEngine.GameObject>)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
			UnityEngine.GameObject arg2 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
			// The number in slot 4 is truncated toward zero, so 3.7 becomes 3.
			int arg3 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			bool arg4 = EvteVex.LuaScriptMgr.GetBoolean(L, 5);
			EvteVex.Util.CreateScrollViewItems(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Compare array
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CompareArray(System.IntPtr L)
	{
		try
		{
			// Two arguments, each converted to a byte array by GetArrayNumber<byte> before the
			// comparison.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			byte[] arg0 = EvteVex.LuaScriptMgr.GetArrayNumber<byte>(L, 1);
			byte[] arg1 = EvteVex.LuaScriptMgr.GetArrayNumber<byte>(L, 2);
			bool o = EvteVex.Util.CompareArray(arg0, arg1);
			// The comparison gives one bool, which is pushed as the only result.
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Return input interface click type
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InputInterfaceClickType(System.IntPtr L)
	{
		try
		{
			// The count check expects zero arguments.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 0);
			int o = EvteVex.Util.InputInterfaceClickType();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Find parent with by name
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindParentDepth(System.IntPtr L)
	{
		try
		{
			// Slot 1 is the starting object and slot 2 the name string. The Util call's result is
			// pushed as one value.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.GameObject o = EvteVex.Util.FindParentDepth(arg0, arg1);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Find child breadth with by name
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindChildBreadth(System.IntPtr L)
	{
		try
		{
			// Same argument layout as FindParentDepth: an object in slot 1 and a name string in
			// slot 2.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.GameObject o = EvteVex.Util.FindChildBreadth(arg0, arg1);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Find child by name
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindChild(System.IntPtr L)
	{
		try
		{
			// Same object-and-name layout as FindParentDepth and FindChildBreadth. Only the Util
			// method called differs.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.GameObject o = EvteVex.Util.FindChild(arg0, arg1);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Traverse set gameObject layer
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TraverseSetGameObjectLayer(System.IntPtr L)
	{
		try
		{
			// Two arguments: the root object and a number.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// The number in slot 2 is truncated to int before it is passed on, so 5.6 becomes 5.
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			EvteVex.Util.TraverseSetGameObjectLayer(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// FindChildComponent
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FindChildComponent(System.IntPtr L)
	{
		try
		{
			// Three arguments: the object in slot 1 and two strings from slots 2 and 3, passed in
			// that order.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string arg2 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			// The result is typed as Component, so the script receives whatever concrete component
			// object the Util call returns.
			UnityEngine.Component o = EvteVex.Util.FindChildComponent(arg0, arg1, arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetGroundHeight(System.IntPtr L)
	{
		try
		{
			// Three arguments: a Vector3, a flag and an int.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			// GetVector3 converts the value in slot 1 into a UnityEngine.Vector3 struct before the
			// call.
			UnityEngine.Vector3 arg0 = EvteVex.LuaScriptMgr.GetVector3(L, 1);
			bool arg1 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			// The float result is pushed as a Lua number.
			float o = EvteVex.Util.GetGroundHeight(arg0, arg1, arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetGroundPos(System.IntPtr L)
	{
		try
		{
			// Same argument layout as GetGroundHeight, but the result pushed is a Vector3 rather
			// than a number.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			UnityEngine.Vector3 arg0 = EvteVex.LuaScriptMgr.GetVector3(L, 1);
			bool arg1 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			UnityEngine.Vector3 o = EvteVex.Util.GetGroundPos(arg0, arg1, arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Get ground position with normal
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetGroundPosNormal(System.IntPtr L)
	{
		try
		{
			// The count check demands four values although only slots 1 and 4 are read. Slots 2
			// and 3 correspond to the two out parameters, and whatever the script puts there is
			// ignored, so a call looks like GetGroundPosNormal(pos, nil, nil, flag).
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			UnityEngine.Vector3 arg0 = EvteVex.LuaScriptMgr.GetVector3(L, 1);
			// These locals receive the out results of the Util call and are never filled from the
			// stack.
			UnityEngine.Vector3 arg1;
			UnityEngine.Vector3 arg2;
			bool arg3 = EvteVex.LuaScriptMgr.GetBoolean(L, 4);
			bool o = EvteVex.Util.GetGroundPosNormal(arg0, out arg1, out arg2, arg3);
			// Results go out as the bool first, then the two vectors in out-parameter order.
			// Returning 3 lets a script write local ok, a, b = Util.GetGroundPosNormal(...).
			EvteVex.LuaScriptMgr.Push(L, o);
			EvteVex.LuaScriptMgr.Push(L, arg1);
			EvteVex.LuaScriptMgr.Push(L, arg2);
			return 3;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetActorGroundPos(System.IntPtr L)
	{
		try
		{
			// Four arguments: a Vector3, a number narrowed to float, a flag, and an int truncated
			// toward zero.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			UnityEngine.Vector3 arg0 = EvteVex.LuaScriptMgr.GetVector3(L, 1);
			float arg1 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			bool arg2 = EvteVex.LuaScriptMgr.GetBoolean(L, 3);
			int arg3 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			UnityEngine.Vector3 o = EvteVex.Util.GetActorGroundPos(arg0, arg1, arg2, arg3);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// CreateGameObject
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateGameObject(System.IntPtr L)
	{
		try
		{
			// Four arguments: a string, an id, an int and a flag.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 1);
			// Lua numbers are doubles, so slot 2 is converted to ulong from a double. Whole values
			// above 2^53 (9007199254740992) cannot all be represented and arrive rounded.
			ulong arg1 = (ulong)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			// The value in slot 3 is truncated toward zero by the int cast.
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			bool arg3 = EvteVex.LuaScriptMgr.GetBoolean(L, 4);
			UnityEngine.GameObject o = EvteVex.Util.CreateGameObject(arg0, arg1, arg2, arg3);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FormatAssetBundleFilePath(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// Slot 1 is read as a string and passed straight to the Util call. The returned string
			// is the only result.
			string o = EvteVex.Util.FormatAssetBundleFilePath(EvteVex.LuaScriptMgr.GetLuaString(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int FormatAssetbundleFullPath(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// Same string-in, string-out shape as FormatAssetBundleFilePath.
			string o = EvteVex.Util.FormatAssetbundleFullPath(EvteVex.LuaScriptMgr.GetLuaString(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int setToggleTab(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			// Slot 1 must hold a .NET List<UIToggle> object. The cast throws for any other
			// non-null type, and the catch reports it.
			System.Collections.Generic.List<UIToggle> arg0 = (System.Collections.Generic.List<UIToggle>)EvteVex.LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<UIToggle>));
			// The index in slot 2 is truncated toward zero, so 1.9 passes 1.
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			EvteVex.Util.setToggleTab(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int getPlayerIcon(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// The int argument is read inline from slot 1, dropping any fraction, and the string
			// result is pushed.
			string o = EvteVex.Util.getPlayerIcon((int)EvteVex.LuaScriptMgr.GetNumber(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetIdxByBattleCamp(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// The cast unboxes the object from slot 1, so it must be a boxed GNET.BATTLE_CAMP.
			// Null or a different boxed type throws, and the catch reports it as a Lua error.
			int o = EvteVex.Util.GetIdxByBattleCamp((GNET.BATTLE_CAMP)EvteVex.LuaScriptMgr.GetNetObject(L, 1, typeof(GNET.BATTLE_CAMP)));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetBattleCampByIdx(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// Slot 1 is truncated to int before the lookup. The GNET.BATTLE_CAMP result is pushed
			// as one value.
			GNET.BATTLE_CAMP o = EvteVex.Util.GetBattleCampByIdx((int)EvteVex.LuaScriptMgr.GetNumber(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaPath(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// One string in, one string out, with no change made in this wrapper.
			string o = EvteVex.Util.LuaPath(EvteVex.LuaScriptMgr.GetLuaString(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetExternalDataPath(System.IntPtr L)
	{
		try
		{
			// Same one-string-in, one-string-out shape as LuaPath.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			string o = EvteVex.Util.GetExternalDataPath(EvteVex.LuaScriptMgr.GetLuaString(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetExternalDataFolder(System.IntPtr L)
	{
		try
		{
			// Takes no arguments and pushes one string.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 0);
			string o = EvteVex.Util.GetExternalDataFolder();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Get LocalFilePath
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLocalFilePath(System.IntPtr L)
	{
		try
		{
			// One string argument. The Util call's string result is the only value returned.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			string o = EvteVex.Util.GetLocalFilePath(EvteVex.LuaScriptMgr.GetLuaString(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Get ClientConfFile
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClientConfFile(System.IntPtr L)
	{
		try
		{
			// Same string-in, string-out shape as GetLocalFilePath.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			string o = EvteVex.Util.GetClientConfFile(EvteVex.LuaScriptMgr.GetLuaString(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetDependMergePath(System.IntPtr L)
	{
		try
		{
			// One string argument, with the string result pushed back.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			string o = EvteVex.Util.GetDependMergePath(EvteVex.LuaScriptMgr.GetLuaString(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Get external path for gvoice.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetExternalGvoiceFolder(System.IntPtr L)
	{
		try
		{
			// No arguments. The folder string from the Util call is pushed as the only result.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 0);
			string o = EvteVex.Util.GetExternalGvoiceFolder();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ExternalUILocaleFolders(System.IntPtr L)
	{
		try
		{
			// Unlike the other folder getters here, this one takes one string argument.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			string o = EvteVex.Util.ExternalUILocaleFolders(EvteVex.LuaScriptMgr.GetLuaString(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetExternalMP4Folder(System.IntPtr L)
	{
		try
		{
			// No arguments, one string result.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 0);
			string o = EvteVex.Util.GetExternalMP4Folder();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetExternalLogFolder(System.IntPtr L)
	{
		try
		{
			// No arguments, one string result, like GetExternalMP4Folder.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 0);
			string o = EvteVex.Util.GetExternalLogFolder();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckObjIsNull(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// GetVarObject reads slot 1 without a type restriction, so the check can receive nil,
			// numbers or objects alike.
			bool o = EvteVex.Util.CheckObjIsNull(EvteVex.LuaScriptMgr.GetVarObject(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckEnvironment(System.IntPtr L)
	{
		try
		{
			// No arguments. The bool result is pushed as one value.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 0);
			bool o = EvteVex.Util.CheckEnvironment();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int md5file(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// Slot 1 is read as a string and passed on, and the string result is pushed.
			string o = EvteVex.Util.md5file(EvteVex.LuaScriptMgr.GetLuaString(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CallMethod(System.IntPtr L)
	{
		try
		{
			// There is no count check here. The first two slots are strings, and every value from
			// slot 3 onward is gathered as extra parameters.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			// count - 2 is the number of extra values. With exactly two arguments it is 0, and
			// with five arguments slots 3 to 5 give three objects.
			object[] objs2 = EvteVex.LuaScriptMgr.GetParamsObject(L, 3, count - 2);
			object[] o = EvteVex.Util.CallMethod(arg0,arg1,objs2);
			// The object array is pushed as one value rather than spread across several results,
			// so the return is 1 whatever the array's length.
			EvteVex.LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTargetPos(System.IntPtr L)
	{
		try
		{
			// Two values are required although only slot 1, the id, is read. Slot 2 corresponds to
			// the out parameter and is ignored, as in GetTargetPos(id, nil).
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.Vector3 arg1;
			// The id goes through the same double-to-ulong conversion as in CreateGameObject.
			bool o = EvteVex.Util.GetTargetPos((ulong)EvteVex.LuaScriptMgr.GetNumber(L, 1), out arg1);
			// The bool is pushed before the out vector, and returning 2 lets both reach the
			// script.
			EvteVex.LuaScriptMgr.Push(L, o);
			EvteVex.LuaScriptMgr.Push(L, arg1);
			return 2;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTargetPosAndRad(System.IntPtr L)
	{
		try
		{
			// Three values are required but only slot 1 is read. Slots 2 and 3 correspond to the
			// two out parameters, as in GetTargetPosAndRad(id, nil, nil).
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			UnityEngine.Vector3 arg1;
			float arg2;
			bool o = EvteVex.Util.GetTargetPosAndRad((ulong)EvteVex.LuaScriptMgr.GetNumber(L, 1), out arg1, out arg2);
			// Order on the stack is the bool, then the vector, then the float. The return of 3
			// matches these three pushes.
			EvteVex.LuaScriptMgr.Push(L, o);
			EvteVex.LuaScriptMgr.Push(L, arg1);
			EvteVex.LuaScriptMgr.Push(L, arg2);
			return 3;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTargetPosById(System.IntPtr L)
	{
		try
		{
			// One id argument. Unlike GetTargetPos, no success flag comes back, only the vector.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			UnityEngine.Vector3 o = EvteVex.Util.GetTargetPosById((ulong)EvteVex.LuaScriptMgr.GetNumber(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetActorGameObject(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// The id in slot 1 is converted to ulong, and the GameObject result is pushed.
			UnityEngine.GameObject o = EvteVex.Util.GetActorGameObject((ulong)EvteVex.LuaScriptMgr.GetNumber(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetNameColor(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// Slot 1 is truncated to int, and the UnityEngine.Color result is pushed as one value.
			UnityEngine.Color o = EvteVex.Util.GetNameColor((int)EvteVex.LuaScriptMgr.GetNumber(L, 1));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CleanCache(System.IntPtr L)
	{
		try
		{
			// No arguments and no results, so the wrapper returns 0.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 0);
			EvteVex.Util.CleanCache();
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetGameObjectScale(System.IntPtr L)
	{
		try
		{
			// Four arguments: the object, then three numbers narrowed to float and passed in slot
			// order.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)EvteVex.LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			float arg1 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			float arg2 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			float arg3 = (float)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			EvteVex.Util.SetGameObjectScale(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int parseDictToJson(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// Slot 1 must hold a .NET Dictionary<string, string>. The cast throws for another
			// non-null type, the catch reports it, and otherwise the string result is pushed.
			string o = EvteVex.Util.parseDictToJson((System.Collections.Generic.Dictionary<string, string>)EvteVex.LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.Dictionary<string, string>)));
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Set once when UtilWrap is initialised and pushed by GetClassType. Since typeof yields one
	/// Type object per type, every call returns that same object.
	/// </summary>
	static System.Type classType = typeof(EvteVex.Util);
}
