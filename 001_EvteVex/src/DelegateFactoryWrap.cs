/*
 * Exposes delegate construction to Lua scripts. Register publishes a library named DelegateFactory
 * whose entries map Lua-side names to the static wrappers below. A script call such as
 * DelegateFactory.UIGrid_OnReposition(fn) reaches the wrapper of that name with fn at stack index
 * 1. The wrapper checks the argument count, reads fn as a Lua function, passes it to the
 * DelegateFactory method of the same name, pushes the returned Delegate and reports one result.
 * Clear takes no arguments and returns none, and the delegate wrappers and Clear turn any thrown
 * exception into a Lua error. The only shared state is the cached classType.
 */
using System;
using LuaInterface;
using EvteVex;

/// <summary>
/// All members are static, so Register needs no instance and works on whatever Lua state pointer it
/// is given; besides classType there is no field that calls could share.
/// </summary>
public class DelegateFactoryWrap
{
	/// <summary>
	/// Must run on a Lua state before any script there refers to DelegateFactory, because the
	/// library only exists once RegisterLib has been called. Each string in the array is the key
	/// scripts use, so renaming a string changes the script-facing name even when the C# method
	/// keeps its own name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Only the name/function pairs in this array are handed to RegisterLib, so a wrapper
		// written below but left out of it cannot be reached from Lua. The key New is bound to
		// _CreateDelegateFactory, which makes DelegateFactory.New() raise an error instead of
		// building an object.
		LuaMethod[] regs = new LuaMethod[]
		{
            new LuaMethod("Action_GameObject", Action_GameObject),
            new LuaMethod("Action", Action),
            new LuaMethod("UnityEngine_Events_UnityAction", UnityEngine_Events_UnityAction),
            new LuaMethod("System_Reflection_MemberFilter", System_Reflection_MemberFilter),
            new LuaMethod("System_Reflection_TypeFilter", System_Reflection_TypeFilter),
            new LuaMethod("Predicate_object", Predicate_object),
            new LuaMethod("Action_object", Action_object),
            new LuaMethod("Comparison_object", Comparison_object),
            new LuaMethod("Action_LogLine", Action_LogLine),
            new LuaMethod("TestLuaDelegate_VoidDelegate", TestLuaDelegate_VoidDelegate),
            new LuaMethod("gcloud_voice_IGCloudVoice_ApplyMessageKeyCompleteHandler", gcloud_voice_IGCloudVoice_ApplyMessageKeyCompleteHandler),
            new LuaMethod("gcloud_voice_IGCloudVoice_UploadReccordFileCompleteHandler", gcloud_voice_IGCloudVoice_UploadReccordFileCompleteHandler),
            new LuaMethod("gcloud_voice_IGCloudVoice_DownloadRecordFileCompleteHandler", gcloud_voice_IGCloudVoice_DownloadRecordFileCompleteHandler),
            new LuaMethod("gcloud_voice_IGCloudVoice_PlayRecordFilCompleteHandler", gcloud_voice_IGCloudVoice_PlayRecordFilCompleteHandler),
            new LuaMethod("gcloud_voice_IGCloudVoice_SpeechToTextHandler", gcloud_voice_IGCloudVoice_SpeechToTextHandler),
            new LuaMethod("gcloud_voice_IGCloudVoice_JoinRoomCompleteHandler", gcloud_voice_IGCloudVoice_JoinRoomCompleteHandler),
            new LuaMethod("gcloud_voice_IGCloudVoice_QuitRoomCompleteHandler", gcloud_voice_IGCloudVoice_QuitRoomCompleteHandler),
            new LuaMethod("gcloud_voice_IGCloudVoice_MemberVoiceHandler", gcloud_voice_IGCloudVoice_MemberVoiceHandler),
            new LuaMethod("gcloud_voice_IGCloudVoice_StreamSpeechToTextHandler", gcloud_voice_IGCloudVoice_StreamSpeechToTextHandler),
            new LuaMethod("gcloud_voice_IGCloudVoice_StatusUpdateHandler", gcloud_voice_IGCloudVoice_StatusUpdateHandler),
            new LuaMethod("gcloud_voice_IGCloudVoice_ChangeRoleCompleteHandler", gcloud_voice_IGCloudVoice_ChangeRoleCompleteHandler),
            new LuaMethod("gcloud_voice_IGCloudVoice_RoomMemberVoiceHandler", gcloud_voice_IGCloudVoice_RoomMemberVoiceHandler),
            new LuaMethod("Action_GameObject_strings", Action_GameObject_strings),
            new LuaMethod("Camera_CameraCallback", Camera_CameraCallback),
            new LuaMethod("AudioClip_PCMReaderCallback", AudioClip_PCMReaderCallback),
            new LuaMethod("AudioClip_PCMSetPositionCallback", AudioClip_PCMSetPositionCallback),
            new LuaMethod("Application_LogCallback", Application_LogCallback),
            new LuaMethod("Application_AdvertisingIdentifierCallback", Application_AdvertisingIdentifierCallback),
            new LuaMethod("Font_FontTextureRebuildCallback", Font_FontTextureRebuildCallback),
            new LuaMethod("Action_Font", Action_Font),
            new LuaMethod("EventDelegate_Callback", EventDelegate_Callback),
            new LuaMethod("UIWidget_OnDimensionsChanged", UIWidget_OnDimensionsChanged),
            new LuaMethod("UIWidget_OnPostFillCallback", UIWidget_OnPostFillCallback),
            new LuaMethod("UIDrawCall_OnRenderCallback", UIDrawCall_OnRenderCallback),
            new LuaMethod("UIWidget_HitCheck", UIWidget_HitCheck),
            new LuaMethod("UIToggle_Validate", UIToggle_Validate),
            new LuaMethod("UIInput_OnValidate", UIInput_OnValidate),
            new LuaMethod("UIGrid_OnReposition", UIGrid_OnReposition),
            new LuaMethod("Comparison_Transform", Comparison_Transform),
            new LuaMethod("UITable_OnReposition", UITable_OnReposition),
            new LuaMethod("UIPanel_OnGeometryUpdated", UIPanel_OnGeometryUpdated),
            new LuaMethod("UIPanel_OnClippingMoved", UIPanel_OnClippingMoved),
            new LuaMethod("UICamera_GetKeyStateFunc", UICamera_GetKeyStateFunc),
            new LuaMethod("UICamera_GetAxisFunc", UICamera_GetAxisFunc),
            new LuaMethod("UICamera_GetAnyKeyFunc", UICamera_GetAnyKeyFunc),
            new LuaMethod("UICamera_OnScreenResize", UICamera_OnScreenResize),
            new LuaMethod("UICamera_OnCustomInput", UICamera_OnCustomInput),
            new LuaMethod("UICamera_OnSchemeChange", UICamera_OnSchemeChange),
            new LuaMethod("UICamera_VoidDelegate", UICamera_VoidDelegate),
            new LuaMethod("UICamera_BoolDelegate", UICamera_BoolDelegate),
            new LuaMethod("UICamera_FloatDelegate", UICamera_FloatDelegate),
            new LuaMethod("UICamera_VectorDelegate", UICamera_VectorDelegate),
            new LuaMethod("UICamera_ObjectDelegate", UICamera_ObjectDelegate),
            new LuaMethod("UICamera_KeyCodeDelegate", UICamera_KeyCodeDelegate),
            new LuaMethod("UICamera_MoveDelegate", UICamera_MoveDelegate),
            new LuaMethod("UICamera_GetTouchCountCallback", UICamera_GetTouchCountCallback),
            new LuaMethod("UICamera_GetTouchCallback", UICamera_GetTouchCallback),
            new LuaMethod("UIPopupList_LegacyEvent", UIPopupList_LegacyEvent),
            new LuaMethod("UITexture_OnUriMainTextureChange", UITexture_OnUriMainTextureChange),
            new LuaMethod("UIProgressBar_OnDragFinished", UIProgressBar_OnDragFinished),
            new LuaMethod("UIScrollView_OnDragNotification", UIScrollView_OnDragNotification),
            new LuaMethod("Localization_LoadFunction", Localization_LoadFunction),
            new LuaMethod("Localization_OnLocalizeNotification", Localization_OnLocalizeNotification),
            new LuaMethod("NGUITools_FindShaderDelegate", NGUITools_FindShaderDelegate),
            new LuaMethod("SpringPanel_OnFinished", SpringPanel_OnFinished),
            new LuaMethod("UICenterOnChild_OnCenterCallback", UICenterOnChild_OnCenterCallback),
            new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateDelegateFactory),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Publishes the array for the state L under the library name DelegateFactory; from then on
		// scripts call the entries as DelegateFactory.Action(fn), DelegateFactory.Clear() and so
		// on.
		LuaScriptMgr.RegisterLib(L, "DelegateFactory", regs);
	}

	/// <summary>
	/// Bound to the Lua key New. Every DelegateFactory call in this class is static, so an attempt
	/// to construct one from Lua is turned into an error rather than returning an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDelegateFactory(IntPtr L)
	{
		// Raises a Lua error carrying this message; a script that calls DelegateFactory.New()
		// receives this text as its error.
		LuaDLL.luaL_error(L, "DelegateFactory class does not have a constructor function");
		// Keeps every C# path returning an int as the LuaCSFunction signature requires; in
		// standard Lua, luaL_error does not return to its caller.
		return 0;
	}

	/// <summary>
	/// Reads nothing from the stack, so any arguments a script passes are ignored; it pushes one
	/// value and reports one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// classType is set by its static initializer before any static field of the class is first
		// read, so the value pushed here refers to the factory type.
		LuaScriptMgr.Push(L, classType);
		// Tells Lua that exactly one value, the pushed type, is the call's result.
		return 1;
	}

	/// <summary>
	/// Shared by every call to GetClassType and never reassigned in this class. It names the
	/// factory type, not this wrapper class, so scripts receive the type whose methods the wrappers
	/// forward to.
	/// </summary>
	static Type classType = typeof(DelegateFactory);

    /// <summary>
    /// Every delegate wrapper below follows these steps: argument count check, fetch of slot 1,
    /// factory call, push and return 1. The Lua key in Register, this method's name and the
    /// DelegateFactory method it calls all share one spelling, so renaming one of them means
    /// updating the others.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Action_GameObject(IntPtr L)
    {
        try
        {
            // Compares the call's argument count with 1 before any slot is read, so the fetch
            // below only runs once this check has returned normally.
            LuaScriptMgr.CheckArgsCount(L, 1);
            // Stack index 1 holds the first Lua argument. GetLuaFunction wraps that slot as a
            // LuaFunction, and DelegateFactory.Action_GameObject turns it into the Delegate this
            // wrapper returns.
            Delegate arg0 = DelegateFactory.Action_GameObject(LuaScriptMgr.GetLuaFunction(L, 1));
            // Leaves the delegate on top of the Lua stack as the call's single result.
            LuaScriptMgr.Push(L, arg0);
            // The returned number tells Lua how many values on the stack are results; a count
            // other than 1 would make Lua take the wrong slots.
            return 1;
        }
        catch (Exception e)
        {
            // Exception.ToString includes the exception type, message and stack trace, so the Lua
            // error text shows where on the C# side the call failed.
            LuaDLL.luaL_error(L, e.ToString());
            // Reports zero results; it is only reached if the error call returns.
            return 0;
        }
    }

    /// <summary>
    /// Lua key Action. For DelegateFactory.Action(f), f is read from slot 1,
    /// DelegateFactory.Action(f) builds the delegate, and that delegate is the one value the script
    /// gets back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Action(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Action(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Each call runs the factory again; nothing in this wrapper reuses a delegate from an earlier
    /// call, so two scripts passing the same function each get the factory's fresh result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnityEngine_Events_UnityAction(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UnityEngine_Events_UnityAction(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// The try block also covers Push, so a failure while pushing the delegate becomes a Lua error
    /// just as a failure inside the factory does.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int System_Reflection_MemberFilter(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.System_Reflection_MemberFilter(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// MonoPInvokeCallback marks this static method so it can be handed to native Lua code as a
    /// LuaCSFunction on ahead-of-time compiled platforms; it has to stay static for that to work.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int System_Reflection_TypeFilter(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.System_Reflection_TypeFilter(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Lua key Predicate_object. A call with no arguments, or with two, meets the count check of 1
    /// before GetLuaFunction runs.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Predicate_object(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Predicate_object(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// The local is typed as the base Delegate, so Push receives the factory result without any
    /// cast to a concrete delegate type in this method.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Action_object(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Action_object(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key Comparison_object. Trace: DelegateFactory.Comparison_object(cmp) puts cmp at index
    /// 1, the factory converts it, the delegate is pushed, and the method returns 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Comparison_object(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Comparison_object(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Same shape as the wrappers above; only the factory method differs. Any exception from
    /// DelegateFactory.Action_LogLine reaches the catch and becomes the Lua error text.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Action_LogLine(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Action_LogLine(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key TestLuaDelegate_VoidDelegate. Argument 1 is the only slot read; no other stack slot
    /// is examined.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TestLuaDelegate_VoidDelegate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.TestLuaDelegate_VoidDelegate(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// First of the voice handler wrappers. Each forwards slot 1 to the DelegateFactory method of
    /// its own name and returns one delegate.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int gcloud_voice_IGCloudVoice_ApplyMessageKeyCompleteHandler(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.gcloud_voice_IGCloudVoice_ApplyMessageKeyCompleteHandler(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// The Lua key and the factory method use the spelling UploadReccordFileCompleteHandler; the
    /// three names have to stay identical for the script call to reach this factory method.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int gcloud_voice_IGCloudVoice_UploadReccordFileCompleteHandler(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.gcloud_voice_IGCloudVoice_UploadReccordFileCompleteHandler(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Download handler wrapper. On success exactly one value is pushed; on any exception the call
    /// ends in a Lua error carrying e.ToString().
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int gcloud_voice_IGCloudVoice_DownloadRecordFileCompleteHandler(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.gcloud_voice_IGCloudVoice_DownloadRecordFileCompleteHandler(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// The Lua key and the factory method use the spelling PlayRecordFilCompleteHandler; changing
    /// it in only one place would break the link between script and factory.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int gcloud_voice_IGCloudVoice_PlayRecordFilCompleteHandler(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.gcloud_voice_IGCloudVoice_PlayRecordFilCompleteHandler(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Speech-to-text handler wrapper. Slot 1 is wrapped as a LuaFunction before the factory sees
    /// it, so the factory receives a wrapper object rather than a raw stack index.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int gcloud_voice_IGCloudVoice_SpeechToTextHandler(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.gcloud_voice_IGCloudVoice_SpeechToTextHandler(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Join room handler wrapper. No state is kept between calls; each call's result depends only
    /// on its argument and the factory.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int gcloud_voice_IGCloudVoice_JoinRoomCompleteHandler(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.gcloud_voice_IGCloudVoice_JoinRoomCompleteHandler(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Quit room handler wrapper. Returns 1 after Push, matching the single delegate left on the
    /// stack.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int gcloud_voice_IGCloudVoice_QuitRoomCompleteHandler(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.gcloud_voice_IGCloudVoice_QuitRoomCompleteHandler(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Member voice handler wrapper. The count check of 1 runs before the function is fetched, so a
    /// call with no arguments never reaches GetLuaFunction.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int gcloud_voice_IGCloudVoice_MemberVoiceHandler(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.gcloud_voice_IGCloudVoice_MemberVoiceHandler(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Streaming speech-to-text handler wrapper. Exceptions raised while building the delegate are
    /// reported to the script as a Lua error, not thrown further on the C# side.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int gcloud_voice_IGCloudVoice_StreamSpeechToTextHandler(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.gcloud_voice_IGCloudVoice_StreamSpeechToTextHandler(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Status update handler wrapper. Lua key gcloud_voice_IGCloudVoice_StatusUpdateHandler maps
    /// here through the Register array.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int gcloud_voice_IGCloudVoice_StatusUpdateHandler(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.gcloud_voice_IGCloudVoice_StatusUpdateHandler(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Change role handler wrapper. Same sequence of check, fetch, build and push; the result count
    /// is 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int gcloud_voice_IGCloudVoice_ChangeRoleCompleteHandler(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.gcloud_voice_IGCloudVoice_ChangeRoleCompleteHandler(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Last of the voice handler wrappers; its Lua key is
    /// gcloud_voice_IGCloudVoice_RoomMemberVoiceHandler.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int gcloud_voice_IGCloudVoice_RoomMemberVoiceHandler(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.gcloud_voice_IGCloudVoice_RoomMemberVoiceHandler(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }
    /// <summary>
    /// Lua key Action_GameObject_strings. The script passes one function; whatever parameters the
    /// produced delegate takes are decided by DelegateFactory, not here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Action_GameObject_strings(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Action_GameObject_strings(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key Camera_CameraCallback. Trace: one Lua function in slot 1, one delegate returned,
    /// result count 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Camera_CameraCallback(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Camera_CameraCallback(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key AudioClip_PCMReaderCallback. The wrapper itself does no audio work; it only converts
    /// the Lua function into a delegate through the factory.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AudioClip_PCMReaderCallback(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.AudioClip_PCMReaderCallback(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key AudioClip_PCMSetPositionCallback. A wrong argument count is caught at the first step
    /// inside the try.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AudioClip_PCMSetPositionCallback(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.AudioClip_PCMSetPositionCallback(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key Application_LogCallback. The delegate built here is handed back to the script, which
    /// decides where to attach it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Application_LogCallback(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Application_LogCallback(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key Application_AdvertisingIdentifierCallback. Only slot 1 is consumed and one delegate
    /// is produced.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Application_AdvertisingIdentifierCallback(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Application_AdvertisingIdentifierCallback(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key Font_FontTextureRebuildCallback. Building the delegate and pushing it both sit
    /// inside the try, so either failing yields the same Lua error path.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Font_FontTextureRebuildCallback(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Font_FontTextureRebuildCallback(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key Action_Font. DelegateFactory.Action_Font receives the wrapped function and returns
    /// the Delegate pushed below.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Action_Font(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Action_Font(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key EventDelegate_Callback. Returning 1 hands the delegate to the script as the call's
    /// value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EventDelegate_Callback(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.EventDelegate_Callback(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UIWidget_OnDimensionsChanged. A second call with the same function goes through the
    /// factory again; nothing is cached in this class.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UIWidget_OnDimensionsChanged(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UIWidget_OnDimensionsChanged(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UIWidget_OnPostFillCallback. The argument count must be 1 before the slot is read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UIWidget_OnPostFillCallback(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UIWidget_OnPostFillCallback(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UIDrawCall_OnRenderCallback. Errors come back to Lua with the full exception text
    /// from e.ToString().
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UIDrawCall_OnRenderCallback(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UIDrawCall_OnRenderCallback(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UIWidget_HitCheck. The wrapper does not call the function it receives; it only
    /// converts it into a delegate.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UIWidget_HitCheck(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UIWidget_HitCheck(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UIToggle_Validate. The factory, not this wrapper, decides how values returned by the
    /// Lua function are used.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UIToggle_Validate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UIToggle_Validate(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UIInput_OnValidate. Same sequence of check, fetch, build and push as the wrappers
    /// around it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UIInput_OnValidate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UIInput_OnValidate(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UIGrid_OnReposition. Trace: DelegateFactory.UIGrid_OnReposition(fn) with fn at index
    /// 1 yields one delegate and the return value 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UIGrid_OnReposition(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UIGrid_OnReposition(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key Comparison_Transform. Like Comparison_object, it converts one Lua function into a
    /// delegate through the factory method of its own name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Comparison_Transform(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Comparison_Transform(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UITable_OnReposition. The delegate is pushed and counted as one result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UITable_OnReposition(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UITable_OnReposition(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UIPanel_OnGeometryUpdated. The factory receives a LuaFunction wrapper, not the raw
    /// stack slot.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UIPanel_OnGeometryUpdated(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UIPanel_OnGeometryUpdated(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UIPanel_OnClippingMoved. Any failure in the check, fetch, build or push ends as a
    /// Lua error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UIPanel_OnClippingMoved(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UIPanel_OnClippingMoved(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_GetKeyStateFunc. This wrapper only builds the delegate; installing it
    /// anywhere is left to the calling script.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_GetKeyStateFunc(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_GetKeyStateFunc(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_GetAxisFunc. One function in, one delegate out.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_GetAxisFunc(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_GetAxisFunc(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_GetAnyKeyFunc. A call with no arguments is checked against the count of 1
    /// before anything is fetched.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_GetAnyKeyFunc(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_GetAnyKeyFunc(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_OnScreenResize. The returned 1 matches the single Push above it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_OnScreenResize(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_OnScreenResize(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_OnCustomInput. Exceptions surface to the script as a Lua error whose text
    /// comes from e.ToString().
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_OnCustomInput(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_OnCustomInput(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_OnSchemeChange. Same sequence of check, fetch, build and push.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_OnSchemeChange(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_OnSchemeChange(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_VoidDelegate. The factory call depends only on the function in slot 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_VoidDelegate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_VoidDelegate(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_BoolDelegate. No conversion of the delegate happens before Push; it is
    /// pushed as the base Delegate type.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_BoolDelegate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_BoolDelegate(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_FloatDelegate. Exactly one stack value is added on success.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_FloatDelegate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_FloatDelegate(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_VectorDelegate. The count check and the fetch both read the stack of the
    /// same state L.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_VectorDelegate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_VectorDelegate(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_ObjectDelegate. A failure in the factory leaves no result pushed and raises
    /// a Lua error instead.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_ObjectDelegate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_ObjectDelegate(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_KeyCodeDelegate. The delegate type is chosen by the factory method called
    /// here.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_KeyCodeDelegate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_KeyCodeDelegate(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_MoveDelegate. Trace: fn at index 1,
    /// DelegateFactory.UICamera_MoveDelegate(fn), push, return 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_MoveDelegate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_MoveDelegate(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_GetTouchCountCallback. One argument is expected and one result is returned.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_GetTouchCountCallback(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_GetTouchCountCallback(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICamera_GetTouchCallback. The wrapper does not invoke the function; it only hands
    /// back the delegate.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICamera_GetTouchCallback(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICamera_GetTouchCallback(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UIPopupList_LegacyEvent. Same sequence of check, fetch, build and push as its
    /// neighbours.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UIPopupList_LegacyEvent(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UIPopupList_LegacyEvent(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UITexture_OnUriMainTextureChange. Any exception becomes a Lua error in the calling
    /// script.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UITexture_OnUriMainTextureChange(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UITexture_OnUriMainTextureChange(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UIProgressBar_OnDragFinished. Returns 1 for the single delegate left on the stack.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UIProgressBar_OnDragFinished(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UIProgressBar_OnDragFinished(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UIScrollView_OnDragNotification. The factory is called once per script call.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UIScrollView_OnDragNotification(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UIScrollView_OnDragNotification(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key Localization_LoadFunction. Argument 1 is taken as the Lua function that the factory
    /// converts.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Localization_LoadFunction(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Localization_LoadFunction(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key Localization_OnLocalizeNotification. Same sequence of check, fetch, build and push.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Localization_OnLocalizeNotification(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.Localization_OnLocalizeNotification(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key NGUITools_FindShaderDelegate. Exceptions raised while building the delegate are
    /// reported back to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int NGUITools_FindShaderDelegate(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.NGUITools_FindShaderDelegate(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key SpringPanel_OnFinished. One function in, one delegate out, result count 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SpringPanel_OnFinished(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.SpringPanel_OnFinished(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key UICenterOnChild_OnCenterCallback. It is the last delegate wrapper listed in
    /// Register, just before Clear.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UICenterOnChild_OnCenterCallback(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            Delegate arg0 = DelegateFactory.UICenterOnChild_OnCenterCallback(LuaScriptMgr.GetLuaFunction(L, 1));
            LuaScriptMgr.Push(L, arg0);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Lua key Clear. Unlike the delegate wrappers it expects zero arguments and leaves nothing on
    /// the stack; what Clear releases is decided by DelegateFactory.Clear.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Clear(IntPtr L)
    {
        try
        {
            // The expected count is 0 here, so DelegateFactory.Clear(fn) meets this check with one
            // argument too many, while a bare DelegateFactory.Clear() passes it.
            LuaScriptMgr.CheckArgsCount(L, 0);
            DelegateFactory.Clear();
            // Zero results, because nothing was pushed onto the stack.
            return 0;
        }
        catch (Exception e)
        {
            // Turns a failure in the count check or in DelegateFactory.Clear into a Lua error
            // carrying the exception text.
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }
}
