/*
 * Binds the instance methods of EvteVex.PlayerGameSetting to Lua so scripts can read and write
 * player settings and preferences. Register lists each callable name with its C# callback, plus a
 * read-only Instance field, and passes them to LuaScriptMgr.RegisterLib. Each callback reads the
 * object from stack slot 1, so Lua must call with colon syntax (obj:Method(...)); it then reads
 * the remaining arguments from slot 2 onward, calls the method, pushes any result and returns how
 * many values it pushed. Single-signature wrappers check the exact argument count and turn
 * exceptions into Lua errors; the two overloaded ones pick a signature by testing argument types.
 */
using System;
using LuaInterface;

public class PlayerGameSettingWrap
{
	/// <summary>
	/// Set once when the class is loaded and handed back to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(EvteVex.PlayerGameSetting);

	public static void Register(IntPtr L)
	{
		// Each entry maps the name Lua scripts call to a static callback below; Lua sees only
		// these names, so renaming one here breaks scripts that use the old name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("DeletePlayerSettings", DeletePlayerSettings),
			new LuaMethod("SetWorldChatItemConsumeTip", SetWorldChatItemConsumeTip),
			new LuaMethod("GetWorldChatItemConsumeTip", GetWorldChatItemConsumeTip),
			new LuaMethod("SetBootUpCG", SetBootUpCG),
			new LuaMethod("GetBootUpCG", GetBootUpCG),
			new LuaMethod("SetPlayerGameSkill", SetPlayerGameSkill),
			new LuaMethod("GetPlayerGameSkillToInt", GetPlayerGameSkillToInt),
			new LuaMethod("GetPlayerGameSkillToFloat", GetPlayerGameSkillToFloat),
			new LuaMethod("GetPlayerGameSkillToString", GetPlayerGameSkillToString),
			new LuaMethod("GetPlayerPref", GetPlayerPref),
			new LuaMethod("SetPlayerPref", SetPlayerPref),
			new LuaMethod("SetPlayerPrefDict", SetPlayerPrefDict),
			new LuaMethod("GetPlayerPrefDict", GetPlayerPrefDict),
			new LuaMethod("DeletePlayerPrefDict", DeletePlayerPrefDict),
			new LuaMethod("SetPlayerPrefArrary", SetPlayerPrefArrary),
			new LuaMethod("GetPlayerPrefArrary", GetPlayerPrefArrary),
			new LuaMethod("DeletePlayerPrefArrary", DeletePlayerPrefArrary),
			new LuaMethod("SetPlayerIndependentKV", SetPlayerIndependentKV),
			new LuaMethod("GetPlayerIndependentKV", GetPlayerIndependentKV),
			new LuaMethod("CheckHaveFinishthisEvent", CheckHaveFinishthisEvent),
			new LuaMethod("New", _CreatePlayerGameSetting),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
		};

