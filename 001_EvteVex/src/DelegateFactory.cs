/*
 * Turns Lua functions into typed .NET delegates so Lua code can be handed to C# APIs that expect
 * callbacks. Register fills a static table that maps each supported delegate Type to one of the
 * factory methods below. CreateDelegate looks up the requested type and runs that factory, and
 * Clear empties the table. Each factory returns a closure over the LuaFunction. When C# invokes
 * the delegate, the closure pushes the arguments onto the function's Lua state and runs it in
 * protected mode; for delegates with a return value, it then pops and casts the first result.
 * Register must run before CreateDelegate, and only once between calls to Clear.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using System.Reflection;
using EvteVex;
using gcloud_voice;


/// <summary>
/// Holds no per-instance state; the one static table below is shared by every caller in the
/// process.
/// </summary>
public static class DelegateFactory
{
	/// <summary>
	/// Factory signature stored in the table. It takes the Lua function and returns a delegate that
	/// is already the matching concrete delegate type, typed here only as Delegate so that one
	/// table can hold every kind.
	/// </summary>
	private delegate Delegate DelegateValue(LuaFunction func);

	/// <summary>
	/// Keyed by the exact delegate Type, so lookup has no base-type or generic fallback.
	/// Action&lt;Object&gt; and Action&lt;GameObject&gt; are separate entries, and a type not
	/// listed here cannot be produced. Register fills this table and Clear empties it.
	/// </summary>
	private static Dictionary<Type, DelegateValue> dict = new Dictionary<Type, DelegateValue>();

    /// <summary>
    /// Adds one entry per supported delegate type. Dictionary.Add throws ArgumentException on a key
    /// that is already present, so a second call without Clear in between fails at the first entry
    /// and leaves the table as it was. The order of the entries has no effect on lookup.
    /// </summary>
    [NoToLuaAttribute]
	public static void Register(IntPtr L)
	{
		dict.Add(typeof(System.Action<UnityEngine.GameObject>), new DelegateValue(Action_GameObject));
		// Action here is the method group of the factory below, not the System.Action type used as
		// the key.
		dict.Add(typeof(System.Action), new DelegateValue(Action));
		dict.Add(typeof(UnityEngine.Events.UnityAction), new DelegateValue(UnityEngine_Events_UnityAction));
		dict.Add(typeof(System.Reflection.MemberFilter), new DelegateValue(System_Reflection_MemberFilter));
		dict.Add(typeof(System.Reflection.TypeFilter), new DelegateValue(System_Reflection_TypeFilter));
		dict.Add(typeof(System.Predicate<System.Object>), new DelegateValue(Predicate_object));
		dict.Add(typeof(System.Action<System.Object>), new DelegateValue(Action_object));
		dict.Add(typeof(System.Comparison<System.Object>), new DelegateValue(Comparison_object));
		dict.Add(typeof(System.Action<EvteVex.LogLine>), new DelegateValue(Action_LogLine));
		dict.Add(typeof(TestLuaDelegate.VoidDelegate), new DelegateValue(TestLuaDelegate_VoidDelegate));
		dict.Add(typeof(gcloud_voice.IGCloudVoice.ApplyMessageKeyCompleteHandler), new DelegateValue(gcloud_voice_IGCloudVoice_ApplyMessageKeyCompleteHandler));
		dict.Add(typeof(gcloud_voice.IGCloudVoice.UploadReccordFileCompleteHandler), new DelegateValue(gcloud_voice_IGCloudVoice_UploadReccordFileCompleteHandler));
		dict.Add(typeof(gcloud_voice.IGCloudVoice.DownloadRecordFileCompleteHandler), new DelegateValue(gcloud_voice_IGCloudVoice_DownloadRecordFileCompleteHandler));
		dict.Add(typeof(gcloud_voice.IGCloudVoice.PlayRecordFilCompleteHandler), new DelegateValue(gcloud_voice_IGCloudVoice_PlayRecordFilCompleteHandler));
		dict.Add(typeof(gcloud_voice.IGCloudVoice.SpeechToTextHandler), new DelegateValue(gcloud_voice_IGCloudVoice_SpeechToTextHandler));
		dict.Add(typeof(gcloud_voice.IGCloudVoice.JoinRoomCompleteHandler), new DelegateValue(gcloud_voice_IGCloudVoice_JoinRoomCompleteHandler));
		dict.Add(typeof(gcloud_voice.IGCloudVoice.QuitRoomCompleteHandler), new DelegateValue(gcloud_voice_IGCloudVoice_QuitRoomCompleteHandler));
		dict.Add(typeof(gcloud_voice.IGCloudVoice.MemberVoiceHandler), new DelegateValue(gcloud_voice_IGCloudVoice_MemberVoiceHandler));
		dict.Add(typeof(gcloud_voice.IGCloudVoice.StreamSpeechToTextHandler), new DelegateValue(gcloud_voice_IGCloudVoice_StreamSpeechToTextHandler));
		dict.Add(typeof(gcloud_voice.IGCloudVoice.StatusUpdateHandler), new DelegateValue(gcloud_voice_IGCloudVoice_StatusUpdateHandler));
		dict.Add(typeof(gcloud_voice.IGCloudVoice.ChangeRoleCompleteHandler), new DelegateValue(gcloud_voice_IGCloudVoice_ChangeRoleCompleteHandler));
		dict.Add(typeof(gcloud_voice.IGCloudVoice.RoomMemberVoiceHandler), new DelegateValue(gcloud_voice_IGCloudVoice_RoomMemberVoiceHandler));
		// Two-argument generic delegates get their own key and factory; they do not share the
		// entry for Action<GameObject> above.
		dict.Add(typeof(System.Action<UnityEngine.GameObject, System.String[]>), new DelegateValue(Action_GameObject_strings));
		dict.Add(typeof(UnityEngine.Camera.CameraCallback), new DelegateValue(Camera_CameraCallback));
		dict.Add(typeof(UnityEngine.AudioClip.PCMReaderCallback), new DelegateValue(AudioClip_PCMReaderCallback));
		dict.Add(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), new DelegateValue(AudioClip_PCMSetPositionCallback));
		dict.Add(typeof(UnityEngine.Application.LogCallback), new DelegateValue(Application_LogCallback));
		dict.Add(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), new DelegateValue(Application_AdvertisingIdentifierCallback));
		dict.Add(typeof(UnityEngine.Font.FontTextureRebuildCallback), new DelegateValue(Font_FontTextureRebuildCallback));
		dict.Add(typeof(System.Action<UnityEngine.Font>), new DelegateValue(Action_Font));
		dict.Add(typeof(EventDelegate.Callback), new DelegateValue(EventDelegate_Callback));
		dict.Add(typeof(UIWidget.OnDimensionsChanged), new DelegateValue(UIWidget_OnDimensionsChanged));
		dict.Add(typeof(UIWidget.OnPostFillCallback), new DelegateValue(UIWidget_OnPostFillCallback));
		dict.Add(typeof(UIDrawCall.OnRenderCallback), new DelegateValue(UIDrawCall_OnRenderCallback));
		dict.Add(typeof(UIWidget.HitCheck), new DelegateValue(UIWidget_HitCheck));
		dict.Add(typeof(UIToggle.Validate), new DelegateValue(UIToggle_Validate));
		dict.Add(typeof(UIInput.OnValidate), new DelegateValue(UIInput_OnValidate));
		dict.Add(typeof(UIGrid.OnReposition), new DelegateValue(UIGrid_OnReposition));
		dict.Add(typeof(System.Comparison<UnityEngine.Transform>), new DelegateValue(Comparison_Transform));
		dict.Add(typeof(UITable.OnReposition), new DelegateValue(UITable_OnReposition));
		dict.Add(typeof(UIPanel.OnGeometryUpdated), new DelegateValue(UIPanel_OnGeometryUpdated));
		dict.Add(typeof(UIPanel.OnClippingMoved), new DelegateValue(UIPanel_OnClippingMoved));
		dict.Add(typeof(UICamera.GetKeyStateFunc), new DelegateValue(UICamera_GetKeyStateFunc));
		dict.Add(typeof(UICamera.GetAxisFunc), new DelegateValue(UICamera_GetAxisFunc));
		dict.Add(typeof(UICamera.GetAnyKeyFunc), new DelegateValue(UICamera_GetAnyKeyFunc));
		dict.Add(typeof(UICamera.OnScreenResize), new DelegateValue(UICamera_OnScreenResize));
		dict.Add(typeof(UICamera.OnCustomInput), new DelegateValue(UICamera_OnCustomInput));
		dict.Add(typeof(UICamera.OnSchemeChange), new DelegateValue(UICamera_OnSchemeChange));
		dict.Add(typeof(UICamera.VoidDelegate), new DelegateValue(UICamera_VoidDelegate));
		dict.Add(typeof(UICamera.BoolDelegate), new DelegateValue(UICamera_BoolDelegate));
		dict.Add(typeof(UICamera.FloatDelegate), new DelegateValue(UICamera_FloatDelegate));
		dict.Add(typeof(UICamera.VectorDelegate), new DelegateValue(UICamera_VectorDelegate));
		dict.Add(typeof(UICamera.ObjectDelegate), new DelegateValue(UICamera_ObjectDelegate));
		dict.Add(typeof(UICamera.KeyCodeDelegate), new DelegateValue(UICamera_KeyCodeDelegate));
		dict.Add(typeof(UICamera.MoveDelegate), new DelegateValue(UICamera_MoveDelegate));
		dict.Add(typeof(UICamera.GetTouchCountCallback), new DelegateValue(UICamera_GetTouchCountCallback));
		dict.Add(typeof(UICamera.GetTouchCallback), new DelegateValue(UICamera_GetTouchCallback));
		dict.Add(typeof(UIPopupList.LegacyEvent), new DelegateValue(UIPopupList_LegacyEvent));
		dict.Add(typeof(UITexture.OnUriMainTextureChange), new DelegateValue(UITexture_OnUriMainTextureChange));
		dict.Add(typeof(UIProgressBar.OnDragFinished), new DelegateValue(UIProgressBar_OnDragFinished));
		dict.Add(typeof(UIScrollView.OnDragNotification), new DelegateValue(UIScrollView_OnDragNotification));
		dict.Add(typeof(Localization.LoadFunction), new DelegateValue(Localization_LoadFunction));
		dict.Add(typeof(Localization.OnLocalizeNotification), new DelegateValue(Localization_OnLocalizeNotification));
		dict.Add(typeof(NGUITools.FindShaderDelegate), new DelegateValue(NGUITools_FindShaderDelegate));
		dict.Add(typeof(SpringPanel.OnFinished), new DelegateValue(SpringPanel_OnFinished));
		dict.Add(typeof(UICenterOnChild.OnCenterCallback), new DelegateValue(UICenterOnChild_OnCenterCallback));
	}

    /// <summary>
    /// Main entry point: returns a delegate of type t whose invocation calls func. For example,
    /// typeof(System.Comparison&lt;UnityEngine.Transform&gt;) finds Comparison_Transform, which
    /// returns a Comparison&lt;Transform&gt; that List&lt;Transform&gt;.Sort can call directly.
    /// </summary>
    [NoToLuaAttribute]
	public static Delegate CreateDelegate(Type t, LuaFunction func)
	{
		DelegateValue value = null;

		// An unregistered type, including any type requested before Register has run or after
		// Clear, is logged and yields null rather than an exception, so callers must handle a null
		// delegate.
		if(!dict.TryGetValue(t, out value))
		{
			Debugger.LogError("Delegate {0} not register", t.FullName);
			return null;
		}

		// The factory does not invoke func itself; Lua runs only later, each time the returned
		// delegate is invoked.
		return value(func);
	}

	/// <summary>
	/// Template for every factory with parameters. BeginPCall returns a marker for the Lua stack,
	/// the arguments are pushed in declaration order, PCall runs the function with the count of
	/// pushed arguments, and EndPCall receives the same marker.
	/// </summary>
	public static Delegate Action_GameObject(LuaFunction func)
	{
		// The closure captures func, so the returned delegate keeps that LuaFunction referenced
		// for as long as the delegate itself is referenced.
		Action<UnityEngine.GameObject> action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			// The second argument is the number of values pushed since BeginPCall. Adding a
			// parameter means adding both a push and one to this count.
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// Parameterless void delegates skip the explicit begin/push/end sequence and use func.Call(),
	/// whose result array is discarded. Inside this method, Action in the declaration below still
	/// resolves to the System.Action type, because a type position ignores methods.
	/// </summary>
	public static Delegate Action(LuaFunction func)
	{
		Action action = () =>
		{
			func.Call();
		};

		return action;
	}

	public static Delegate UnityEngine_Events_UnityAction(LuaFunction func)
	{
		UnityEngine.Events.UnityAction action = () =>
		{
			func.Call();
		};

		return action;
	}

	/// <summary>
	/// Adapts a Lua predicate for member filtering. The MemberInfo goes through PushObject, and the
	/// filter criteria, an arbitrary object, go through PushVarObject, the push this class uses for
	/// parameters typed as object.
	/// </summary>
	public static Delegate System_Reflection_MemberFilter(LuaFunction func)
	{
		System.Reflection.MemberFilter action = (param0, param1) =>
		{
			int len = func.BeginPCall();
			// With several arguments, the state pointer is fetched once and reused for every push.
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.PushObject(ptr, param0);
			LuaScriptMgr.PushVarObject(ptr, param1);
			func.PCall(len, 2);
			// Results are collected with PopValues(len) before EndPCall(len), the order kept by
			// every wrapper here that returns a value.
			object[] objs2 = func.PopValues(len);
			func.EndPCall(len);
			// Only the first Lua return value is used, and any extra values are ignored. This is
			// an unboxing cast, so it throws InvalidCastException unless that element is a boxed
			// Boolean.
			return (System.Boolean)objs2[0];
		};

		return action;
	}

	public static Delegate System_Reflection_TypeFilter(LuaFunction func)
	{
		System.Reflection.TypeFilter action = (param0, param1) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			// The Type argument goes through the general Push overload, whereas MemberFilter above
			// uses PushObject for its MemberInfo.
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.PushVarObject(ptr, param1);
			func.PCall(len, 2);
			object[] objs2 = func.PopValues(len);
			func.EndPCall(len);
			return (System.Boolean)objs2[0];
		};

		return action;
	}

	/// <summary>
	/// Each element is handed to Lua through PushVarObject, and the Lua function must return a
	/// boolean as its first value.
	/// </summary>
	public static Delegate Predicate_object(LuaFunction func)
	{
		Predicate<System.Object> action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.PushVarObject(func.GetLuaState(), param0);
			func.PCall(len, 1);
			object[] objs1 = func.PopValues(len);
			func.EndPCall(len);
			return (System.Boolean)objs1[0];
		};

		return action;
	}

	public static Delegate Action_object(LuaFunction func)
	{
		Action<System.Object> action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.PushVarObject(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// Sorting uses the sign of the Lua result. A Lua function returning -1 for (a, b) places a
	/// before b, 0 treats them as equal, and a positive value places b first. The unboxing cast
	/// below needs the first element to be a boxed Int32.
	/// </summary>
	public static Delegate Comparison_object(LuaFunction func)
	{
		System.Comparison<System.Object> action = (param0, param1) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.PushVarObject(ptr, param0);
			LuaScriptMgr.PushVarObject(ptr, param1);
			func.PCall(len, 2);
			object[] objs2 = func.PopValues(len);
			func.EndPCall(len);
			return (System.Int32)objs2[0];
		};

		return action;
	}

	/// <summary>
	/// LogLine goes through PushValue, the only use of that push in this class; the other
	/// single-argument wrappers use the Push overloads.
	/// </summary>
	public static Delegate Action_LogLine(LuaFunction func)
	{
		Action<EvteVex.LogLine> action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.PushValue(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate TestLuaDelegate_VoidDelegate(LuaFunction func)
	{
		TestLuaDelegate.VoidDelegate action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// The gcloud_voice wrappers below are all void and differ only in arity. Each pushes its
	/// parameters in order and passes the matching count: 1 here, and 3 for the upload, download,
	/// speech-to-text, join, quit, status and room-member handlers. The play and member-voice
	/// handlers take 2, and the stream speech-to-text and change-role handlers take 4.
	/// </summary>
	public static Delegate gcloud_voice_IGCloudVoice_ApplyMessageKeyCompleteHandler(LuaFunction func)
	{
		gcloud_voice.IGCloudVoice.ApplyMessageKeyCompleteHandler action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate gcloud_voice_IGCloudVoice_UploadReccordFileCompleteHandler(LuaFunction func)
	{
		gcloud_voice.IGCloudVoice.UploadReccordFileCompleteHandler action = (param0, param1, param2) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			func.PCall(len, 3);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate gcloud_voice_IGCloudVoice_DownloadRecordFileCompleteHandler(LuaFunction func)
	{
		gcloud_voice.IGCloudVoice.DownloadRecordFileCompleteHandler action = (param0, param1, param2) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			func.PCall(len, 3);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate gcloud_voice_IGCloudVoice_PlayRecordFilCompleteHandler(LuaFunction func)
	{
		gcloud_voice.IGCloudVoice.PlayRecordFilCompleteHandler action = (param0, param1) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			func.PCall(len, 2);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate gcloud_voice_IGCloudVoice_SpeechToTextHandler(LuaFunction func)
	{
		gcloud_voice.IGCloudVoice.SpeechToTextHandler action = (param0, param1, param2) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			func.PCall(len, 3);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate gcloud_voice_IGCloudVoice_JoinRoomCompleteHandler(LuaFunction func)
	{
		gcloud_voice.IGCloudVoice.JoinRoomCompleteHandler action = (param0, param1, param2) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			func.PCall(len, 3);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate gcloud_voice_IGCloudVoice_QuitRoomCompleteHandler(LuaFunction func)
	{
		gcloud_voice.IGCloudVoice.QuitRoomCompleteHandler action = (param0, param1, param2) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			func.PCall(len, 3);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate gcloud_voice_IGCloudVoice_MemberVoiceHandler(LuaFunction func)
	{
		gcloud_voice.IGCloudVoice.MemberVoiceHandler action = (param0, param1) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			// The first parameter is an array and goes through PushArray; the second uses the
			// ordinary Push.
			LuaScriptMgr.PushArray(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			func.PCall(len, 2);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate gcloud_voice_IGCloudVoice_StreamSpeechToTextHandler(LuaFunction func)
	{
		gcloud_voice.IGCloudVoice.StreamSpeechToTextHandler action = (param0, param1, param2, param3) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			LuaScriptMgr.Push(ptr, param3);
			func.PCall(len, 4);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate gcloud_voice_IGCloudVoice_StatusUpdateHandler(LuaFunction func)
	{
		gcloud_voice.IGCloudVoice.StatusUpdateHandler action = (param0, param1, param2) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			func.PCall(len, 3);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate gcloud_voice_IGCloudVoice_ChangeRoleCompleteHandler(LuaFunction func)
	{
		gcloud_voice.IGCloudVoice.ChangeRoleCompleteHandler action = (param0, param1, param2, param3) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			LuaScriptMgr.Push(ptr, param3);
			func.PCall(len, 4);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate gcloud_voice_IGCloudVoice_RoomMemberVoiceHandler(LuaFunction func)
	{
		gcloud_voice.IGCloudVoice.RoomMemberVoiceHandler action = (param0, param1, param2) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			func.PCall(len, 3);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// The string array goes through PushArray while the GameObject uses Push. PCall gets 2 because
	/// the whole array counts as a single argument.
	/// </summary>
	public static Delegate Action_GameObject_strings(LuaFunction func)
	{
		Action<UnityEngine.GameObject, System.String[]> action = (param0, param1) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.PushArray(ptr, param1);
			func.PCall(len, 2);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate Camera_CameraCallback(LuaFunction func)
	{
		UnityEngine.Camera.CameraCallback action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// Unity passes the sample buffer as float[]. It is pushed whole as one array argument, and no
	/// value is read back after the call.
	/// </summary>
	public static Delegate AudioClip_PCMReaderCallback(LuaFunction func)
	{
		UnityEngine.AudioClip.PCMReaderCallback action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.PushArray(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// Unity passes the new sample position as an int, pushed as the single argument.
	/// </summary>
	public static Delegate AudioClip_PCMSetPositionCallback(LuaFunction func)
	{
		UnityEngine.AudioClip.PCMSetPositionCallback action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// Unity's log callback passes the message, the stack trace and the LogType, pushed in that
	/// order as three arguments.
	/// </summary>
	public static Delegate Application_LogCallback(LuaFunction func)
	{
		UnityEngine.Application.LogCallback action = (param0, param1, param2) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			func.PCall(len, 3);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// Unity passes the advertising id, the tracking-enabled flag and an error message, pushed in
	/// that order.
	/// </summary>
	public static Delegate Application_AdvertisingIdentifierCallback(LuaFunction func)
	{
		UnityEngine.Application.AdvertisingIdentifierCallback action = (param0, param1, param2) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			func.PCall(len, 3);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// No-argument callback that uses func.Call() like the other parameterless void delegates.
	/// </summary>
	public static Delegate Font_FontTextureRebuildCallback(LuaFunction func)
	{
		UnityEngine.Font.FontTextureRebuildCallback action = () =>
		{
			func.Call();
		};

		return action;
	}

	public static Delegate Action_Font(LuaFunction func)
	{
		Action<UnityEngine.Font> action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate EventDelegate_Callback(LuaFunction func)
	{
		EventDelegate.Callback action = () =>
		{
			func.Call();
		};

		return action;
	}

	public static Delegate UIWidget_OnDimensionsChanged(LuaFunction func)
	{
		UIWidget.OnDimensionsChanged action = () =>
		{
			func.Call();
		};

		return action;
	}

	/// <summary>
	/// Five arguments: the first two go through Push and the last three through PushObject, and
	/// PCall receives 5. Changing the push kind for one argument changes how that value appears in
	/// Lua, not the count.
	/// </summary>
	public static Delegate UIWidget_OnPostFillCallback(LuaFunction func)
	{
		UIWidget.OnPostFillCallback action = (param0, param1, param2, param3, param4) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.PushObject(ptr, param2);
			LuaScriptMgr.PushObject(ptr, param3);
			LuaScriptMgr.PushObject(ptr, param4);
			func.PCall(len, 5);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate UIDrawCall_OnRenderCallback(LuaFunction func)
	{
		UIDrawCall.OnRenderCallback action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// One-parameter delegates that return a value follow the begin/push/call/pop/end order and
	/// cast the first result. UIWidget.HitCheck, UIToggle.Validate and UICamera.GetKeyStateFunc
	/// each need that result to be a boxed Boolean.
	/// </summary>
	public static Delegate UIWidget_HitCheck(LuaFunction func)
	{
		UIWidget.HitCheck action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			object[] objs1 = func.PopValues(len);
			func.EndPCall(len);
			return (System.Boolean)objs1[0];
		};

		return action;
	}

	public static Delegate UIToggle_Validate(LuaFunction func)
	{
		UIToggle.Validate action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			object[] objs1 = func.PopValues(len);
			func.EndPCall(len);
			return (System.Boolean)objs1[0];
		};

		return action;
	}

	/// <summary>
	/// Three arguments in, one char out. The first Lua result is unboxed as System.Char, so it must
	/// be a boxed Char when PopValues hands it over, or the cast throws InvalidCastException.
	/// </summary>
	public static Delegate UIInput_OnValidate(LuaFunction func)
	{
		UIInput.OnValidate action = (param0, param1, param2) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			func.PCall(len, 3);
			object[] objs3 = func.PopValues(len);
			func.EndPCall(len);
			return (System.Char)objs3[0];
		};

		return action;
	}

	public static Delegate UIGrid_OnReposition(LuaFunction func)
	{
		UIGrid.OnReposition action = () =>
		{
			func.Call();
		};

		return action;
	}

	/// <summary>
	/// Two Transforms are pushed, and the sign of the first Lua result decides their order, as in
	/// Comparison_object. The difference is that these arguments use Push rather than
	/// PushVarObject.
	/// </summary>
	public static Delegate Comparison_Transform(LuaFunction func)
	{
		System.Comparison<UnityEngine.Transform> action = (param0, param1) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			func.PCall(len, 2);
			object[] objs2 = func.PopValues(len);
			func.EndPCall(len);
			return (System.Int32)objs2[0];
		};

		return action;
	}

	public static Delegate UITable_OnReposition(LuaFunction func)
	{
		UITable.OnReposition action = () =>
		{
			func.Call();
		};

		return action;
	}

	public static Delegate UIPanel_OnGeometryUpdated(LuaFunction func)
	{
		UIPanel.OnGeometryUpdated action = () =>
		{
			func.Call();
		};

		return action;
	}

	public static Delegate UIPanel_OnClippingMoved(LuaFunction func)
	{
		UIPanel.OnClippingMoved action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate UICamera_GetKeyStateFunc(LuaFunction func)
	{
		UICamera.GetKeyStateFunc action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			object[] objs1 = func.PopValues(len);
			func.EndPCall(len);
			return (System.Boolean)objs1[0];
		};

		return action;
	}

	/// <summary>
	/// The first result is unboxed as System.Single, so the cast throws unless that element is a
	/// boxed Single; a boxed Double or Int32 is not converted.
	/// </summary>
	public static Delegate UICamera_GetAxisFunc(LuaFunction func)
	{
		UICamera.GetAxisFunc action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			object[] objs1 = func.PopValues(len);
			func.EndPCall(len);
			return (System.Single)objs1[0];
		};

		return action;
	}

	/// <summary>
	/// Parameterless but returning a value: it uses func.Call() and takes element 0 of the result
	/// array, cast to Boolean.
	/// </summary>
	public static Delegate UICamera_GetAnyKeyFunc(LuaFunction func)
	{
		UICamera.GetAnyKeyFunc action = () =>
		{
			return (System.Boolean)func.Call()[0];
		};

		return action;
	}

	public static Delegate UICamera_OnScreenResize(LuaFunction func)
	{
		UICamera.OnScreenResize action = () =>
		{
			func.Call();
		};

		return action;
	}

	public static Delegate UICamera_OnCustomInput(LuaFunction func)
	{
		UICamera.OnCustomInput action = () =>
		{
			func.Call();
		};

		return action;
	}

	public static Delegate UICamera_OnSchemeChange(LuaFunction func)
	{
		UICamera.OnSchemeChange action = () =>
		{
			func.Call();
		};

		return action;
	}

	public static Delegate UICamera_VoidDelegate(LuaFunction func)
	{
		UICamera.VoidDelegate action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// This UICamera two-argument void delegate and the ones below push both parameters with Push
	/// and pass 2 to PCall.
	/// </summary>
	public static Delegate UICamera_BoolDelegate(LuaFunction func)
	{
		UICamera.BoolDelegate action = (param0, param1) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			func.PCall(len, 2);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate UICamera_FloatDelegate(LuaFunction func)
	{
		UICamera.FloatDelegate action = (param0, param1) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			func.PCall(len, 2);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate UICamera_VectorDelegate(LuaFunction func)
	{
		UICamera.VectorDelegate action = (param0, param1) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			func.PCall(len, 2);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate UICamera_ObjectDelegate(LuaFunction func)
	{
		UICamera.ObjectDelegate action = (param0, param1) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			func.PCall(len, 2);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate UICamera_KeyCodeDelegate(LuaFunction func)
	{
		UICamera.KeyCodeDelegate action = (param0, param1) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			func.PCall(len, 2);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate UICamera_MoveDelegate(LuaFunction func)
	{
		UICamera.MoveDelegate action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// Same shortcut as GetAnyKeyFunc, with the first result unboxed as Int32.
	/// </summary>
	public static Delegate UICamera_GetTouchCountCallback(LuaFunction func)
	{
		UICamera.GetTouchCountCallback action = () =>
		{
			return (System.Int32)func.Call()[0];
		};

		return action;
	}

	/// <summary>
	/// The first Lua result is cast to UICamera.Touch, the return type of this delegate, after the
	/// usual pop-before-end order.
	/// </summary>
	public static Delegate UICamera_GetTouchCallback(LuaFunction func)
	{
		UICamera.GetTouchCallback action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			object[] objs1 = func.PopValues(len);
			func.EndPCall(len);
			return (UICamera.Touch)objs1[0];
		};

		return action;
	}

	public static Delegate UIPopupList_LegacyEvent(LuaFunction func)
	{
		UIPopupList.LegacyEvent action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// Three parameters, each pushed with Push, with no result read back.
	/// </summary>
	public static Delegate UITexture_OnUriMainTextureChange(LuaFunction func)
	{
		UITexture.OnUriMainTextureChange action = (param0, param1, param2) =>
		{
			int len = func.BeginPCall();
			IntPtr ptr = func.GetLuaState();
			LuaScriptMgr.Push(ptr, param0);
			LuaScriptMgr.Push(ptr, param1);
			LuaScriptMgr.Push(ptr, param2);
			func.PCall(len, 3);
			func.EndPCall(len);
		};

		return action;
	}

	public static Delegate UIProgressBar_OnDragFinished(LuaFunction func)
	{
		UIProgressBar.OnDragFinished action = () =>
		{
			func.Call();
		};

		return action;
	}

	public static Delegate UIScrollView_OnDragNotification(LuaFunction func)
	{
		UIScrollView.OnDragNotification action = () =>
		{
			func.Call();
		};

		return action;
	}

	/// <summary>
	/// Takes one argument and expects the first Lua result to be a byte[]. The cast to
	/// System.Byte[] is a reference conversion, so a result that arrives as null is returned as
	/// null instead of throwing.
	/// </summary>
	public static Delegate Localization_LoadFunction(LuaFunction func)
	{
		Localization.LoadFunction action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			object[] objs1 = func.PopValues(len);
			func.EndPCall(len);
			return (System.Byte[])objs1[0];
		};

		return action;
	}

	public static Delegate Localization_OnLocalizeNotification(LuaFunction func)
	{
		Localization.OnLocalizeNotification action = () =>
		{
			func.Call();
		};

		return action;
	}

	/// <summary>
	/// Returns the first Lua result cast to UnityEngine.Shader, a reference conversion like the
	/// byte[] case, so a null result is returned as null.
	/// </summary>
	public static Delegate NGUITools_FindShaderDelegate(LuaFunction func)
	{
		NGUITools.FindShaderDelegate action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			object[] objs1 = func.PopValues(len);
			func.EndPCall(len);
			return (UnityEngine.Shader)objs1[0];
		};

		return action;
	}

	/// <summary>
	/// Another parameterless void callback built on func.Call().
	/// </summary>
	public static Delegate SpringPanel_OnFinished(LuaFunction func)
	{
		SpringPanel.OnFinished action = () =>
		{
			func.Call();
		};

		return action;
	}

	/// <summary>
	/// One-argument void callback using the standard begin/push/call/end sequence.
	/// </summary>
	public static Delegate UICenterOnChild_OnCenterCallback(LuaFunction func)
	{
		UICenterOnChild.OnCenterCallback action = (param0) =>
		{
			int len = func.BeginPCall();
			LuaScriptMgr.Push(func.GetLuaState(), param0);
			func.PCall(len, 1);
			func.EndPCall(len);
		};

		return action;
	}

	/// <summary>
	/// Empties the type table so Register can be called again without duplicate-key exceptions;
	/// until then, CreateDelegate logs an error and returns null for every type. Delegates already
	/// created stay usable, since each closure holds its own LuaFunction rather than reading the
	/// table.
	/// </summary>
	public static void Clear()
	{
		dict.Clear();
	}
}
