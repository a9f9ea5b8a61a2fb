/// <summary>
/// Lets Lua scripts call the methods of an existing gcloud_voice.IGCloudVoice object. Register
/// builds a table that pairs each Lua-visible name with a static callback and hands it to
/// LuaScriptMgr.RegisterLib. Each callback reads its receiver from stack index 1 and its arguments
/// from index 2 upward. It then calls the matching interface method, pushes the result and returns
/// 1. Wrappers with one signature check the exact stack size and turn any exception into a Lua
/// error; overloaded ones choose a branch from the stack size alone. There is no constructor, so
/// instances must reach Lua by other means.
/// </summary>
public class gcloud_voice_IGCloudVoiceWrap
{
	/// <summary>
	/// Takes the native Lua state pointer and registers the whole binding into it. It has to run
	/// before any script uses the gcloud_voice.IGCloudVoice table, because none of the callbacks
	/// below can be reached from Lua until then.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name a script calls with the static callback that serves it. The
		// string and the delegate are independent, so renaming one does not rename the other.
		// Exposing a new interface method takes both a wrapper below and an entry here. "New" and
		// "GetClassType" are entries of this binding, not methods of the interface.
		LuaInterface.LuaMethod[] regs = new LuaInterface.LuaMethod[]
		{
			new LuaInterface.LuaMethod("SetAppInfo", SetAppInfo),
			new LuaInterface.LuaMethod("SetServerInfo", SetServerInfo),
			new LuaInterface.LuaMethod("Init", Init),
			new LuaInterface.LuaMethod("SetMode", SetMode),
			new LuaInterface.LuaMethod("Poll", Poll),
			new LuaInterface.LuaMethod("Pause", Pause),
			new LuaInterface.LuaMethod("Resume", Resume),
			new LuaInterface.LuaMethod("JoinTeamRoom", JoinTeamRoom),
			new LuaInterface.LuaMethod("JoinRangeRoom", JoinRangeRoom),
			new LuaInterface.LuaMethod("JoinNationalRoom", JoinNationalRoom),
			new LuaInterface.LuaMethod("ChangeRole", ChangeRole),
			new LuaInterface.LuaMethod("JoinFMRoom", JoinFMRoom),
			new LuaInterface.LuaMethod("QuitRoom", QuitRoom),
			new LuaInterface.LuaMethod("OpenMic", OpenMic),
			new LuaInterface.LuaMethod("CloseMic", CloseMic),
			new LuaInterface.LuaMethod("OpenSpeaker", OpenSpeaker),
			new LuaInterface.LuaMethod("CloseSpeaker", CloseSpeaker),
			new LuaInterface.LuaMethod("EnableRoomMicrophone", EnableRoomMicrophone),
			new LuaInterface.LuaMethod("EnableRoomSpeaker", EnableRoomSpeaker),
			new LuaInterface.LuaMethod("EnableMultiRoom", EnableMultiRoom),
			new LuaInterface.LuaMethod("UpdateCoordinate", UpdateCoordinate),
			new LuaInterface.LuaMethod("ApplyMessageKey", ApplyMessageKey),
			new LuaInterface.LuaMethod("SetMaxMessageLength", SetMaxMessageLength),
			new LuaInterface.LuaMethod("StartRecording", StartRecording),
			new LuaInterface.LuaMethod("StopRecording", StopRecording),
			new LuaInterface.LuaMethod("UploadRecordedFile", UploadRecordedFile),
			new LuaInterface.LuaMethod("DownloadRecordedFile", DownloadRecordedFile),
			new LuaInterface.LuaMethod("PlayRecordedFile", PlayRecordedFile),
			new LuaInterface.LuaMethod("StopPlayFile", StopPlayFile),
			new LuaInterface.LuaMethod("SpeechToText", SpeechToText),
			new LuaInterface.LuaMethod("ForbidMemberVoice", ForbidMemberVoice),
			new LuaInterface.LuaMethod("EnableLog", EnableLog),
			new LuaInterface.LuaMethod("GetMicLevel", GetMicLevel),
			new LuaInterface.LuaMethod("IsSpeaking", IsSpeaking),
			new LuaInterface.LuaMethod("GetSpeakerLevel", GetSpeakerLevel),
			new LuaInterface.LuaMethod("SetSpeakerVolume", SetSpeakerVolume),
			new LuaInterface.LuaMethod("TestMic", TestMic),
			new LuaInterface.LuaMethod("GetFileParam", GetFileParam),
			new LuaInterface.LuaMethod("invoke", invoke),
			new LuaInterface.LuaMethod("GetExtensionPluginContext", GetExtensionPluginContext),
			new LuaInterface.LuaMethod("EnableSpeakerOn", EnableSpeakerOn),
			new LuaInterface.LuaMethod("SetMicVolume", SetMicVolume),
			new LuaInterface.LuaMethod("SetVoiceEffects", SetVoiceEffects),
			new LuaInterface.LuaMethod("EnableReverb", EnableReverb),
			new LuaInterface.LuaMethod("SetReverbMode", SetReverbMode),
			new LuaInterface.LuaMethod("GetVoiceIdentify", GetVoiceIdentify),
			new LuaInterface.LuaMethod("SetBGMPath", SetBGMPath),
			new LuaInterface.LuaMethod("StartBGMPlay", StartBGMPlay),
			new LuaInterface.LuaMethod("StopBGMPlay", StopBGMPlay),
			new LuaInterface.LuaMethod("PauseBGMPlay", PauseBGMPlay),
			new LuaInterface.LuaMethod("ResumeBGMPlay", ResumeBGMPlay),
			new LuaInterface.LuaMethod("SetBGMVol", SetBGMVol),
			new LuaInterface.LuaMethod("GetBGMPlayState", GetBGMPlayState),
			new LuaInterface.LuaMethod("EnableNativeBGMPlay", EnableNativeBGMPlay),
			new LuaInterface.LuaMethod("SetBitRate", SetBitRate),
			new LuaInterface.LuaMethod("GetHwState", GetHwState),
			new LuaInterface.LuaMethod("SetDataFree", SetDataFree),
			new LuaInterface.LuaMethod("New", _Creategcloud_voice_IGCloudVoice),
			new LuaInterface.LuaMethod("GetClassType", GetClassType),
		};
		