		// The library is registered under the dotted name, with object as its base type.
		EvteVex.LuaScriptMgr.RegisterLib(L, "EvteVex.PlayerGameSetting", typeof(EvteVex.PlayerGameSetting), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePlayerGameSetting(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the Lua stack for this call.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form exists; PlayerGameSetting.New(x) reaches the error below.
		if (count == 0)
		{
			EvteVex.PlayerGameSetting obj = new EvteVex.PlayerGameSetting();
			EvteVex.LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
	
		LuaDLL.luaL_error(L, "invalid arguments to method: PlayerGameSetting.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		EvteVex.LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Reads the Instance property on each access, so Lua gets whatever object it holds at that
		// moment.
		EvteVex.LuaScriptMgr.PushObject(L, EvteVex.PlayerGameSetting.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeletePlayerSettings(IntPtr L)
	{
		try
		{
			// A count of 1 means only the object itself: obj:DeletePlayerSettings() passes exactly
			// one value, and any extra argument fails this check.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			self.DeletePlayerSettings();
			return 0;
		}
		catch (Exception e)
		{
			// The full exception text, including its stack trace, becomes the Lua error message,
			// so Lua-side handlers see the C# failure.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetWorldChatItemConsumeTip(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			// Slot 2 holds the boolean flag; slot 1 was the object.
			System.Boolean arg0 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			self.SetWorldChatItemConsumeTip(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWorldChatItemConsumeTip(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			System.Boolean o = self.GetWorldChatItemConsumeTip();
			// The boolean result is pushed as one Lua value, hence the return of 1.
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBootUpCG(IntPtr L)
	{
		try
		{
			// Two values are required: the object and the boolean to store.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			System.Boolean arg0 = EvteVex.LuaScriptMgr.GetBoolean(L, 2);
			self.SetBootUpCG(arg0);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBootUpCG(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			System.Boolean o = self.GetBootUpCG();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerGameSkill(IntPtr L)
	{
		// Unlike the single-signature wrappers, this one has no try/catch; it counts the arguments
		// itself and tests their types to choose between the two SetPlayerGameSkill overloads.
		int count = LuaDLL.lua_gettop(L);

		// The (string, string) form is tested first, so an argument that CheckTypes accepts as
		// both a string and a number goes to the string overload; swapping the two branches would
		// change which overload such a call reaches.
		if (count == 3 && EvteVex.LuaScriptMgr.CheckTypes(L, 1, typeof(EvteVex.PlayerGameSetting), typeof(string), typeof(string)))
		{
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			string arg0 = EvteVex.LuaScriptMgr.GetString(L, 2);
			string arg1 = EvteVex.LuaScriptMgr.GetString(L, 3);
			self.SetPlayerGameSkill(arg0, arg1);
			return 0;
		}
		else if (count == 3 && EvteVex.LuaScriptMgr.CheckTypes(L, 1, typeof(EvteVex.PlayerGameSetting), typeof(string), typeof(float)))
		{
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			string arg0 = EvteVex.LuaScriptMgr.GetString(L, 2);
			// lua_tonumber yields a double, which is narrowed here to float; for example, 0.1 from
			// Lua arrives as the nearest single-precision value, about 0.100000001.
			float arg1 = (float)LuaDLL.lua_tonumber(L, 3);
			self.SetPlayerGameSkill(arg0, arg1);
			return 0;
		}
	
		// Reached when the count is not 3 or slot 3 matches neither form, for example
		// obj:SetPlayerGameSkill("k") with only two values.
		LuaDLL.luaL_error(L, "invalid arguments to method: PlayerGameSetting.SetPlayerGameSkill");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerGameSkillToInt(IntPtr L)
	{
		try
		{
			// Two slots: the object and one string, the same shape the ToFloat and ToString
			// variants below use.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			System.Int32 o = self.GetPlayerGameSkillToInt(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerGameSkillToFloat(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			System.Single o = self.GetPlayerGameSkillToFloat(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerGameSkillToString(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			System.String o = self.GetPlayerGameSkillToString(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerPref(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			// Slot 2 is read as a boxed SETTING_KEY object and unboxed by the cast; a value of
			// another type makes the cast throw, and the catch turns that into a Lua error.
			EvteVex.PlayerGameSetting.SETTING_KEY arg0 = (EvteVex.PlayerGameSetting.SETTING_KEY)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(EvteVex.PlayerGameSetting.SETTING_KEY));
			System.String o = self.GetPlayerPref(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerPref(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			EvteVex.PlayerGameSetting.SETTING_KEY arg0 = (EvteVex.PlayerGameSetting.SETTING_KEY)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(EvteVex.PlayerGameSetting.SETTING_KEY));
			// Slot 3 supplies the string value paired with the setting key in slot 2.
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			self.SetPlayerPref(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerPrefDict(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			EvteVex.PlayerGameSetting.SETTING_KEY arg0 = (EvteVex.PlayerGameSetting.SETTING_KEY)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(EvteVex.PlayerGameSetting.SETTING_KEY));
			// GetArrayString converts the Lua value in slot 3 into a string[] before the call.
			string[] arg1 = EvteVex.LuaScriptMgr.GetArrayString(L, 3);
			self.SetPlayerPrefDict(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerPrefDict(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			EvteVex.PlayerGameSetting.SETTING_KEY arg0 = (EvteVex.PlayerGameSetting.SETTING_KEY)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(EvteVex.PlayerGameSetting.SETTING_KEY));
			System.String[] o = self.GetPlayerPrefDict(arg0);
			// PushArray is used because the result is a string[] rather than a single value; it
			// still counts as one returned Lua value.
			EvteVex.LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeletePlayerPrefDict(IntPtr L)
	{
		// Like SetPlayerGameSkill, this wrapper chooses an overload by type and has no try/catch.
		int count = LuaDLL.lua_gettop(L);

		// The array form is tested before the single-string form; both need exactly 3 arguments,
		// and only slot 3 tells them apart.
		if (count == 3 && EvteVex.LuaScriptMgr.CheckTypes(L, 1, typeof(EvteVex.PlayerGameSetting), typeof(EvteVex.PlayerGameSetting.SETTING_KEY), typeof(string[])))
		{
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			// GetLuaObject reads slot 2 without a type argument, since CheckTypes has already
			// matched it to SETTING_KEY.
			EvteVex.PlayerGameSetting.SETTING_KEY arg0 = (EvteVex.PlayerGameSetting.SETTING_KEY)EvteVex.LuaScriptMgr.GetLuaObject(L, 2);
			string[] arg1 = EvteVex.LuaScriptMgr.GetArrayString(L, 3);
			self.DeletePlayerPrefDict(arg0, arg1);
			return 0;
		}
		else if (count == 3 && EvteVex.LuaScriptMgr.CheckTypes(L, 1, typeof(EvteVex.PlayerGameSetting), typeof(EvteVex.PlayerGameSetting.SETTING_KEY), typeof(string)))
		{
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			EvteVex.PlayerGameSetting.SETTING_KEY arg0 = (EvteVex.PlayerGameSetting.SETTING_KEY)EvteVex.LuaScriptMgr.GetLuaObject(L, 2);
			string arg1 = EvteVex.LuaScriptMgr.GetString(L, 3);
			self.DeletePlayerPrefDict(arg0, arg1);
			return 0;
		}
	
		// Reached for any other argument count, or when slot 3 is neither a string array nor a
		// string.
		LuaDLL.luaL_error(L, "invalid arguments to method: PlayerGameSetting.DeletePlayerPrefDict");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerPrefArrary(IntPtr L)
	{
		try
		{
			// Four slots: the object, the key, and two string arrays, passed in that order to
			// SetPlayerPrefArrary.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 4);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			EvteVex.PlayerGameSetting.SETTING_KEY arg0 = (EvteVex.PlayerGameSetting.SETTING_KEY)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(EvteVex.PlayerGameSetting.SETTING_KEY));
			string[] arg1 = EvteVex.LuaScriptMgr.GetArrayString(L, 3);
			string[] arg2 = EvteVex.LuaScriptMgr.GetArrayString(L, 4);
			self.SetPlayerPrefArrary(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerPrefArrary(IntPtr L)
	{
		try
		{
			// Three slots: the object, the key and one string array.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			EvteVex.PlayerGameSetting.SETTING_KEY arg0 = (EvteVex.PlayerGameSetting.SETTING_KEY)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(EvteVex.PlayerGameSetting.SETTING_KEY));
			string[] arg1 = EvteVex.LuaScriptMgr.GetArrayString(L, 3);
			// The returned array is pushed with PushArray, as in GetPlayerPrefDict.
			System.String[] o = self.GetPlayerPrefArrary(arg0, arg1);
			EvteVex.LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeletePlayerPrefArrary(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			EvteVex.PlayerGameSetting.SETTING_KEY arg0 = (EvteVex.PlayerGameSetting.SETTING_KEY)EvteVex.LuaScriptMgr.GetNetObject(L, 2, typeof(EvteVex.PlayerGameSetting.SETTING_KEY));
			string[] arg1 = EvteVex.LuaScriptMgr.GetArrayString(L, 3);
			self.DeletePlayerPrefArrary(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlayerIndependentKV(IntPtr L)
	{
		try
		{
			// Both string arguments are read from slots 2 and 3, in that order.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 3);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = EvteVex.LuaScriptMgr.GetLuaString(L, 3);
			self.SetPlayerIndependentKV(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerIndependentKV(IntPtr L)
	{
		try
		{
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			// The string result is pushed as one Lua value, so the wrapper returns 1.
			System.String o = self.GetPlayerIndependentKV(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckHaveFinishthisEvent(IntPtr L)
	{
		try
		{
			// Two slots: the object and one string; the boolean answer is pushed back as the
			// single result.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 2);
			EvteVex.PlayerGameSetting self = (EvteVex.PlayerGameSetting)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "PlayerGameSetting");
			string arg0 = EvteVex.LuaScriptMgr.GetLuaString(L, 2);
			System.Boolean o = self.CheckHaveFinishthisEvent(arg0);
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
