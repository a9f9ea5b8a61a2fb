/*
 * Bridges Lua scripts to static LuaUtil functions for the game session, server event and talent
 * data, cameras, UI event hookups, the console and asset loading. Each method has the
 * LuaCSFunction shape. It receives the Lua state pointer, checks that the call passed exactly the
 * expected number of arguments, and reads them from stack slots 1 upward as C# types. It then
 * calls the matching LuaUtil member, pushes any results and returns how many values it pushed. Any
 * exception thrown along the way is caught and sent back to the calling script as a Lua error, so
 * no managed exception crosses into the native Lua runtime.
 */
using System;
using EvteVex;
using LuaInterface;

public partial class LuaUtilWrap {
    #region Register

	/// <summary>
	/// The attribute lets this static method be called back from native Lua code as a LuaCSFunction
	/// when the runtime compiles ahead of time; every wrapper below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetGameSessionUserId (IntPtr L) {
	try {
		// The call must pass exactly zero arguments; every method below opens with the same check
		// using its own expected count.
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = LuaUtil.GetGameSessionUserId();
		LuaScriptMgr.Push(L, o);

		// The return value tells Lua how many results were pushed: 1 here for the single id, 0 in
		// wrappers that push nothing, and 2 or 3 in the ones that hand back out parameters.
		return 1;
	}
	catch(System.Exception e) {
    // Exception.ToString is used rather than Message, so the Lua error text carries the exception
    // type, message and managed stack trace.
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int SetGameSessionUserName (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua stack slots are numbered from 1, so slot 1 is the first argument given by the
		// script.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaUtil.SetGameSessionUserName(arg0);
		// Setters push nothing and return 0, so the Lua call yields no values.
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int SetGameSessionPwd (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaUtil.SetGameSessionPwd(arg0);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetGameSessionReloginType (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = LuaUtil.GetGameSessionReloginType();
		LuaScriptMgr.Push(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GameSessionReloginFailed (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaUtil.GameSessionReloginFailed();
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int IsHasGameSession (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = LuaUtil.IsHasGameSession();
		LuaScriptMgr.Push(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int IsConnected (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = LuaUtil.IsConnected();
		LuaScriptMgr.Push(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int SetNoNeedSdkCheck (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua numbers arrive as doubles, and the int cast truncates toward zero: 1.9 becomes 1 and
		// -1.9 becomes -1 before LuaUtil sees the value.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		LuaUtil.SetNoNeedSdkCheck(arg0);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int SetGameSessionIsRegister (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is read as a Lua boolean and passed straight through.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		LuaUtil.SetGameSessionIsRegister(arg0);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GameSessionStoreRpcMessage (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// GetVarObject takes whatever Lua value sits in slot 2 and hands it on as a plain object,
		// so no type check happens at this layer; the id in slot 1 is truncated to int like the
		// other numbers.
		object arg1 = LuaScriptMgr.GetVarObject(L, 2);
		LuaUtil.GameSessionStoreRpcMessage(arg0, arg1);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetGameSessionOpen (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Nothing is pushed back, so Lua gets no return value from this call.
		LuaUtil.GetGameSessionOpen();
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GameSessionReLogin (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaUtil.GameSessionReLogin();
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetGameSessionDisconnect (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		// As with the other parameterless actions, Lua receives no result.
		LuaUtil.GetGameSessionDisconnect();
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int PrtclLogin_NotifySwitchHellaHandler (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 5);
		// Five arguments in fixed order: two ints from slots 1 and 2, then three floats from slots
		// 3 to 5.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Narrowing double to float may round, for example 0.1 is stored as the nearest float
		// value.
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
		LuaUtil.PrtclLogin_NotifySwitchHellaHandler(arg0, arg1, arg2, arg3, arg4);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetUserNamePassword (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 2);
		string userName;
		string password;
		// Both out values come back as two Lua results, user name first, so a script can write
		// local name, pwd = GetUserNamePassword(...).
		LuaUtil.GetUserNamePassword(out userName, out password);
		LuaScriptMgr.Push(L, userName);
		LuaScriptMgr.Push(L, password);
		return 2;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int IsServerEventDataInit (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = LuaUtil.IsServerEventDataInit();
		LuaScriptMgr.Push(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int SetServerEventData (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		LuaUtil.SetServerEventData(arg0);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetServerEventData (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		byte[] o = LuaUtil.GetServerEventData();
		// PushArray hands the whole byte array to Lua as one value.
		LuaScriptMgr.PushArray(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int SetServerEventState (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		LuaUtil.SetServerEventState(arg0);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetServerEventState (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		byte[] o = LuaUtil.GetServerEventState();
		LuaScriptMgr.PushArray(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int SetTalentData (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The byte cast keeps only the integer part, so 12.8 becomes 12; it gives meaningful
		// results only for values from 0 to 255.
		byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 1);
		byte arg1 = (byte)LuaScriptMgr.GetNumber(L, 2);
		LuaUtil.SetTalentData(arg0, arg1);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetTalentData (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		byte[] o = LuaUtil.GetTalentData();
		LuaScriptMgr.PushArray(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int SetOperateData (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		LuaUtil.SetOperateData(arg0);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetOperateData (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		int[] o = LuaUtil.GetOperateData();
		// The int array from LuaUtil goes back to Lua as a single value.
		LuaScriptMgr.PushArray(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int CheckAndUpdateData (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is read as an array of numbers, each converted to int, before LuaUtil checks it.
		int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 1);
		LuaUtil.CheckAndUpdateData(arg0);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int UpdateSeperateFilesWhenLogin (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua function in slot 1 is wrapped as a LuaFunction object so LuaUtil can call back
		// into the script.
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		LuaUtil.UpdateSeperateFilesWhenLogin(arg0);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int Game_StartGame (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 4);
		// Argument order is one int followed by three floats; the int is truncated and the floats
		// narrowed from doubles.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		LuaUtil.Game_StartGame(arg0, arg1, arg2, arg3);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int ResourceManCach (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		// The single boolean flag is passed through unchanged.
		LuaUtil.ResourceManCach(arg0);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int SaveConfigsToServer (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaUtil.SaveConfigsToServer();
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int InitUICamera (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaUtil.InitUICamera();
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int InitCreateRoleCamera (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaUtil.InitCreateRoleCamera();
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int InitLoginCamera (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaUtil.InitLoginCamera();
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetTabSelectTarget (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaUtil.GetTabSelectTarget();
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int EventDelegate_AddOnSubmit (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// If the object in slot 1 is not a UIInput, the explicit cast throws and the catch block
		// turns it into a Lua error.
		UIInput arg0 = (UIInput)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIInput));
		// The handler function comes second; LuaUtil receives both the widget and the Lua
		// function.
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		LuaUtil.EventDelegate_AddOnSubmit(arg0, arg1);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int EventDelegate_AddOnChange (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIInput arg0 = (UIInput)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIInput));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		LuaUtil.EventDelegate_AddOnChange(arg0, arg1);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int EventDelegate_AddToggleOnChange (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The same pattern as the input hooks, but slot 1 must hold a UIToggle.
		UIToggle arg0 = (UIToggle)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIToggle));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		LuaUtil.EventDelegate_AddToggleOnChange(arg0, arg1);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int EventDelegate_AddSliderOnChange (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 must hold a UISlider; slot 2 is the Lua handler.
		UISlider arg0 = (UISlider)LuaScriptMgr.GetUnityObject(L, 1, typeof(UISlider));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		LuaUtil.EventDelegate_AddSliderOnChange(arg0, arg1);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetVersionLabel (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = LuaUtil.GetVersionLabel();
		// The version text is pushed as a Lua string, giving one result.
		LuaScriptMgr.Push(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetCoreVersion (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = LuaUtil.GetCoreVersion();
		// The core version is returned to Lua as a single integer.
		LuaScriptMgr.Push(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int ShowConsole (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaUtil.ShowConsole();
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int SetShowConsole (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
		// The boolean in slot 1 is forwarded to LuaUtil as the console flag.
		LuaUtil.SetShowConsole(arg0);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetShowConsole (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = LuaUtil.GetShowConsole();
		LuaScriptMgr.Push(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetrealtimeSinceStartup (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		float o = LuaUtil.GetrealtimeSinceStartup();
		// The float result becomes a Lua number and is the single returned value.
		LuaScriptMgr.Push(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetPlatform (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = LuaUtil.GetPlatform();
		// The platform comes back as a plain integer code.
		LuaScriptMgr.Push(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int PackUtil_ParseContet (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 4);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Four arguments in order: text in slot 1, a GameObject, a Font, and a float in slot 4;
		// both Unity objects are cast to their expected types.
		UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		UnityEngine.Font arg2 = (UnityEngine.Font)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Font));
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
		// The float computed by LuaUtil is the one value returned to Lua.
		float o = LuaUtil.PackUtil_ParseContet(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int PopupList_AddCallBack (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 must be a UIPopupList; slot 2 is the Lua function passed on with it.
		UIPopupList arg0 = (UIPopupList)LuaScriptMgr.GetUnityObject(L, 1, typeof(UIPopupList));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		LuaUtil.PopupList_AddCallBack(arg0, arg1);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int UpdateRenderQueue (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The GameObject comes first and the UIPanel second; a swapped order fails the casts.
		UIPanel arg1 = (UIPanel)LuaScriptMgr.GetUnityObject(L, 2, typeof(UIPanel));
		LuaUtil.UpdateRenderQueue(arg0, arg1);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetCurrentSceneId (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The scene id is returned as a single integer.
		int o = LuaUtil.GetCurrentSceneId();
		LuaScriptMgr.Push(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetGameCameraPos (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 3);
		float x;
		float y;
		float z;
		// The three coordinates come back as three separate Lua numbers in x, y, z order rather
		// than as one vector object.
		LuaUtil.GetGameCameraPos(out x, out y, out z);
		LuaScriptMgr.Push(L, x);
		LuaScriptMgr.Push(L, y);
		LuaScriptMgr.Push(L, z);
		return 3;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int SetLoginCamera (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 4);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		// The first three slots are floats, and the fourth is truncated to int.
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
		LuaUtil.SetLoginCamera(arg0, arg1, arg2, arg3);
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int LoadAssetFromBundle (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		// Two strings in slots 1 and 2 are passed to LuaUtil, and the loaded UnityEngine.Object is
		// pushed as one value.
		UnityEngine.Object o = LuaUtil.LoadAssetFromBundle(arg0, arg1);
		LuaScriptMgr.Push(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetConfigInstance (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		EvteVex.Config o = LuaUtil.GetConfigInstance();
		// PushObject pushes the Config instance to Lua as a general object reference.
		LuaScriptMgr.PushObject(L, o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int StartLogin (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Starts the login step; Lua receives no result.
		LuaUtil.StartLogin();
		return 0;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	static int GetGameCamera (IntPtr L) {
	try {
		LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.Camera o = LuaUtil.GetGameCamera();
		// The cast to UnityEngine.Object selects the Push overload for Unity objects; the camera
		// itself is unchanged.
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);

		return 1;
	}
	catch(System.Exception e) {
    LuaDLL.luaL_error(L, e.ToString());
    return 0;
	}
}

#endregion

}
