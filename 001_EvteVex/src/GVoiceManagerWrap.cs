/*
 * Exposes the methods of EvteVex.GVoiceManager to Lua scripts through a library table built from
 * LuaMethod entries. Each wrapper follows the same path: check the Lua argument count, take the
 * manager from stack index 1, convert the remaining stack slots to C# values, call the manager,
 * then push any result and return how many values were pushed. Any exception becomes a Lua error
 * that carries the exception text. The Bind and UnBind wrappers turn a Lua function into a
 * delegate of the matching handler type and share one static list, luaHandlerBindings, so that an
 * UnBind given the same Lua function can hand the manager the very delegate that Bind gave it.
 */
using LuaInterface;
/// <summary>
/// Holds only static members. Every wrapper works on whichever GVoiceManager the Lua caller passes
/// as its first argument, so one wrapper set serves any number of managers.
/// </summary>
public class GVoiceManagerWrap
{
	/// <summary>
	/// Registers every wrapper below under the Lua library name "EvteVex.GVoiceManager" so scripts
	/// can call them as methods on a manager object.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name Lua scripts call with the C# wrapper that runs. Most names
		// match the manager's own method names, but Lua's "New" runs _CreateGVoiceManager and
		// "GetClassType" runs a wrapper with no manager call behind it.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("SetCallBackFunction", SetCallBackFunction),
			new LuaMethod("Init", Init),
			new LuaMethod("UnBindFunction", UnBindFunction),
			new LuaMethod("SetAppInfo", SetAppInfo),
			new LuaMethod("SetServerInfo", SetServerInfo),
			new LuaMethod("GetVoiceSavePath", GetVoiceSavePath),
			new LuaMethod("InitGVoiceEngine", InitGVoiceEngine),
			new LuaMethod("SetMode", SetMode),
			new LuaMethod("Poll", Poll),
			new LuaMethod("Pause", Pause),
			new LuaMethod("Resume", Resume),
			new LuaMethod("JoinTeamRoom", JoinTeamRoom),
			new LuaMethod("JoinNationalRoom", JoinNationalRoom),
			new LuaMethod("QuitRoom", QuitRoom),
			new LuaMethod("OpenMic", OpenMic),
			new LuaMethod("CloseMic", CloseMic),
			new LuaMethod("OpenSpeaker", OpenSpeaker),
			new LuaMethod("CloseSpeaker", CloseSpeaker),
			new LuaMethod("ApplyMessageKey", ApplyMessageKey),
			new LuaMethod("SetMaxMessageLength", SetMaxMessageLength),
			new LuaMethod("StartRecording", StartRecording),
			new LuaMethod("StopRecording", StopRecording),
			new LuaMethod("UploadRecordedFile", UploadRecordedFile),
			new LuaMethod("DownloadRecordedFile", DownloadRecordedFile),
			new LuaMethod("PlayRecordedFile", PlayRecordedFile),
			new LuaMethod("StopPlayFile", StopPlayFile),
			new LuaMethod("SpeechToText", SpeechToText),
			new LuaMethod("ForbidMemberVoice", ForbidMemberVoice),
			new LuaMethod("EnableLog", EnableLog),
			new LuaMethod("GetMicLevel", GetMicLevel),
			new LuaMethod("GetSpeakerLevel", GetSpeakerLevel),
			new LuaMethod("SetSpeakerVolume", SetSpeakerVolume),
			new LuaMethod("TestMic", TestMic),
			new LuaMethod("GetFileParam", GetFileParam),
			new LuaMethod("GetRecordLength", GetRecordLength),
			new LuaMethod("invoke", invoke),
			new LuaMethod("BindApplyMessageKeyCompleteEvent", BindApplyMessageKeyCompleteEvent),
			new LuaMethod("BindUploadReccordFileCompleteEvent", BindUploadReccordFileCompleteEvent),
			new LuaMethod("BindDownloadRecordFileCompleteEvent", BindDownloadRecordFileCompleteEvent),
			new LuaMethod("BindPlayRecordFilCompleteEvent", BindPlayRecordFilCompleteEvent),
			new LuaMethod("BindSpeechToTextCompleteEvent", BindSpeechToTextCompleteEvent),
			new LuaMethod("BindJoinRoomCompleteEvent", BindJoinRoomCompleteEvent),
			new LuaMethod("BindQuitRoomCompleteEvent", BindQuitRoomCompleteEvent),
			new LuaMethod("BindMemberVoiceEvent", BindMemberVoiceEvent),
			new LuaMethod("UnBindApplyMessageKeyCompleteEvent", UnBindApplyMessageKeyCompleteEvent),
			new LuaMethod("UnBindUploadReccordFileCompleteEvent", UnBindUploadReccordFileCompleteEvent),
			new LuaMethod("UnBindDownloadRecordFileCompleteEvent", UnBindDownloadRecordFileCompleteEvent),
			new LuaMethod("UnBindPlayRecordFilCompleteEvent", UnBindPlayRecordFilCompleteEvent),
			new LuaMethod("UnBindSpeechToTextCompleteEvent", UnBindSpeechToTextCompleteEvent),
			new LuaMethod("UnBindJoinRoomCompleteEvent", UnBindJoinRoomCompleteEvent),
			new LuaMethod("UnBindQuitRoomCompleteEvent", UnBindQuitRoomCompleteEvent),
			new LuaMethod("UnBindMemberVoiceEvent", UnBindMemberVoiceEvent),
			new LuaMethod("DeleteOldVoiceFiles", DeleteOldVoiceFiles),
			new LuaMethod("New", _CreateGVoiceManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The array is empty, so Lua gets no fields or properties on the manager; all of its state
		// can only be reached through the methods above.
		LuaField[] fields = new LuaField[0];

		// The string is the name Lua scripts look the library up by. The method and field arrays
		// built above are passed in with the C# type they belong to.
		EvteVex.LuaScriptMgr.RegisterLib(L, "EvteVex.GVoiceManager", typeof(EvteVex.GVoiceManager), methods, fields, typeof(EvteVex.Bean<EvteVex.GVoiceManager>));
	}

