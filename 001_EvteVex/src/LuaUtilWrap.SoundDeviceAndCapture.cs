/*
 * Exposes static LuaUtil methods to Lua scripts as C callback functions, one wrapper per method.
 * Each wrapper follows the same path: it checks how many arguments are on the Lua stack, reads
 * them by 1-based index and converts them to the C# parameter types, calls the matching LuaUtil
 * method, pushes any results back onto the stack and returns how many it pushed. In every wrapper
 * but SetEvent, an exception thrown while reading arguments or calling LuaUtil becomes a Lua error
 * carrying the exception text. The wrappers keep no state of their own. SetEvent alone chooses
 * between two LuaUtil overloads by inspecting the argument types.
 */
using System;
using LuaInterface;
using EvteVex;

public partial class LuaUtilWrap
{
	/// <summary>
	/// The attribute lets ahead-of-time compiled builds hand this static method to native Lua as a
	/// function pointer. Every wrapper in this class carries it, so any new wrapper needs it as
	/// well.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EndAutoPathing(IntPtr L)
	{
		try
		{
			// Rejects any call that does not pass exactly zero arguments. The count given here
			// must match the number of stack slots the wrapper reads.
			LuaScriptMgr.CheckArgsCount(L, 0);
			LuaUtil.EndAutoPathing();
			// Returning 0 tells Lua that no values were pushed, so the call gives the script no
			// results.
			return 0;
		}
		catch(Exception e)
		{
			// ToString includes the exception type, message and stack trace, so the Lua error
			// shows where the call failed on the C# side.
			LuaDLL.luaL_error(L, e.ToString());
			// Reports zero results. This return only satisfies the C# compiler's need for a return
			// value on this path.
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Play2DSoundFile(IntPtr L)
	{
		try
		{
			// Lua stack indices start at 1, so index 1 is the first argument the script passed.
			LuaScriptMgr.CheckArgsCount(L, 1);
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			LuaUtil.Play2DSoundFile(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendRideUnRide(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The first argument is read as a bool. The int that LuaUtil returns is pushed below
			// as the only result.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			int o = LuaUtil.SendRideUnRide(arg0);
			LuaScriptMgr.Push(L, o);
			// Returning 1 tells Lua to take the topmost stack value, the int just pushed, as the
			// single result.
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendRideUnRideNew(IntPtr L)
	{
		try
		{
			// The four arguments are expected in order: three booleans, then a number.
			LuaScriptMgr.CheckArgsCount(L, 4);
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			// A Lua number arrives as a double, and the cast truncates it toward zero: 2.9 becomes
			// 2 and -2.9 becomes -2.
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			int o = LuaUtil.SendRideUnRideNew(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTreasureInfo(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 6);
			// The id comes through a double, so only integers up to 2^53 reach LuaUtil exactly.
			// The five ints after it are truncated toward zero.
			ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
			LuaUtil.SetTreasureInfo(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearHuntBox(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The single argument is converted from a Lua number to ulong, with the same 2^53
			// limit on exact values.
			ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.ClearHuntBox(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateHuntBox(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			LuaUtil.UpdateHuntBox();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableUICamera(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The boolean argument is passed straight to LuaUtil. Nothing is returned to Lua.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			LuaUtil.EnableUICamera(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableUICameraNgui2(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// Same shape as EnableUICamera: one boolean argument and no result.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			LuaUtil.EnableUICameraNgui2(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetUserInput(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			LuaUtil.ResetUserInput();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetAnchorCamera(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// GetUnityObject fetches the first argument checked against GameObject. The cast then
			// narrows the returned object to that type.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// The second argument is truncated to an int before the call.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			LuaUtil.ResetAnchorCamera(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPlayingCutscene(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// The bool result is pushed onto the stack, and the wrapper returns 1 so that Lua
			// receives it.
			bool o = LuaUtil.IsPlayingCutscene();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFBCountryWarNum(IntPtr L)
	{
		try
		{
			// The count check requires three Lua arguments, although none of them is read. The
			// values sent back come only from the out parameters.
			LuaScriptMgr.CheckArgsCount(L, 3);
			int arg0;
			int arg1;
			int arg2;
			// LuaUtil fills the three out variables, and they are pushed in this order. A call
			// like local a, b, c = GetFBCountryWarNum(x, y, z) receives them as a, b and c.
			LuaUtil.GetFBCountryWarNum(out arg0,out arg1,out arg2);
			LuaScriptMgr.Push(L, arg0);
			LuaScriptMgr.Push(L, arg1);
			LuaScriptMgr.Push(L, arg2);
			// Returning 3 makes Lua take the three values pushed above as three separate results.
			return 3;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNpcSpeech(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
			// Arguments are an id number, then a string, in that order.
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			LuaUtil.SetNpcSpeech(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUITextureUV(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 5);
			// The first argument must be a UITexture. The next four are doubles narrowed to float
			// by rounding to the nearest float value.
			UITexture arg0 = (UITexture)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITexture));
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			LuaUtil.SetUITextureUV(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GCAsync(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			LuaUtil.GCAsync();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayOrPauseMusic(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// One boolean argument is passed through.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			LuaUtil.PlayOrPauseMusic(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RestoreMusic(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			LuaUtil.RestoreMusic();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RestoreSound(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			LuaUtil.RestoreSound();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayOrPauseSound(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// Two boolean arguments are read in stack order and passed in the same order.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			LuaUtil.PlayOrPauseSound(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCastSkillSequence(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// PushArray hands the whole short[] to Lua as a single value, so the wrapper returns 1
			// whatever the array's length.
			short[] o = LuaUtil.GetCastSkillSequence();
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCastSkillSequenc(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			// The second number is cast to short after truncation toward zero, so 12.6 becomes 12.
			short arg1 = (short)LuaScriptMgr.GetNumber(L, 2);
			LuaUtil.SetCastSkillSequenc(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInforms(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// The long[] is pushed as one Lua value, like the short[] in GetCastSkillSequence.
			long[] o = LuaUtil.GetInforms();
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetInforms(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			// The second argument is read with GetLong, unlike the other integers here, which are
			// cast from GetNumber.
			long arg1 = LuaScriptMgr.GetLong(L, 2);
			LuaUtil.SetInforms(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHuntTaskData(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The number is truncated toward zero and cast to byte before the lookup. The bool
			// answer is the only result.
			byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 1);
			bool o = LuaUtil.GetHuntTaskData(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHuntTaskData(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// The index is read as an int and the flag as a bool. Here the index is an int, while
			// GetHuntTaskData takes a byte.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			LuaUtil.SetHuntTaskData(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearHuntTaskData(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			LuaUtil.ClearHuntTaskData();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCLRObjectNum(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// The int result is pushed and returned as one value.
			int o = LuaUtil.GetCLRObjectNum();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PrintDlgCLRObject(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The single argument is truncated to an int.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.PrintDlgCLRObject(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateVoiceSpriteStatus(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// Three arguments in order: an id converted to ulong, an int, and a string.
			ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			string arg2 = LuaScriptMgr.GetLuaString(L, 3);
			LuaUtil.UpdateVoiceSpriteStatus(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Vibrate(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The argument is truncated to an int before the call.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.Vibrate(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNetState(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// The int result is pushed unchanged for Lua to read.
			int o = LuaUtil.GetNetState();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBatteryLevel(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// Like GetNetState, this takes no arguments and returns one int.
			int o = LuaUtil.GetBatteryLevel();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StringLegalCheck(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			// GetArrayNumber<int> reads the second argument as a Lua array and converts its
			// numbers into an int[]. The first argument is the string to test.
			int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
			bool o = LuaUtil.StringLegalCheck(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RecvTimeSync(IntPtr L)
	{
		try
		{
			// Both arguments are numbers truncated to int and passed in stack order.
			LuaScriptMgr.CheckArgsCount(L, 2);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			LuaUtil.RecvTimeSync(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegexIsMatch(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// Two strings are read in order, and LuaUtil's bool answer is the single result.
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			bool o = LuaUtil.RegexIsMatch(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowStarCityOwner(IntPtr L)
	{
		try
		{
			// Seven arguments are expected. The second is an int array and the last is a string,
			// and the rest are numbers truncated to int.
			LuaScriptMgr.CheckArgsCount(L, 7);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 6);
			string arg6 = LuaScriptMgr.GetLuaString(L, 7);
			LuaUtil.ShowStarCityOwner(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStarCityOwnerEquip(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The only argument is a Lua array converted to int[].
			int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 1);
			LuaUtil.SetStarCityOwnerEquip(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowCatureEffects(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The id is converted from a Lua number to ulong.
			ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.ShowCatureEffects(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EndCatureEffects(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// This takes the same id-only argument shape as ShowCatureEffects.
			ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.EndCatureEffects(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartTurnTable(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 4);
			// A GameObject comes first, then an int and two floats taken from Lua numbers.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			LuaUtil.StartTurnTable(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopTurnTable(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The only argument must be a GameObject.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaUtil.StopTurnTable(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTurnTableAward(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// The GameObject comes first, then a Lua array read as int[].
			int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
			LuaUtil.SetTurnTableAward(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChannelName(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// The string result is pushed as the single return value.
			string o = LuaUtil.GetChannelName();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVerifyCode(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// One string goes in and one string comes back as the only result.
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string o = LuaUtil.GetVerifyCode(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMetaValue(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// This has the same string-in, string-out shape as GetVerifyCode.
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string o = LuaUtil.GetMetaValue(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UploadLogFileToServer(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 0);
			// It takes no arguments and returns no results.
			LuaUtil.UploadLogFileToServer();
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CaptureScreenTexture(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// Two booleans are read in stack order and passed through unchanged.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			LuaUtil.CaptureScreenTexture(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisplayCapture(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The only argument must be a UITexture.
			UITexture arg0 = (UITexture)LuaScriptMgr.GetUnityObject(L, 1, typeof(UITexture));
			LuaUtil.DisplayCapture(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShareCapture(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// The argument is truncated to an int before the call.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			LuaUtil.ShareCapture(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEvent(IntPtr L)
	{
		// lua_gettop gives the index of the top stack slot, which equals the number of arguments
		// passed. For example, SetEvent("a", 5) gives 2.
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes compares the values starting at index 1 with the listed types, in order. The
		// (string, string) form is tested first, so it wins whenever both tests could pass.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			// This branch reads its strings with GetString, not the GetLuaString used by the other
			// wrappers.
			string arg0 = LuaScriptMgr.GetString(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			LuaUtil.SetEvent(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(int)))
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			// The raw number is read and truncated toward zero, so 7.8 becomes 7 before the int
			// overload is called.
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			LuaUtil.SetEvent(arg0, arg1);
			return 0;
		}
		else
		{
			// Any other argument count or type mix ends here, for example one argument or a table
			// in second place. The error uses a fixed message that names the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: LuaUtil.SetEvent");
			return 0;
		}
	}
}
