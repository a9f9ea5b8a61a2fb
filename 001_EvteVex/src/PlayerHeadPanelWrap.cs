/*
 * Makes the EvteVex.PlayerHeadPanel component usable from Lua: Register binds each C# callback
 * below to a Lua-visible name and must run on a Lua state before scripts touch the
 * "EvteVex.PlayerHeadPanel" library. Each callback receives only the raw Lua state pointer, reads
 * its arguments from numbered stack slots, forwards them to the matching PlayerHeadPanel member,
 * pushes any result and returns how many values it pushed. For instance calls the receiver sits in
 * slot 1, so scripts call them with colon syntax, while the static factories and castle switches
 * take no arguments and use dot syntax. Property access goes through the getter and setter pairs
 * in the fields table, and most method wrappers turn a managed exception into a Lua error carrying
 * the exception text. The only state the callbacks share is the cached class type.
 */
using System;
using LuaInterface;
using EvteVex;

/// <summary>
/// Holds only static callbacks, so it is never instantiated; Lua reaches it solely through the
/// delegates that Register hands over.
/// </summary>
public class PlayerHeadPanelWrap
{
	/// <summary>
	/// Builds two tables, the callable members and the property accessors, and passes both to
	/// LuaScriptMgr.RegisterLib, which files them under the library name. A member missing from
	/// these tables cannot be reached from scripts under its own name, so a new public
	/// PlayerHeadPanel member needs both a callback here and an entry in one of the arrays.
	/// </summary>
	public static void Register(System.IntPtr L) 
	{
    	// Each entry pairs a Lua-visible name with its callback. Two names differ from their C#
    	// methods: "New" routes to a callback that always raises an error, and "__eq" is the Lua
    	// equality metamethod, so the == operator on two panels in a script runs Lua_Eq.
    	LuaMethod[] regs = new LuaMethod[]
    	{
    		new LuaMethod("Init", Init),
    		new LuaMethod("UpdateRotationAndScale", UpdateRotationAndScale),
    		new LuaMethod("SetDirty", SetDirty),
    		new LuaMethod("SetNameColor", SetNameColor),
    		new LuaMethod("SetName", SetName),
    		new LuaMethod("SetState", SetState),
    		new LuaMethod("SetHp", SetHp),
    		new LuaMethod("GetHpObjActive", GetHpObjActive),
    		new LuaMethod("SetCountryTitle", SetCountryTitle),
    		new LuaMethod("SetNpcTitle", SetNpcTitle),
    		new LuaMethod("SetGuildColor", SetGuildColor),
    		new LuaMethod("SetGuild", SetGuild),
    		new LuaMethod("SetTitle", SetTitle),
    		new LuaMethod("SetCountryWar", SetCountryWar),
    		new LuaMethod("SetSpeechText", SetSpeechText),
    		new LuaMethod("CloseSpeech", CloseSpeech),
    		new LuaMethod("SetPosition", SetPosition),
    		new LuaMethod("SetId", SetId),
    		new LuaMethod("EnablePosition", EnablePosition),
    		new LuaMethod("SetAppellation", SetAppellation),
    		new LuaMethod("SetAppellationColor", SetAppellationColor),
    		new LuaMethod("SetRank", SetRank),
    		new LuaMethod("SetRankColor", SetRankColor),
    		new LuaMethod("SetRankEffColor", SetRankEffColor),
    		new LuaMethod("CloseTaskMask", CloseTaskMask),
    		new LuaMethod("SetTaskMask", SetTaskMask),
    		new LuaMethod("SetSpyTaskMask", SetSpyTaskMask),
    		new LuaMethod("CloseStealTaskMask", CloseStealTaskMask),
    		new LuaMethod("SetStealTaskMask", SetStealTaskMask),
    		new LuaMethod("SetActivityMask", SetActivityMask),
    		new LuaMethod("SetVoiceSprite", SetVoiceSprite),
    		new LuaMethod("SetGodWeaponMark", SetGodWeaponMark),
    		new LuaMethod("SetNowarState", SetNowarState),
    		new LuaMethod("Show", Show),
    		new LuaMethod("Default", Default),
    		new LuaMethod("CreateHeaderPanel", CreateHeaderPanel),
    		new LuaMethod("CreateNpcHeaderPanel", CreateNpcHeaderPanel),
    		new LuaMethod("CreateHostHeaderPanel", CreateHostHeaderPanel),
    		new LuaMethod("CreateElseHeaderPanel", CreateElseHeaderPanel),
    		new LuaMethod("EnterRedCastle", EnterRedCastle),
    		new LuaMethod("ExitRedCastle", ExitRedCastle),
    		new LuaMethod("New", _CreatePlayerHeadPanel),
    		new LuaMethod("GetClassType", GetClassType),
    		new LuaMethod("__eq", Lua_Eq),
    	};
    	
    	// Each entry exposes a PlayerHeadPanel property to Lua as if it were a plain field.
    	// Reading it calls the first delegate and assigning it calls the second, so a read-only
    	// property would need a different setter entry.
    	LuaField[] fields = new LuaField[]
    	{
            new LuaField("RelativeHeight", get_RelativeHeight, set_RelativeHeight),
            new LuaField("TargetActor", get_TargetActor, set_TargetActor),
            new LuaField("TargetHeight", get_TargetHeight, set_TargetHeight),
            new LuaField("IsGodWeapon", get_IsGodWeapon, set_IsGodWeapon),
    	};
    
    	// Registering MonoBehaviour as the base lets Lua fall back to the base class's wrapped
    	// members for names not listed here. The lib name must match what scripts use,
    	// "EvteVex.PlayerHeadPanel".
    	LuaScriptMgr.RegisterLib(L, "EvteVex.PlayerHeadPanel", typeof(EvteVex.PlayerHeadPanel), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}
	
	/// <summary>
	/// Marks the method so that, under ahead-of-time compilation, it can be handed to native Lua as
	/// a callback; every callback in this class carries it for that reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePlayerHeadPanel(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so a script calling New always fails
		// here. Panels come from the Create*HeaderPanel factories instead.
		LuaDLL.luaL_error(L, "PlayerHeadPanel class does not have a constructor function");
		return 0;
	}
	