		// An empty field array, so no properties or fields of the interface are visible from Lua;
		// scripts reach state only through the method entries above.
		LuaInterface.LuaField[] fields = new LuaInterface.LuaField[0];
		
		// The dotted string is the name scripts use for the table; the System.Type links it to the
		// interface, and typeof(object) is passed as the base type.
		EvteVex.LuaScriptMgr.RegisterLib(L, "gcloud_voice.IGCloudVoice", typeof(gcloud_voice.IGCloudVoice), regs, fields, typeof(object));
	}
	
	/// <summary>
	/// MonoPInvokeCallback marks the method so it can be handed to native Lua as a function pointer
	/// under ahead-of-time compilation. Every callback in this class carries it and has the
	/// (IntPtr) to int shape of a Lua C function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _Creategcloud_voice_IGCloudVoice(System.IntPtr L)
	{
		// Bound to "New", so any attempt to construct the interface from Lua fails at once with
		// this message. luaL_error raises the Lua error and does not return normally. The return 0
		// after it only gives the method a value on every path.
		LuaInterface.LuaDLL.luaL_error(L, "gcloud_voice.IGCloudVoice class does not have a constructor function");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the System.Type held in classType and reports one result. The stack size is not
		// checked, so extra arguments are ignored.
		EvteVex.LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetAppInfo(System.IntPtr L)
	{
		// The try/catch wraps argument reading as well as the call, so a bad argument and an
		// exception from the voice object end the same way, in the catch below.
		try
		{
			// The count includes the receiver, so a script must use colon syntax.
			// voice:SetAppInfo(a, b, c) puts four values on the stack and passes.
			// voice.SetAppInfo(a, b, c) puts only three there and does not match.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			// Index 1 is always the receiver; the string names the expected type for
			// GetNetObjectSelf. Arguments then start at index 2, which is why arg0 is read from 2.
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			string arg2 = EvteVex.LuaScriptMgr.GetLuaString(L, 4);
			// The three strings go to the interface in stack order (2, 3, 4). Its int result is
			// pushed unchanged, and the return value of 1 tells Lua that one value was left on the
			// stack.
			int o = obj.SetAppInfo(arg0,arg1,arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			// Exception.ToString includes the exception type, message and .NET stack trace, so the
			// Lua error text carries the whole managed trace. luaL_error does not return normally,
			// so the return 0 is never reached in practice.
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetServerInfo(System.IntPtr L)
	{
		try
		{
			// Two slots: the receiver and one string, which is passed straight to SetServerInfo.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int o = obj.SetServerInfo(arg0);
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
	private static int Init(System.IntPtr L)
	{
		try
		{
			// Only the receiver is expected. The same one-slot pattern serves every parameterless
			// wrapper below: Poll, Pause, Resume, OpenMic, CloseMic, OpenSpeaker, CloseSpeaker and
			// the rest.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			int o = obj.Init();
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
	private static int SetMode(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// The mode arrives as a .NET object taken from index 2 and is unboxed into
			// GCloudVoiceMode. If the value there cannot be unboxed to that enum, the cast throws
			// and the catch turns it into a Lua error.
			gcloud_voice.GCloudVoiceMode arg0 = (gcloud_voice.GCloudVoiceMode)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.GCloudVoiceMode));
			int o = obj.SetMode(arg0);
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
	private static int Poll(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Poll returns an int code that is pushed back unchanged. This wrapper does nothing
			// else, so any work it triggers happens inside the interface implementation.
			int o = obj.Poll();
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
	private static int Pause(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Same one-slot shape as Init; the int result is handed back to Lua untouched.
			int o = obj.Pause();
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
	private static int Resume(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Mirrors Pause: the receiver is the only input and the int result the only output.
			int o = obj.Resume();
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
	private static int JoinTeamRoom(System.IntPtr L)
	{
		// An overloaded method is chosen by stack size alone, not by argument types. There is no
		// try block here, so an exception in either branch is not passed to luaL_error the way the
		// single-signature wrappers do it.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		// Three slots: receiver, string, int. For example, voice:JoinTeamRoom("room1", 5000) gives
		// a count of 3 and calls the two-argument overload with ("room1", 5000).
		if (count == 3)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			int o = obj.JoinTeamRoom(arg0,arg1);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 5);
			int o = obj.JoinTeamRoom(arg0,arg1,arg2,arg3);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Any other count, including the receiver alone or an extra argument, raises this error
		// without reading the receiver.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: gcloud_voice.IGCloudVoice.JoinTeamRoom");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int JoinRangeRoom(System.IntPtr L)
	{
		try
		{
			// Fixed at three slots, with the same string-then-int shape as the short JoinTeamRoom
			// overload, but wrapped in try/catch.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			int o = obj.JoinRangeRoom(arg0,arg1);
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
	private static int JoinNationalRoom(System.IntPtr L)
	{
		// Chosen by count: 4 for the three-argument overload, 6 for the five-argument one. The
		// role argument sits at a different index in each, 3 in the short form and 5 in the long
		// one, so scripts must order arguments to match the overload they mean.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		if (count == 4)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			// The role is taken as a .NET object and unboxed into GCloudVoiceRole, the same way
			// SetMode handles its enum.
			gcloud_voice.GCloudVoiceRole arg1 = (gcloud_voice.GCloudVoiceRole)EvteVex.LuaScriptMgr.GetNetObject(L, 3, typeof(gcloud_voice.GCloudVoiceRole));
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			int o = obj.JoinNationalRoom(arg0,arg1,arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 6)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			// In the long form two strings and an int come first, so the role is read from index 5
			// and the final int from index 6.
			gcloud_voice.GCloudVoiceRole arg3 = (gcloud_voice.GCloudVoiceRole)EvteVex.LuaScriptMgr.GetNetObject(L, 5, typeof(gcloud_voice.GCloudVoiceRole));
			int arg4 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 6);
			int o = obj.JoinNationalRoom(arg0,arg1,arg2,arg3,arg4);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Counts other than 4 and 6 end here, for example 5, which would be the short form with
		// one extra value.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: gcloud_voice.IGCloudVoice.JoinNationalRoom");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ChangeRole(System.IntPtr L)
	{
		try
		{
			// Three slots: the role enum at index 2 comes before the string at index 3, the
			// reverse of the usual string-first order in this class.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			gcloud_voice.GCloudVoiceRole arg0 = (gcloud_voice.GCloudVoiceRole)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.GCloudVoiceRole));
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			int o = obj.ChangeRole(arg0,arg1);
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
	private static int JoinFMRoom(System.IntPtr L)
	{
		try
		{
			// Receiver, string, int, the same layout as JoinRangeRoom; both values go straight to
			// JoinFMRoom.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			int o = obj.JoinFMRoom(arg0,arg1);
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
	private static int QuitRoom(System.IntPtr L)
	{
		try
		{
			// QuitRoom takes a string and an int, so a bare voice:QuitRoom("room1") gives a count
			// of 2 and does not match the required 3.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			int o = obj.QuitRoom(arg0,arg1);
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
	private static int OpenMic(System.IntPtr L)
	{
		try
		{
			// Parameterless; the int status from OpenMic is the only value Lua gets back.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			int o = obj.OpenMic();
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
	private static int CloseMic(System.IntPtr L)
	{
		try
		{
			// Mirror of OpenMic, with the same one-slot check.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			int o = obj.CloseMic();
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
	private static int OpenSpeaker(System.IntPtr L)
	{
		try
		{
			// Parameterless, like OpenMic; only the int result goes back to Lua.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			int o = obj.OpenSpeaker();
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
	private static int CloseSpeaker(System.IntPtr L)
	{
		try
		{
			// Mirror of OpenSpeaker, with the same one-slot check.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			int o = obj.CloseSpeaker();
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
	private static int EnableRoomMicrophone(System.IntPtr L)
	{
		try
		{
			// The string at index 2 comes first, then a flag read with GetBoolean from index 3.
			// Both go to EnableRoomMicrophone in that order.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			bool arg1 = EvteVex.LuaScriptMgr.GetBoolean(L, 3);
			int o = obj.EnableRoomMicrophone(arg0,arg1);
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
	private static int EnableRoomSpeaker(System.IntPtr L)
	{
		try
		{
			// Same string-then-flag layout as EnableRoomMicrophone, sent to EnableRoomSpeaker
			// instead.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			bool arg1 = EvteVex.LuaScriptMgr.GetBoolean(L, 3);
			int o = obj.EnableRoomSpeaker(arg0,arg1);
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
	private static int EnableMultiRoom(System.IntPtr L)
	{
		try
		{
			// A single flag at index 2 after the receiver.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			bool arg0 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			int o = obj.EnableMultiRoom(arg0);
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
	private static int UpdateCoordinate(System.IntPtr L)
	{
		try
		{
			// Six slots: the receiver, a string, then four values read with GetLong from indexes 3
			// to 6 and passed in that order.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 6);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			long arg1 = EvteVex.LuaScriptMgr.GetLong(L, 3);
			long arg2 = EvteVex.LuaScriptMgr.GetLong(L, 4);
			long arg3 = EvteVex.LuaScriptMgr.GetLong(L, 5);
			long arg4 = EvteVex.LuaScriptMgr.GetLong(L, 6);
			int o = obj.UpdateCoordinate(arg0,arg1,arg2,arg3,arg4);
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
	private static int ApplyMessageKey(System.IntPtr L)
	{
		// Overloaded by count: 2 slots give the one-int form. 4 slots give the string-int-int
		// form, whose first argument is read as a string rather than a number.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		if (count == 2)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// For the short form only a single int after the receiver is read;
			// voice:ApplyMessageKey(10000) gives a count of 2 and lands here.
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			int o = obj.ApplyMessageKey(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			int o = obj.ApplyMessageKey(arg0,arg1,arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Counts of 3, or above 4, fall through to this error; the receiver is not read.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: gcloud_voice.IGCloudVoice.ApplyMessageKey");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetMaxMessageLength(System.IntPtr L)
	{
		try
		{
			// One int after the receiver, passed straight to SetMaxMessageLength.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			int o = obj.SetMaxMessageLength(arg0);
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
	private static int StartRecording(System.IntPtr L)
	{
		try
		{
			// One string after the receiver, passed straight to StartRecording; no path checks
			// happen in this wrapper.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int o = obj.StartRecording(arg0);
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
	private static int StopRecording(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Takes no arguments; the int result of StopRecording goes back to Lua.
			int o = obj.StopRecording();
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
	private static int UploadRecordedFile(System.IntPtr L)
	{
		// Count 3 selects (string, int). Count 4 adds a flag at index 4 and selects the
		// three-argument overload. The first two arguments sit at the same indexes in both forms.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		if (count == 3)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			int o = obj.UploadRecordedFile(arg0,arg1);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			bool arg2 = EvteVex.LuaScriptMgr.GetBoolean(L, 4);
			int o = obj.UploadRecordedFile(arg0,arg1,arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Any other count, such as the receiver alone, is rejected here without calling the
		// interface.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: gcloud_voice.IGCloudVoice.UploadRecordedFile");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DownloadRecordedFile(System.IntPtr L)
	{
		// Count 4 gives (string, string, int). Count 5 adds a flag at index 5 and selects the
		// longer overload. As with UploadRecordedFile, the leading arguments keep their indexes.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		if (count == 4)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			int o = obj.DownloadRecordedFile(arg0,arg1,arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			bool arg3 = EvteVex.LuaScriptMgr.GetBoolean(L, 5);
			int o = obj.DownloadRecordedFile(arg0,arg1,arg2,arg3);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Counts other than 4 and 5 end here with an error naming DownloadRecordedFile.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: gcloud_voice.IGCloudVoice.DownloadRecordedFile");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayRecordedFile(System.IntPtr L)
	{
		try
		{
			// One string after the receiver, passed to PlayRecordedFile.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int o = obj.PlayRecordedFile(arg0);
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
	private static int StopPlayFile(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Parameterless stop call; only its int result goes back to Lua.
			int o = obj.StopPlayFile();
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
	private static int SpeechToText(System.IntPtr L)
	{
		// Count 4 selects (string, int, int). Count 6 selects (string, string, int, int, int), so
		// in the long form index 3 holds a string, not the first int.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		if (count == 4)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			int o = obj.SpeechToText(arg0,arg1,arg2);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 6)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			int arg2 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			int arg3 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 5);
			int arg4 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 6);
			int o = obj.SpeechToText(arg0,arg1,arg2,arg3,arg4);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		// A count of 5 or any other value not handled above raises this error.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: gcloud_voice.IGCloudVoice.SpeechToText");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ForbidMemberVoice(System.IntPtr L)
	{
		try
		{
			// Four slots in the order int, flag, string. This differs from most wrappers here,
			// which put the string first.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			bool arg1 = EvteVex.LuaScriptMgr.GetBoolean(L, 3);
			string arg2 = EvteVex.LuaScriptMgr.GetLuaString(L, 4);
			int o = obj.ForbidMemberVoice(arg0,arg1,arg2);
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
	private static int EnableLog(System.IntPtr L)
	{
		try
		{
			// A single flag after the receiver, sent to EnableLog.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			bool arg0 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			int o = obj.EnableLog(arg0);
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
	private static int GetMicLevel(System.IntPtr L)
	{
		// Count 1 calls the parameterless overload. Count 2 reads a flag from index 2 and calls
		// the one-argument overload, so voice:GetMicLevel() and voice:GetMicLevel(true) reach
		// different overloads.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		if (count == 1)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			int o = obj.GetMicLevel();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			bool arg0 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			int o = obj.GetMicLevel(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Any other count, including two or more extra arguments, raises this error.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: gcloud_voice.IGCloudVoice.GetMicLevel");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IsSpeaking(System.IntPtr L)
	{
		try
		{
			// IsSpeaking yields an int, not a bool, and Lua treats every number, 0 included, as
			// true. So a script has to compare the result with a number, not test it directly in
			// an if.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			int o = obj.IsSpeaking();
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
	private static int GetSpeakerLevel(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Parameterless; the int level is pushed back to Lua as is.
			int o = obj.GetSpeakerLevel();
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
	private static int SetSpeakerVolume(System.IntPtr L)
	{
		try
		{
			// One int after the receiver; this wrapper does no range checking before
			// SetSpeakerVolume.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			int o = obj.SetSpeakerVolume(arg0);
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
	private static int TestMic(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Parameterless; the int result of TestMic is returned to Lua.
			int o = obj.TestMic();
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
	private static int GetFileParam(System.IntPtr L)
	{
		try
		{
			// Index 3 is read as an int array and index 4 as a float array before the call. Only
			// the int result is pushed, so this wrapper returns nothing from those arrays to Lua.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int[] arg1 = EvteVex.LuaScriptMgr.GetArrayNumber<int>(L, 3);
			float[] arg2 = EvteVex.LuaScriptMgr.GetArrayNumber<float>(L, 4);
			int o = obj.GetFileParam(arg0,arg1,arg2);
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
	private static int invoke(System.IntPtr L)
	{
		try
		{
			// Five slots: three numbers cast to uint from indexes 2 to 4, then a uint array built
			// from the value at index 5.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 5);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			uint arg0 = (uint)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			uint arg1 = (uint)EvteVex.LuaScriptMgr.GetNumber(L, 3);
			uint arg2 = (uint)EvteVex.LuaScriptMgr.GetNumber(L, 4);
			uint[] arg3 = EvteVex.LuaScriptMgr.GetArrayNumber<uint>(L, 5);
			// The three uints and the array go to invoke in stack order, and only its int result
			// is pushed.
			int o = obj.invoke(arg0,arg1,arg2,arg3);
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
	private static int GetExtensionPluginContext(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Unlike the other wrappers, the result is a System.IntPtr, which is handed to the
			// IntPtr overload of Push as the single return value.
			System.IntPtr o = obj.GetExtensionPluginContext();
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
	private static int EnableSpeakerOn(System.IntPtr L)
	{
		try
		{
			// A single flag after the receiver, sent to EnableSpeakerOn.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			bool arg0 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			int o = obj.EnableSpeakerOn(arg0);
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
	private static int SetMicVolume(System.IntPtr L)
	{
		try
		{
			// One int after the receiver, passed straight to SetMicVolume.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			int o = obj.SetMicVolume(arg0);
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
	private static int SetVoiceEffects(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// The effect arrives as a .NET object and is unboxed into SoundEffects; if that fails,
			// the cast throws and the catch reports it.
			gcloud_voice.SoundEffects arg0 = (gcloud_voice.SoundEffects)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.SoundEffects));
			int o = obj.SetVoiceEffects(arg0);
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
	private static int EnableReverb(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// A single flag after the receiver, sent to EnableReverb.
			bool arg0 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			int o = obj.EnableReverb(arg0);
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
	private static int SetReverbMode(System.IntPtr L)
	{
		try
		{
			// Unlike SetMode and SetVoiceEffects, the mode here is read as a plain number and cast
			// to int, not fetched as an enum object.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			int o = obj.SetReverbMode(arg0);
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
	private static int GetVoiceIdentify(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Parameterless; the int returned by GetVoiceIdentify is pushed unchanged.
			int o = obj.GetVoiceIdentify();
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
	private static int SetBGMPath(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// One string after the receiver, passed straight to SetBGMPath.
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			int o = obj.SetBGMPath(arg0);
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
	private static int StartBGMPlay(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Parameterless; the int status of StartBGMPlay is returned to Lua.
			int o = obj.StartBGMPlay();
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
	private static int StopBGMPlay(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Parameterless stop call with the same one-slot check.
			int o = obj.StopBGMPlay();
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
	private static int PauseBGMPlay(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Parameterless; returns the int status of PauseBGMPlay.
			int o = obj.PauseBGMPlay();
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
	private static int ResumeBGMPlay(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Parameterless; returns the int status of ResumeBGMPlay.
			int o = obj.ResumeBGMPlay();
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
	private static int SetBGMVol(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// One int after the receiver, passed to SetBGMVol without range checks in this
			// wrapper.
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			int o = obj.SetBGMVol(arg0);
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
	private static int GetBGMPlayState(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// The play state comes back as an int, so Lua scripts compare it with numbers rather
			// than names.
			int o = obj.GetBGMPlayState();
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
	private static int EnableNativeBGMPlay(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// A single flag after the receiver, sent to EnableNativeBGMPlay.
			bool arg0 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			int o = obj.EnableNativeBGMPlay(arg0);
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
	private static int SetBitRate(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// One int after the receiver, passed straight to SetBitRate.
			int arg0 = (int)EvteVex.LuaScriptMgr.GetNumber(L, 2);
			int o = obj.SetBitRate(arg0);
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
	private static int GetHwState(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// Parameterless; the int from GetHwState is pushed as the single result.
			int o = obj.GetHwState();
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
	private static int SetDataFree(System.IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			gcloud_voice.IGCloudVoice obj = (gcloud_voice.IGCloudVoice)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.IGCloudVoice");
			// A single flag after the receiver, sent to SetDataFree.
			bool arg0 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			int o = obj.SetDataFree(arg0);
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
	/// Static System.Type read by GetClassType. As a static field initializer it is set before any
	/// static method of this class uses it.
	/// </summary>
	static System.Type classType = typeof(gcloud_voice.IGCloudVoice);
}