	/// <summary>
	/// Marks the static method as a callback that native Lua code may call through a function
	/// pointer. Every wrapper below carries the same attribute for the same reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateGVoiceManager(System.IntPtr L)
	{
		// Only a call with no arguments at all is accepted, because the manager is created with
		// its parameterless constructor.
		if (LuaInterface.LuaDLL.lua_gettop(L) == 0)
		{
			EvteVex.GVoiceManager obj = new EvteVex.GVoiceManager();
			// The new manager is pushed as a single Lua value, and returning 1 tells Lua that one
			// result is on the stack.
			EvteVex.LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument at all, even nil, lands here and raises a Lua error naming
			// GVoiceManager.New.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: GVoiceManager.New");
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached Type of GVoiceManager. The argument count is not checked, so extra
		// arguments are ignored.
		EvteVex.LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetCallBackFunction(System.IntPtr L)
	{
		try
		{
			// The count includes the manager itself, so 2 means the manager plus one Lua function.
			// A call with any other number of arguments throws and is reported through the catch
			// block.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			// Index 1 holds the receiver, which is why a Lua call written with the colon, as in
			// mgr:SetCallBackFunction(f), lines up with these indexes.
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// The Lua function at index 2 is wrapped as a LuaFunction and handed to the manager as
			// it is, with no conversion into a delegate.
			LuaInterface.LuaFunction arg0 = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);
			obj.SetCallBackFunction(arg0);
			// The manager method returns nothing, so no value is pushed and Lua sees zero results.
			return 0;
		}
		catch (System.Exception e)
		{
			// Exception.ToString includes the type, the message and the stack trace, so the Lua
			// error text shows where on the C# side the call failed. This covers argument-count
			// and conversion failures as well as exceptions thrown by the manager.
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			// luaL_error raises the error on the Lua side. The return here exists only because the
			// C# method must still return an int.
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// Only the manager itself is expected; a call with any extra argument is rejected
			// before Init runs.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			obj.Init();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnBindFunction(System.IntPtr L)
	{
		try
		{
			// Takes no arguments besides the manager and pushes no result, like Init.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			obj.UnBindFunction();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetAppInfo(System.IntPtr L)
	{
		try
		{
			// Four slots: the manager followed by three strings at indexes 2, 3 and 4.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			string arg2 = EvteVex.LuaScriptMgr.GetLuaString(L, 4);
			// The strings reach the manager in stack order. The int it returns is pushed so the
			// Lua caller can read the status directly.
			int o = obj.SetAppInfo(arg0, arg1, arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetServerInfo(System.IntPtr L)
	{
		try
		{
			// The manager plus one string. The string is read from index 2 and its int result is
			// returned to Lua.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int o = obj.SetServerInfo(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetVoiceSavePath(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// Unlike most wrappers here, this one pushes a string rather than an int status.
			string o = obj.GetVoiceSavePath();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitGVoiceEngine(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// Takes no arguments besides the manager. The int result is pushed as the single Lua
			// return value.
			int o = obj.InitGVoiceEngine();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMode(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// The mode is fetched as a .NET object and then cast, so Lua must pass a value that
			// GetNetObject can return as a GCloudVoiceMode. If it cannot, the cast throws and the
			// catch block turns that into a Lua error.
			gcloud_voice.GCloudVoiceMode arg0 = (gcloud_voice.GCloudVoiceMode)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.GCloudVoiceMode));
			int o = obj.SetMode(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Poll(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// The int returned by Poll is the only value handed back; the wrapper itself keeps no
			// state between calls.
			int o = obj.Poll();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Pause(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// Pause and Resume share the same shape: no arguments besides the manager and one int
			// pushed back.
			int o = obj.Pause();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Resume(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			int o = obj.Resume();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int JoinTeamRoom(System.IntPtr L)
	{
		try
		{
			// Three slots: the manager, a string at index 2 and a number at index 3.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			// Lua numbers arrive as doubles, and the cast drops any fractional part toward zero.
			// For example, 7.9 becomes 7 and -7.9 becomes -7.
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			int o = obj.JoinTeamRoom(arg0, arg1);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int JoinNationalRoom(System.IntPtr L)
	{
		try
		{
			// Four slots: the manager, a string, a role value and a number, read in that order
			// from indexes 2, 3 and 4.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			// The role is fetched and cast in the same way as the mode in SetMode, so it must be a
			// value that converts to GCloudVoiceRole.
			gcloud_voice.GCloudVoiceRole arg1 = (gcloud_voice.GCloudVoiceRole)EvteVex.LuaScriptMgr.GetNetObject(L, 3, typeof(gcloud_voice.GCloudVoiceRole));
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			int o = obj.JoinNationalRoom(arg0, arg1, arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int QuitRoom(System.IntPtr L)
	{
		try
		{
			// Same argument shape as JoinTeamRoom: a string, then a number truncated to int.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			int o = obj.QuitRoom(arg0, arg1);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OpenMic(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// OpenMic, CloseMic, OpenSpeaker and CloseSpeaker all take only the manager and push
			// the manager's int result.
			int o = obj.OpenMic();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CloseMic(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			int o = obj.CloseMic();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int OpenSpeaker(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			int o = obj.OpenSpeaker();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CloseSpeaker(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			int o = obj.CloseSpeaker();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ApplyMessageKey(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// The single number is truncated to int before the call. For example, 3.5 reaches the
			// manager as 3.
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			int o = obj.ApplyMessageKey(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMaxMessageLength(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// The length is truncated to int in the same way, so 60.9 reaches the manager as 60.
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			int o = obj.SetMaxMessageLength(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StartRecording(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// The string at index 2 is passed through unchanged, and its int status is returned to
			// Lua.
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int o = obj.StartRecording(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StopRecording(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// Takes only the manager and hands back its int status.
			int o = obj.StopRecording();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UploadRecordedFile(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// A string followed by a number; the number is truncated to int before the call.
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			int o = obj.UploadRecordedFile(arg0, arg1);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DownloadRecordedFile(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// Two strings come from indexes 2 and 3, and the number at index 4 is truncated to
			// int.
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			int o = obj.DownloadRecordedFile(arg0, arg1, arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayRecordedFile(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// One string argument; the int status is the single Lua result.
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int o = obj.PlayRecordedFile(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StopPlayFile(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// Takes only the manager, like StopRecording.
			int o = obj.StopPlayFile();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SpeechToText(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// A string and a truncated number, in the same layout as UploadRecordedFile.
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			int o = obj.SpeechToText(arg0, arg1);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ForbidMemberVoice(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// The number at index 2 becomes an int, and the value at index 3 is read as a bool.
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			bool arg1 = EvteVex.LuaScriptMgr.GetBoolean(L, 3);
			int o = obj.ForbidMemberVoice(arg0, arg1);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int EnableLog(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// One bool argument, read from index 2.
			bool arg0 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			int o = obj.EnableLog(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetMicLevel(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// GetMicLevel and GetSpeakerLevel take only the manager, and each pushes the int the
			// manager returns.
			int o = obj.GetMicLevel();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetSpeakerLevel(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			int o = obj.GetSpeakerLevel();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetSpeakerVolume(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// The volume number is truncated to int, so 80.6 reaches the manager as 80.
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			int o = obj.SetSpeakerVolume(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TestMic(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// Takes only the manager and pushes its int result.
			int o = obj.TestMic();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetFileParam(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			// Indexes 3 and 4 are read as number arrays of int and float and converted to C#
			// arrays.
			int[] arg1 = EvteVex.LuaScriptMgr.GetArrayNumber<int>(L, 3);
			float[] arg2 = EvteVex.LuaScriptMgr.GetArrayNumber<float>(L, 4);
			// Lua gets back only the int result. This wrapper pushes neither array back onto the
			// stack.
			int o = obj.GetFileParam(arg0, arg1, arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRecordLength(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// One string argument, read from index 2; the int from the manager is pushed back.
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int o = obj.GetRecordLength(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int invoke(System.IntPtr L)
	{
		try
		{
			// Five slots: the manager, three numbers and one number array.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 5);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// Each of the three numbers is cast from double to uint, dropping any fraction; for
			// example, 12.7 becomes 12.
			uint arg0 = (uint)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			uint arg1 = (uint)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			uint arg2 = (uint)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			// The array at index 5 is read element by element as uint values.
			uint[] arg3 = EvteVex.LuaScriptMgr.GetArrayNumber<uint>(L, 5);
			int o = obj.invoke(arg0, arg1, arg2, arg3);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BindApplyMessageKeyCompleteEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// Starts as null; exactly one of the two branches below assigns it before the manager
			// is called.
			gcloud_voice.IGCloudVoice.ApplyMessageKeyCompleteHandler arg0 = null;

			// Any value that is not a Lua function is taken as a .NET object and cast to the
			// handler type. This lets Lua pass a delegate it already holds from the C# side. If
			// the value is not such a delegate, the cast throws and the catch block reports it.
			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (gcloud_voice.IGCloudVoice.ApplyMessageKeyCompleteHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.ApplyMessageKeyCompleteHandler));
			}
			else
			{
				// The Lua function at index 2 is held as a LuaFunction reference, which the
				// delegate below captures.
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				// The delegate captures func and L. Each time the manager raises the event, the
				// delegate forwards the completion code to the Lua function.
				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0)
				{
					// BeginPCall returns a stack position. The same value is passed to PCall and
					// EndPCall so that all three calls work on the same frame.
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					// The 1 matches the single value pushed just above. If a push is added or
					// removed, this count must change with it.
					func.PCall(top, 1);
					func.EndPCall(top);
				};
				// Only delegates built around a Lua function are recorded. The entry is what lets
				// UnBindApplyMessageKeyCompleteEvent find this exact delegate later. Binding the
				// same function twice adds two entries.
				luaHandlerBindings.Add(new LuaHandlerBinding { owner = obj, func = func, handler = arg0 });
			}

			// The manager receives either the delegate fetched from index 2 or the wrapper
			// delegate built above.
			obj.BindApplyMessageKeyCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BindUploadReccordFileCompleteEvent(System.IntPtr L)
	{
		try
		{
			// Same two-slot check as every Bind wrapper: the manager plus the handler value.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.UploadReccordFileCompleteHandler arg0 = null;

			// A value that is not a Lua function takes the .NET-object path, and that path stores
			// nothing in luaHandlerBindings.
			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (gcloud_voice.IGCloudVoice.UploadReccordFileCompleteHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.UploadReccordFileCompleteHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				// This handler type passes a completion code and two strings, and the wrapper
				// forwards all three to Lua in the order received.
				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0, string param1, string param2)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					EvteVex.LuaScriptMgr.Push(L, param2);
					// Three values were pushed after BeginPCall, so the count is 3.
					func.PCall(top, 3);
					func.EndPCall(top);
				};
				// Recorded with owner obj. UnBindUploadReccordFileCompleteEvent can only find this
				// entry when it is called on the same manager with the same Lua function.
				luaHandlerBindings.Add(new LuaHandlerBinding { owner = obj, func = func, handler = arg0 });
			}

			obj.BindUploadReccordFileCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BindDownloadRecordFileCompleteEvent(System.IntPtr L)
	{
		try
		{
			// Same shape as the upload Bind: the manager plus one handler value.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.DownloadRecordFileCompleteHandler arg0 = null;

			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (gcloud_voice.IGCloudVoice.DownloadRecordFileCompleteHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.DownloadRecordFileCompleteHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				// The delegate's parameters match those of the upload handler, but its type is
				// DownloadRecordFileCompleteHandler. The matching in TakeBoundHandler relies on
				// that type to keep the two events apart.
				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0, string param1, string param2)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					EvteVex.LuaScriptMgr.Push(L, param2);
					// The count 3 matches the completion code and the two strings pushed above.
					func.PCall(top, 3);
					func.EndPCall(top);
				};
				// Each call adds one entry, even when the same function is already bound to this
				// event on this manager.
				luaHandlerBindings.Add(new LuaHandlerBinding { owner = obj, func = func, handler = arg0 });
			}

			obj.BindDownloadRecordFileCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BindPlayRecordFilCompleteEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.PlayRecordFilCompleteHandler arg0 = null;

			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// A .NET delegate passed directly is handed to the manager unchanged.
				arg0 = (gcloud_voice.IGCloudVoice.PlayRecordFilCompleteHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.PlayRecordFilCompleteHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				// This handler passes only a completion code and one string.
				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0, string param1)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					// Two values were pushed, so PCall is told 2.
					func.PCall(top, 2);
					func.EndPCall(top);
				};
				// The recorded entry is the one UnBindPlayRecordFilCompleteEvent takes back when
				// it is given the same function.
				luaHandlerBindings.Add(new LuaHandlerBinding { owner = obj, func = func, handler = arg0 });
			}

			obj.BindPlayRecordFilCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BindSpeechToTextCompleteEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.SpeechToTextHandler arg0 = null;

			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// A value that is not a Lua function is cast to SpeechToTextHandler, and a failed
				// cast ends in a Lua error.
				arg0 = (gcloud_voice.IGCloudVoice.SpeechToTextHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.SpeechToTextHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				// The completion code and both strings are forwarded to the Lua function in the
				// order the manager supplies them.
				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0, string param1, string param2)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					EvteVex.LuaScriptMgr.Push(L, param2);
					func.PCall(top, 3);
					func.EndPCall(top);
				};
				// Recorded so that the later UnBind call removes this exact delegate rather than a
				// new one.
				luaHandlerBindings.Add(new LuaHandlerBinding { owner = obj, func = func, handler = arg0 });
			}

			obj.BindSpeechToTextCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BindJoinRoomCompleteEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.JoinRoomCompleteHandler arg0 = null;

			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// A value that is not a Lua function is cast to JoinRoomCompleteHandler and passed
				// through unchanged.
				arg0 = (gcloud_voice.IGCloudVoice.JoinRoomCompleteHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.JoinRoomCompleteHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				// The third parameter here is an int rather than a string. Push is called with it
				// in the same way, so Lua receives a number.
				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0, string param1, int param2)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					EvteVex.LuaScriptMgr.Push(L, param2);
					func.PCall(top, 3);
					func.EndPCall(top);
				};
				// Keyed by this manager, this Lua function and the JoinRoomCompleteHandler type.
				luaHandlerBindings.Add(new LuaHandlerBinding { owner = obj, func = func, handler = arg0 });
			}

			obj.BindJoinRoomCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BindQuitRoomCompleteEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.QuitRoomCompleteHandler arg0 = null;

			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// As in the other Bind wrappers, a value that is not a Lua function skips the list
				// entirely.
				arg0 = (gcloud_voice.IGCloudVoice.QuitRoomCompleteHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.QuitRoomCompleteHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				// Same parameter list as the join-room handler, but a distinct delegate type, so
				// bindings for the two events never match each other.
				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0, string param1, int param2)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					EvteVex.LuaScriptMgr.Push(L, param2);
					func.PCall(top, 3);
					func.EndPCall(top);
				};
				// Recorded for UnBindQuitRoomCompleteEvent.
				luaHandlerBindings.Add(new LuaHandlerBinding { owner = obj, func = func, handler = arg0 });
			}

			obj.BindQuitRoomCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int BindMemberVoiceEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.MemberVoiceHandler arg0 = null;

			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// A .NET delegate already held by Lua is cast to MemberVoiceHandler and handed
				// over unchanged.
				arg0 = (gcloud_voice.IGCloudVoice.MemberVoiceHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.MemberVoiceHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				// The first parameter is an int array rather than a completion code.
				arg0 = delegate(int[] param0, int param1)
				{
					int top = func.BeginPCall();
					// PushArray turns the int array into a single Lua value, so the Lua function
					// receives two arguments: the array value and the int.
					EvteVex.LuaScriptMgr.PushArray(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					// Two values were pushed, the converted array and the int, so the count is 2.
					func.PCall(top, 2);
					func.EndPCall(top);
				};
				// The last of the recorded Bind paths; its entry is taken back by
				// UnBindMemberVoiceEvent.
				luaHandlerBindings.Add(new LuaHandlerBinding { owner = obj, func = func, handler = arg0 });
			}

			obj.BindMemberVoiceEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnBindApplyMessageKeyCompleteEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.ApplyMessageKeyCompleteHandler arg0 = null;

			// A value that is not a Lua function is passed to the manager as it is, with no lookup
			// in luaHandlerBindings.
			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (gcloud_voice.IGCloudVoice.ApplyMessageKeyCompleteHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.ApplyMessageKeyCompleteHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				// A Lua function is matched to the delegate its Bind call built. One that was never
				// bound is wrapped as in the matching Bind wrapper.
				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
				// If an entry matches, it is removed from the list and its stored delegate
				// replaces the one just built, which is then dropped. If nothing matches, the
				// delegate built above is passed on.
				arg0 = TakeBoundHandler(obj, func, arg0);
			}

			// A manager that compares delegates by equality can only match the stored delegate.
			// Separately built anonymous delegates over separate closures do not compare equal,
			// which is why the lookup above is needed.
			obj.UnBindApplyMessageKeyCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnBindUploadReccordFileCompleteEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.UploadReccordFileCompleteHandler arg0 = null;

			// A .NET delegate is unbound as given. Matching it is left entirely to the manager.
			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (gcloud_voice.IGCloudVoice.UploadReccordFileCompleteHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.UploadReccordFileCompleteHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0, string param1, string param2)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					EvteVex.LuaScriptMgr.Push(L, param2);
					func.PCall(top, 3);
					func.EndPCall(top);
				};
				// Looks for an UploadReccordFileCompleteHandler entry. If the same function was
				// bound only to the download event, that entry has a different delegate type and
				// is not taken.
				arg0 = TakeBoundHandler(obj, func, arg0);
			}

			// When the function was bound twice, one call here removes only the first matching
			// entry, so a second UnBind is needed to clear the other.
			obj.UnBindUploadReccordFileCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnBindDownloadRecordFileCompleteEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.DownloadRecordFileCompleteHandler arg0 = null;

			// The same split as in every UnBind: a direct delegate object or a Lua function to
			// look up.
			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (gcloud_voice.IGCloudVoice.DownloadRecordFileCompleteHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.DownloadRecordFileCompleteHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0, string param1, string param2)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					EvteVex.LuaScriptMgr.Push(L, param2);
					func.PCall(top, 3);
					func.EndPCall(top);
				};
				// Looks only for DownloadRecordFileCompleteHandler entries with this manager and
				// this Lua function.
				arg0 = TakeBoundHandler(obj, func, arg0);
			}

			obj.UnBindDownloadRecordFileCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnBindPlayRecordFilCompleteEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.PlayRecordFilCompleteHandler arg0 = null;

			// A value that is not a Lua function is cast to PlayRecordFilCompleteHandler and used
			// directly.
			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (gcloud_voice.IGCloudVoice.PlayRecordFilCompleteHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.PlayRecordFilCompleteHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0, string param1)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
				// The stored delegate, when one is found, replaces the two-argument wrapper built
				// just above.
				arg0 = TakeBoundHandler(obj, func, arg0);
			}

			obj.UnBindPlayRecordFilCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnBindSpeechToTextCompleteEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.SpeechToTextHandler arg0 = null;

			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (gcloud_voice.IGCloudVoice.SpeechToTextHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.SpeechToTextHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0, string param1, string param2)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					EvteVex.LuaScriptMgr.Push(L, param2);
					func.PCall(top, 3);
					func.EndPCall(top);
				};
				// Takes the matching SpeechToTextHandler entry off the list, if there is one.
				arg0 = TakeBoundHandler(obj, func, arg0);
			}

			obj.UnBindSpeechToTextCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnBindJoinRoomCompleteEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.JoinRoomCompleteHandler arg0 = null;

			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (gcloud_voice.IGCloudVoice.JoinRoomCompleteHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.JoinRoomCompleteHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0, string param1, int param2)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					EvteVex.LuaScriptMgr.Push(L, param2);
					func.PCall(top, 3);
					func.EndPCall(top);
				};
				// Matches only entries recorded by BindJoinRoomCompleteEvent on the same manager.
				arg0 = TakeBoundHandler(obj, func, arg0);
			}

			obj.UnBindJoinRoomCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnBindQuitRoomCompleteEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.QuitRoomCompleteHandler arg0 = null;

			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (gcloud_voice.IGCloudVoice.QuitRoomCompleteHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.QuitRoomCompleteHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				arg0 = delegate(gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode param0, string param1, int param2)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.Push(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					EvteVex.LuaScriptMgr.Push(L, param2);
					func.PCall(top, 3);
					func.EndPCall(top);
				};
				// An entry recorded by BindJoinRoomCompleteEvent with the same function is skipped
				// here because its type is JoinRoomCompleteHandler.
				arg0 = TakeBoundHandler(obj, func, arg0);
			}

			obj.UnBindQuitRoomCompleteEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UnBindMemberVoiceEvent(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			gcloud_voice.IGCloudVoice.MemberVoiceHandler arg0 = null;

			if (LuaInterface.LuaDLL.lua_type(L, 2) != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg0 = (gcloud_voice.IGCloudVoice.MemberVoiceHandler)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.IGCloudVoice.MemberVoiceHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = EvteVex.LuaScriptMgr.GetLuaFunction(L, 2);

				arg0 = delegate(int[] param0, int param1)
				{
					int top = func.BeginPCall();
					EvteVex.LuaScriptMgr.PushArray(L, param0);
					EvteVex.LuaScriptMgr.Push(L, param1);
					func.PCall(top, 2);
					func.EndPCall(top);
				};
				// Hands back the MemberVoiceHandler stored by BindMemberVoiceEvent, or the new
				// wrapper when that function was never bound.
				arg0 = TakeBoundHandler(obj, func, arg0);
			}

			obj.UnBindMemberVoiceEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int DeleteOldVoiceFiles(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.GVoiceManager obj = (EvteVex.GVoiceManager)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "GVoiceManager");
			// Takes only the manager and returns no values to Lua.
			obj.DeleteOldVoiceFiles();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Set once when the wrapper class is initialized. GetClassType pushes this cached value on
	/// every call.
	/// </summary>
	static System.Type classType = typeof(EvteVex.GVoiceManager);

	/// <summary>
	/// A delegate a Bind wrapper built around a Lua function, kept so that the UnBind wrapper
	/// given the same function removes that very delegate.
	/// </summary>
	private class LuaHandlerBinding
	{
		/// <summary>
		/// Keeps bindings of different managers apart, because the list is shared by all of them.
		/// </summary>
		public EvteVex.GVoiceManager owner;
		/// <summary>
		/// The Lua function the delegate calls. TakeBoundHandler compares it with
		/// LuaFunction.Equals.
		/// </summary>
		public LuaInterface.LuaFunction func;
		/// <summary>
		/// Stored as System.Delegate so one list can hold all eight handler types; TakeBoundHandler
		/// uses the stored type to tell the events apart.
		/// </summary>
		public System.Delegate handler;
	}

	/// <summary>
	/// Static, so it is shared by every manager and every wrapper. It grows by one entry on each
	/// Bind given a Lua function and shrinks by one on each UnBind that finds a match. Entries
	/// whose UnBind never comes stay in the list.
	/// </summary>
	private static System.Collections.Generic.List<LuaHandlerBinding> luaHandlerBindings = new System.Collections.Generic.List<LuaHandlerBinding>();

	/// <summary>
	/// The delegate bound for func on owner, taken off the list; unbound gives back fresh unchanged.
	/// </summary>
	static T TakeBoundHandler<T>(EvteVex.GVoiceManager owner, LuaInterface.LuaFunction func, T fresh) where T : class
	{
		// Find returns the first entry in insertion order whose manager is the same object, whose
		// delegate is of type T and whose function equals func. For example, a function bound to
		// both the upload and the download events leaves two entries. An unbind of the download
		// event with T as DownloadRecordFileCompleteHandler skips the upload entry, because that
		// entry's delegate is not of that type.
		LuaHandlerBinding bound = luaHandlerBindings.Find(b => b.owner == owner && b.handler is T && b.func.Equals(func));
		if (bound == null)
		{
			// With no match, the list is left untouched and the caller's new delegate goes to the
			// manager.
			return fresh;
		}
		// Removes exactly the entry that was found. Any later entry for the same function and
		// event stays for the next UnBind call.
		luaHandlerBindings.Remove(bound);
		// The is T check in the search means this as-cast always yields a non-null T.
		return bound.handler as T;
	}
}