	/// <summary>
	/// Computed once and reused by GetClassType, so each call skips a fresh typeof lookup.
	/// </summary>
	static Type classType = typeof(EvteVex.PlayerHeadPanel);
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object itself, leaving one value on the stack, which matches the
		// returned count of 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RelativeHeight(IntPtr L)
	{
		// For a field read, slot 1 holds the indexed object and slot 2 the key. The cast assumes
		// that whatever object sits in slot 1 is a PlayerHeadPanel or nothing.
		EvteVex.PlayerHeadPanel _obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetLuaObject(L, 1);
		
		// The type is registered under MonoBehaviour, and for Unity objects == is Unity's
		// overload, so a destroyed panel also counts as null here, not only a missing one.
		if (_obj == null)
		{
			// A Lua table in slot 1 that maps to no object gets the "unknown member" message. Any
			// other receiver, such as nil, gets the nil-index message, so the error names the
			// likely mistake.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RelativeHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index RelativeHeight on a nil value");
		}
		
		// luaL_error does not return, so this line runs only when _obj is a live panel. The value
		// goes onto the stack as the single result.
		LuaScriptMgr.Push(L, _obj.RelativeHeight);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetActor(IntPtr L)
	{
		EvteVex.PlayerHeadPanel _obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (_obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetActor");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetActor on a nil value");
		}
		
		// Hands back the GameObject reference the panel currently holds, or whatever LuaScriptMgr
		// pushes for null if none is set.
		LuaScriptMgr.Push(L, _obj.TargetActor);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetHeight(IntPtr L)
	{
		EvteVex.PlayerHeadPanel _obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (_obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetHeight on a nil value");
		}
		
		// Same flow as the RelativeHeight getter. Only the property that is read and the member
		// name in the messages differ.
		LuaScriptMgr.Push(L, _obj.TargetHeight);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsGodWeapon(IntPtr L)
	{
		EvteVex.PlayerHeadPanel _obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (_obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsGodWeapon");
			else
				LuaDLL.luaL_error(L, "attempt to index IsGodWeapon on a nil value");
		}
		
		// The C# bool arrives in the script as a Lua boolean.
		LuaScriptMgr.Push(L, _obj.IsGodWeapon);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RelativeHeight(IntPtr L)
	{
		// In a field assignment, slot 1 holds the object, slot 2 the key and slot 3 the new value.
		// This is why every setter reads its value from slot 3 and pushes nothing.
		EvteVex.PlayerHeadPanel _obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (_obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RelativeHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index RelativeHeight on a nil value");
		}
		
		// Lua numbers are doubles and the property is a float, so the value is narrowed on the way
		// in. For example, 0.1 is stored as the nearest float, about 0.100000001.
		_obj.RelativeHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetActor(IntPtr L)
	{
		EvteVex.PlayerHeadPanel _obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (_obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetActor");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetActor on a nil value");
		}
		
		// The value in slot 3 is requested as a UnityEngine.GameObject specifically, so a
		// component or other Unity object has to be converted to its GameObject on the Lua side
		// before it is assigned.
		_obj.TargetActor = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetHeight(IntPtr L)
	{
		EvteVex.PlayerHeadPanel _obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (_obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TargetHeight");
			else
				LuaDLL.luaL_error(L, "attempt to index TargetHeight on a nil value");
		}
		
		// Narrowed from double to float in the same way as RelativeHeight.
		_obj.TargetHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsGodWeapon(IntPtr L)
	{
		EvteVex.PlayerHeadPanel _obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetLuaObject(L, 1);
		
		if (_obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsGodWeapon");
			else
				LuaDLL.luaL_error(L, "attempt to index IsGodWeapon on a nil value");
		}
		
		// Converts the Lua value in slot 3 into a C# bool before it is stored on the panel.
		_obj.IsGodWeapon = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
    
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// The try block keeps a managed exception from the call below from unwinding into native
		// Lua code. Instead it is reported as a Lua error at the call site.
		try
		{
			// The self argument counts as one argument, so a colon call with no extra arguments,
			// panel:Init(), passes exactly 1. A dot call without the panel passes 0 and fails this
			// check.
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Reads the receiver from slot 1 as a Unity object; a bad or missing receiver is left
			// to GetUnityObjectSelf to handle.
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			obj.Init();
			return 0;
		}
		catch(System.Exception e)
		{
			// e.ToString() includes the exception type, message and managed stack trace, so the
			// Lua error text shows where in C# the failure started.
			LuaDLL.luaL_error(L, e.ToString());
			// Present because every C# path must return a value; luaL_error has already left the
			// function.
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateRotationAndScale(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			obj.UpdateRotationAndScale();
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDirty(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			obj.SetDirty();
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNameColor(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			// The color comes from slot 2 and is passed to SetNameColor unchanged.
			UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
			obj.SetNameColor(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetName(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetName(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetState(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			// The number is cast from double to int, which truncates toward zero: 2.9 becomes
			// state 2 and -1.5 becomes -1.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.SetState(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHp(IntPtr L)
	{
		try
		{
			// Three slots are expected: the receiver plus two integers, which reach SetHp in the
			// same order, slot 2 first.
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.SetHp(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHpObjActive(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			// The only instance wrapper that returns data. It pushes the bool and reports one
			// result.
			bool o = obj.GetHpObjActive();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCountryTitle(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetCountryTitle(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNpcTitle(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetNpcTitle(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGuildColor(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
			obj.SetGuildColor(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGuild(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// The string from slot 2 and the flag from slot 3 reach SetGuild in that order, so
			// swapping them in a script changes which parameter gets which value.
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.SetGuild(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTitle(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			// The title value is truncated to int just as in SetState, so a fractional Lua number
			// loses its fraction silently.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.SetTitle(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCountryWar(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// As in SetGuild, a number in slot 2 and a flag in slot 3. The number is truncated to
			// int first.
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.SetCountryWar(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpeechText(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			// The Lua string in slot 2 is converted to a C# string and handed to SetSpeechText
			// without further checks.
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetSpeechText(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseSpeech(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			obj.CloseSpeech();
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPosition(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			// Both vectors are read from the stack in order, slot 2 then slot 3, and passed as
			// SetPosition's first and second parameters.
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
			obj.SetPosition(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetId(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			// The id travels as a Lua double before the cast to ulong. Integers above 2^53 cannot
			// be held exactly, so for example 9007199254740993 arrives as 9007199254740992.
			ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 2);
			obj.SetId(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnablePosition(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			// Converts the Lua value in slot 2 to a bool before calling EnablePosition.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.EnablePosition(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAppellation(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetAppellation(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAppellationColor(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
			obj.SetAppellationColor(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRank(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetRank(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRankColor(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
			obj.SetRankColor(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetRankEffColor(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
			obj.SetRankEffColor(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseTaskMask(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			obj.CloseTaskMask();
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTaskMask(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetTaskMask(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpyTaskMask(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetSpyTaskMask(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseStealTaskMask(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			obj.CloseStealTaskMask();
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStealTaskMask(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetStealTaskMask(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActivityMask(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.SetActivityMask(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVoiceSprite(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			// The argument order is the reverse of SetGuild: the flag is in slot 2 and the string
			// in slot 3.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.SetVoiceSprite(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGodWeaponMark(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			// Takes no value besides the receiver; any state the mark depends on must already be
			// on the panel.
			obj.SetGodWeaponMark();
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNowarState(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.SetNowarState(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			// Converts the Lua value in slot 2 to a bool before calling Show.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.Show(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Default(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PlayerHeadPanel obj = (EvteVex.PlayerHeadPanel)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PlayerHeadPanel");
			// Takes only the receiver, as the argument check above requires.
			obj.Default();
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateHeaderPanel(IntPtr L)
	{
		try
		{
			// Static wrappers expect zero arguments. A colon call such as
			// PlayerHeadPanel:CreateHeaderPanel() also passes the library table and fails this
			// check.
			LuaScriptMgr.CheckArgsCount(L, 0);
			// The factory returns the new panel, and pushing it gives the script its handle. This
			// and the other Create* factories are how Lua scripts obtain panels, since New always
			// errors.
			EvteVex.PlayerHeadPanel o = EvteVex.PlayerHeadPanel.CreateHeaderPanel();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateNpcHeaderPanel(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// Follows the same zero-argument, one-result flow as CreateHeaderPanel, calling the
			// NPC factory.
			EvteVex.PlayerHeadPanel o = EvteVex.PlayerHeadPanel.CreateNpcHeaderPanel();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateHostHeaderPanel(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// Follows the same flow, calling the host factory.
			EvteVex.PlayerHeadPanel o = EvteVex.PlayerHeadPanel.CreateHostHeaderPanel();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateElseHeaderPanel(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// Follows the same flow, calling the remaining factory.
			EvteVex.PlayerHeadPanel o = EvteVex.PlayerHeadPanel.CreateElseHeaderPanel();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterRedCastle(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// A static call with no receiver and no result, so the wrapper pushes nothing and
			// returns 0.
			EvteVex.PlayerHeadPanel.EnterRedCastle();
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitRedCastle(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// The static counterpart to EnterRedCastle, with the same zero-argument check.
			EvteVex.PlayerHeadPanel.ExitRedCastle();
			return 0;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		try
		{
			// The equality metamethod receives both operands of ==, so exactly two arguments are
			// expected.
			LuaScriptMgr.CheckArgsCount(L, 2);
			// The as cast yields null for any value that is not a UnityEngine.Object, rather than
			// throwing.
			UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
			UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
			// Both sides are typed UnityEngine.Object, so Unity's overloaded == decides the
			// result. Two references to the same panel give true, and a destroyed object compares
			// equal to null.
			bool o = obj1 == obj2;
			// The comparison result is pushed as a single Lua boolean, matching the returned count
			// of 1.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}       
	}
}
