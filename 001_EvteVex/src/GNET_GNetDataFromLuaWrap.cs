/*
 * Exposes the static handlers of GNET.GNetDataFromLua to Lua as a library table named
 * GNET.GNetDataFromLua, along with a New constructor and GetClassType. Register builds the
 * name-to-callback table for one Lua state. After that, each Lua call lands in one wrapper, which
 * reads its arguments from the Lua stack by position, narrows each number to the handler's
 * parameter type, calls the handler and pushes nothing back. An exception thrown while reading
 * arguments or inside a handler is caught and raised in Lua as an error whose message is the
 * exception's ToString text.
 */
using System;
using LuaInterface;
using EvteVex;

/// <summary>
/// Holds no instance state. Its only field is classType, which GetClassType reads.
/// </summary>
public class GNET_GNetDataFromLuaWrap
{
	/// <summary>
	/// Must run against a Lua state before any script uses GNET.GNetDataFromLua. The library name
	/// string is the path scripts write, so renaming it breaks every script call.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with its wrapper. Scripts depend on the name
		// strings, not on the C# method names. Adding a handler means writing a wrapper below and
		// adding its entry here; a wrapper without an entry cannot be reached from Lua.
		LuaMethod[] regs = new LuaMethod[]
		{
		new LuaMethod("SendGameData", SendGameData),
		new LuaMethod("OnCmdSelfBriefInfoLua", OnCmdSelfBriefInfoLua),
		new LuaMethod("OnCmdSelfShowInfo", OnCmdSelfShowInfo),
		new LuaMethod("OnCmdSelfDeathLua", OnCmdSelfDeathLua),
		new LuaMethod("OnCmdSetCoolDownLua", OnCmdSetCoolDownLua),
		new LuaMethod("OnCmdClientAttr", OnCmdClientAttr),
		new LuaMethod("OnCmdSelfIncAttribute", OnCmdSelfIncAttribute),
		new LuaMethod("OnNotifyPlayerSpouse", OnNotifyPlayerSpouse),
		new LuaMethod("OnCmdMatterShowInfo", OnCmdMatterShowInfo),
		new LuaMethod("OnCmdMatterBePickupLua", OnCmdMatterBePickupLua),
		new LuaMethod("OnCmdNotifyStartCollectLua", OnCmdNotifyStartCollectLua),
		new LuaMethod("OnCmdNotifyEndCollectLua", OnCmdNotifyEndCollectLua),
		new LuaMethod("OnCmdBattleFlagChangeCampForAroundLua", OnCmdBattleFlagChangeCampForAroundLua),
		new LuaMethod("OnCmdNotifySelfInstGateInfoLua", OnCmdNotifySelfInstGateInfoLua),
		new LuaMethod("OnCmdSelfGainMoneyWithPos", OnCmdSelfGainMoneyWithPos),
		new LuaMethod("OnCmdNpcEnterCell", OnCmdNpcEnterCell),
		new LuaMethod("OnCmdNpcBriefMsgLua", OnCmdNpcBriefMsgLua),
		new LuaMethod("OnCmdPlayerEnterCell", OnCmdPlayerEnterCell),
		new LuaMethod("OnCmdPlayerBriefMsgLua", OnCmdPlayerBriefMsgLua),
		new LuaMethod("OnCmdPlayerEquipShowInfoLua", OnCmdPlayerEquipShowInfoLua),
		new LuaMethod("OnCmdNotifyDoTransformLua", OnCmdNotifyDoTransformLua),
		new LuaMethod("OnCmdErrorMsgLua", OnCmdErrorMsgLua),
		new LuaMethod("OnCmdSkillErrorMsgLua", OnCmdSkillErrorMsgLua),
		new LuaMethod("OnCmdNoSightListLua", OnCmdNoSightListLua),
		new LuaMethod("OnCmdNotifyDummyPlayerInfoLua", OnCmdNotifyDummyPlayerInfoLua),
		new LuaMethod("New", _CreateGNET_GNetDataFromLua),
		new LuaMethod("GetClassType", GetClassType),
		};

		// Left empty, so the library exposes functions only and no fields or properties.
		LuaField[] fields = new LuaField[]
		{
		};

		// Registers regs and fields under the library name and ties the table to the
		// GNET.GNetDataFromLua type. System.Object is passed as the final type argument.
		LuaScriptMgr.RegisterLib(L, "GNET.GNetDataFromLua", typeof(GNET.GNetDataFromLua), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// This attribute lets AOT runtimes such as IL2CPP call a static method from native code. Every
	/// callback handed to Lua here carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGNET_GNetDataFromLua(IntPtr L)
	{
		// An instance is built only when the call has no arguments. New(x), with any argument at
		// all, raises a Lua error rather than ignoring the extra value.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			GNET.GNetDataFromLua obj = new GNET.GNetDataFromLua();
			LuaScriptMgr.PushObject(L, obj);
			// In the Lua C API the return value is the number of results pushed. Here it is one:
			// the new object.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: GNET.GNetDataFromLua.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object itself. Scripts get the type, not an instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// This static initializer runs before the field is first read, so GetClassType never pushes an
	/// uninitialized value.
	/// </summary>
	static Type classType = typeof(GNET.GNetDataFromLua);


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendGameData(IntPtr L)
	{
		try
		{
			// The count must match the number of reads below and the handler's parameter list. The
			// wrappers that follow check their counts the same way, before any argument is read.
			LuaScriptMgr.CheckArgsCount(L, 2);
			// Stack index 1 is the first Lua argument. These static wrappers assume dot-call
			// syntax; a colon call would put the library table at index 1 and shift every argument
			// by one.
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			// GetNetObject looks up the C# object behind the Lua value, with BaseGNetData as the
			// expected type. The explicit cast then requires a BaseGNetData or a derived object,
			// and any failure lands in the catch below.
			GNET.BaseGNetData arg1 = (GNET.BaseGNetData)LuaScriptMgr.GetNetObject(L, 2, typeof(GNET.BaseGNetData));
			GNET.GNetDataFromLua.SendGameData(arg0, arg1);
			// Lua receives no return values. Any result of the call stays on the C# side.
			return 0;
		}
		catch(Exception e)
		{
			// Catching every exception stops it from unwinding through native Lua frames. The
			// exception becomes a Lua error whose text includes its type, message and stack trace.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdSelfBriefInfoLua(IntPtr L)
	{
		try
		{
			// Six positional arguments, read as index n+1 into argN. Indexes 2 and 3 go through
			// GetLong; the others go through GetNumber and a cast.
			LuaScriptMgr.CheckArgsCount(L, 6);
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
			// A cast to an integer type drops the fraction toward zero, so a Lua value of 7.9
			// arrives as 7 and -7.9 as -7.
			System.Int32 arg3 = (System.Int32)LuaScriptMgr.GetNumber(L, 4);
			System.Int32 arg4 = (System.Int32)LuaScriptMgr.GetNumber(L, 5);
			// The value is narrowed to float to match the handler's parameter.
			System.Single arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
			GNET.GNetDataFromLua.OnCmdSelfBriefInfoLua(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdSelfShowInfo(IntPtr L)
	{
		try
		{
			// This wrapper takes twenty-four arguments, indexes 1 to 24 becoming arg0 to arg23.
			// Inserting a parameter in the handler means shifting every later index, updating this
			// count and reordering the call.
			LuaScriptMgr.CheckArgsCount(L, 24);
			// Unsigned 64-bit values come through GetNumber plus a cast. The signed Int64 reads in
			// other wrappers use GetLong instead.
			System.UInt64 arg0 = (System.UInt64)LuaScriptMgr.GetNumber(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			// Byte slots take 0 to 255 and short slots take -32768 to 32767. The wrapper only
			// casts, so Lua callers must send values that fit.
			System.Byte arg4 = (byte)LuaScriptMgr.GetNumber(L, 5);
			System.Byte arg5 = (byte)LuaScriptMgr.GetNumber(L, 6);
			System.Byte arg6 = (byte)LuaScriptMgr.GetNumber(L, 7);
			System.Byte arg7 = (byte)LuaScriptMgr.GetNumber(L, 8);
			System.Int16 arg8 = (short)LuaScriptMgr.GetNumber(L, 9);
			System.UInt64 arg9 = (System.UInt64)LuaScriptMgr.GetNumber(L, 10);
			System.UInt64 arg10 = (System.UInt64)LuaScriptMgr.GetNumber(L, 11);
			System.UInt64 arg11 = (System.UInt64)LuaScriptMgr.GetNumber(L, 12);
			System.UInt64 arg12 = (System.UInt64)LuaScriptMgr.GetNumber(L, 13);
			System.Int16 arg13 = (short)LuaScriptMgr.GetNumber(L, 14);
			System.UInt64 arg14 = (System.UInt64)LuaScriptMgr.GetNumber(L, 15);
			System.UInt64 arg15 = (System.UInt64)LuaScriptMgr.GetNumber(L, 16);
			System.Int32 arg16 = (int)LuaScriptMgr.GetNumber(L, 17);
			System.Byte arg17 = (byte)LuaScriptMgr.GetNumber(L, 18);
			System.Int32 arg18 = (int)LuaScriptMgr.GetNumber(L, 19);
			System.Int32 arg19 = (int)LuaScriptMgr.GetNumber(L, 20);
			System.Byte arg20 = (byte)LuaScriptMgr.GetNumber(L, 21);
			System.Byte arg21 = (byte)LuaScriptMgr.GetNumber(L, 22);
			System.Int32 arg22 = (int)LuaScriptMgr.GetNumber(L, 23);
			System.UInt64 arg23 = (System.UInt64)LuaScriptMgr.GetNumber(L, 24);
			// Arguments are passed in the same order they were read. Two adjacent slots of the
			// same type, such as the UInt64 run at indexes 10 to 13, would not fail if swapped;
			// they would only carry wrong values.
			GNET.GNetDataFromLua.OnCmdSelfShowInfo(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19, arg20, arg21, arg22, arg23);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdSelfDeathLua(IntPtr L)
	{
		try
		{
			// A single signed 64-bit value is read through GetLong.
			LuaScriptMgr.CheckArgsCount(L, 1);
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			GNET.GNetDataFromLua.OnCmdSelfDeathLua(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdSetCoolDownLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// This uint comes from GetNumber plus a cast. A negative Lua number is not a valid
			// value for it.
			System.UInt32 arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
			System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			GNET.GNetDataFromLua.OnCmdSetCoolDownLua(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdClientAttr(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// This pairs a 64-bit key with a float value; the Lua side passes exactly these two
			// numbers.
			System.UInt64 arg0 = (System.UInt64)LuaScriptMgr.GetNumber(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			GNET.GNetDataFromLua.OnCmdClientAttr(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdSelfIncAttribute(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// The byte at index 1 must lie in 0 to 255. Index 2 is truncated to int and index 3 is
			// narrowed to float.
			System.Byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 1);
			System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			GNET.GNetDataFromLua.OnCmdSelfIncAttribute(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnNotifyPlayerSpouse(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// Both arguments are signed 64-bit values read through GetLong.
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			GNET.GNetDataFromLua.OnNotifyPlayerSpouse(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdMatterShowInfo(IntPtr L)
	{
		try
		{
			// Ten arguments in this order: UInt64, int, three floats, two bytes, two UInt64s and a
			// byte.
			LuaScriptMgr.CheckArgsCount(L, 10);
			System.UInt64 arg0 = (System.UInt64)LuaScriptMgr.GetNumber(L, 1);
			System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			System.Byte arg5 = (byte)LuaScriptMgr.GetNumber(L, 6);
			System.Byte arg6 = (byte)LuaScriptMgr.GetNumber(L, 7);
			System.UInt64 arg7 = (System.UInt64)LuaScriptMgr.GetNumber(L, 8);
			System.UInt64 arg8 = (System.UInt64)LuaScriptMgr.GetNumber(L, 9);
			System.Byte arg9 = (byte)LuaScriptMgr.GetNumber(L, 10);
			// The ten arguments are forwarded in read order; the call returns nothing to Lua.
			GNET.GNetDataFromLua.OnCmdMatterShowInfo(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdMatterBePickupLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// Both values are read through GetLong, like the other signed 64-bit slots.
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			GNET.GNetDataFromLua.OnCmdMatterBePickupLua(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdNotifyStartCollectLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			// Index 3 is the only unsigned slot here. It goes through GetNumber and a uint cast,
			// while indexes 1 and 2 use GetLong.
			System.UInt32 arg2 = (uint)LuaScriptMgr.GetNumber(L, 3);
			GNET.GNetDataFromLua.OnCmdNotifyStartCollectLua(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdNotifyEndCollectLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			// A fractional Lua value at index 2 is truncated before the handler sees it.
			System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			GNET.GNetDataFromLua.OnCmdNotifyEndCollectLua(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdBattleFlagChangeCampForAroundLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// One long followed by two ints. The int casts truncate toward zero.
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			GNET.GNetDataFromLua.OnCmdBattleFlagChangeCampForAroundLua(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdNotifySelfInstGateInfoLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 6);
			// Three integer slots come first, then three floats at indexes 4 to 6.
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			System.Single arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
			GNET.GNetDataFromLua.OnCmdNotifySelfInstGateInfoLua(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdSelfGainMoneyWithPos(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// All three arguments are narrowed to float in index order.
			System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			GNET.GNetDataFromLua.OnCmdSelfGainMoneyWithPos(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdNpcEnterCell(IntPtr L)
	{
		try
		{
			// Sixteen arguments. The pattern of UInt64, byte and short slots must track the
			// handler signature position by position.
			LuaScriptMgr.CheckArgsCount(L, 16);
			System.UInt64 arg0 = (System.UInt64)LuaScriptMgr.GetNumber(L, 1);
			System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			System.Single arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			System.Byte arg5 = (byte)LuaScriptMgr.GetNumber(L, 6);
			System.Byte arg6 = (byte)LuaScriptMgr.GetNumber(L, 7);
			System.Int16 arg7 = (short)LuaScriptMgr.GetNumber(L, 8);
			System.UInt64 arg8 = (System.UInt64)LuaScriptMgr.GetNumber(L, 9);
			System.UInt64 arg9 = (System.UInt64)LuaScriptMgr.GetNumber(L, 10);
			System.UInt64 arg10 = (System.UInt64)LuaScriptMgr.GetNumber(L, 11);
			System.Int16 arg11 = (short)LuaScriptMgr.GetNumber(L, 12);
			System.UInt64 arg12 = (System.UInt64)LuaScriptMgr.GetNumber(L, 13);
			System.Byte arg13 = (byte)LuaScriptMgr.GetNumber(L, 14);
			System.UInt64 arg14 = (System.UInt64)LuaScriptMgr.GetNumber(L, 15);
			System.Byte arg15 = (byte)LuaScriptMgr.GetNumber(L, 16);
			// All sixteen values are forwarded in read order.
			GNET.GNetDataFromLua.OnCmdNpcEnterCell(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdNpcBriefMsgLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			// All three arguments are read through GetLong.
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
			GNET.GNetDataFromLua.OnCmdNpcBriefMsgLua(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdPlayerEnterCell(IntPtr L)
	{
		try
		{
			// Twenty-nine arguments, the largest call in this file. Index 27 is the only
			// non-numeric slot.
			LuaScriptMgr.CheckArgsCount(L, 29);
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg3 = (float)LuaScriptMgr.GetNumber(L, 4);
			System.Byte arg4 = (byte)LuaScriptMgr.GetNumber(L, 5);
			System.Byte arg5 = (byte)LuaScriptMgr.GetNumber(L, 6);
			System.Byte arg6 = (byte)LuaScriptMgr.GetNumber(L, 7);
			System.Byte arg7 = (byte)LuaScriptMgr.GetNumber(L, 8);
			System.Int16 arg8 = (short)LuaScriptMgr.GetNumber(L, 9);
			System.UInt64 arg9 = (System.UInt64)LuaScriptMgr.GetNumber(L, 10);
			System.UInt64 arg10 = (System.UInt64)LuaScriptMgr.GetNumber(L, 11);
			System.UInt64 arg11 = (System.UInt64)LuaScriptMgr.GetNumber(L, 12);
			System.Int16 arg12 = (short)LuaScriptMgr.GetNumber(L, 13);
			System.UInt64 arg13 = (System.UInt64)LuaScriptMgr.GetNumber(L, 14);
			System.Int16 arg14 = (short)LuaScriptMgr.GetNumber(L, 15);
			System.Int32 arg15 = (int)LuaScriptMgr.GetNumber(L, 16);
			System.UInt64 arg16 = (System.UInt64)LuaScriptMgr.GetNumber(L, 17);
			System.Int32 arg17 = (int)LuaScriptMgr.GetNumber(L, 18);
			System.Byte arg18 = (byte)LuaScriptMgr.GetNumber(L, 19);
			System.Int16 arg19 = (short)LuaScriptMgr.GetNumber(L, 20);
			System.Int16 arg20 = (short)LuaScriptMgr.GetNumber(L, 21);
			System.Int32 arg21 = (int)LuaScriptMgr.GetNumber(L, 22);
			System.Int32 arg22 = (int)LuaScriptMgr.GetNumber(L, 23);
			System.Int32 arg23 = (int)LuaScriptMgr.GetNumber(L, 24);
			System.Byte arg24 = (byte)LuaScriptMgr.GetNumber(L, 25);
			System.Byte arg25 = (byte)LuaScriptMgr.GetNumber(L, 26);
			// GetLuaString reads index 27 as text. The Lua caller must place a string exactly at
			// this position, between the byte at 26 and the int at 28.
			System.String arg26 = LuaScriptMgr.GetLuaString(L, 27);
			System.Int32 arg27 = (int)LuaScriptMgr.GetNumber(L, 28);
			System.UInt64 arg28 = (System.UInt64)LuaScriptMgr.GetNumber(L, 29);
			GNET.GNetDataFromLua.OnCmdPlayerEnterCell(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9, arg10, arg11, arg12, arg13, arg14, arg15, arg16, arg17, arg18, arg19, arg20, arg21, arg22, arg23, arg24, arg25, arg26, arg27, arg28);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdPlayerBriefMsgLua(IntPtr L)
	{
		try
		{
			// Five arguments that alternate between GetLong reads and truncated ints.
			LuaScriptMgr.CheckArgsCount(L, 5);
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
			System.Int64 arg3 = LuaScriptMgr.GetLong(L, 4);
			System.Int32 arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
			GNET.GNetDataFromLua.OnCmdPlayerBriefMsgLua(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdPlayerEquipShowInfoLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// Two GetLong reads.
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Int64 arg1 = LuaScriptMgr.GetLong(L, 2);
			GNET.GNetDataFromLua.OnCmdPlayerEquipShowInfoLua(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdNotifyDoTransformLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			// One long followed by an int at index 2, which is truncated toward zero.
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			GNET.GNetDataFromLua.OnCmdNotifyDoTransformLua(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdErrorMsgLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// A single integer code; a fractional value such as 12.5 arrives as 12.
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			GNET.GNetDataFromLua.OnCmdErrorMsgLua(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdSkillErrorMsgLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// This follows the same single-int pattern as OnCmdErrorMsgLua.
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			GNET.GNetDataFromLua.OnCmdSkillErrorMsgLua(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdNoSightListLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			// GetArrayNumber reads the one Lua value at index 1 as an array of UInt64. Scripts
			// pass one table, not the ids as separate arguments, which the count of 1 requires.
			System.UInt64[] arg0 = LuaScriptMgr.GetArrayNumber<System.UInt64>(L, 1);
			GNET.GNetDataFromLua.OnCmdNoSightListLua(arg0);
			return 0;
		}
		catch(Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCmdNotifyDummyPlayerInfoLua(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 6);
			System.Int64 arg0 = LuaScriptMgr.GetLong(L, 1);
			// A string is read at index 2 and sits between two GetLong reads.
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
			System.Int64 arg2 = LuaScriptMgr.GetLong(L, 3);
			System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			System.Int32 arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
			// The last slot is unsigned and comes from GetNumber and a uint cast.
			System.UInt32 arg5 = (uint)LuaScriptMgr.GetNumber(L, 6);
			GNET.GNetDataFromLua.OnCmdNotifyDummyPlayerInfoLua(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch(Exception e)
		{
			// Same conversion as the other wrappers. Failures from the string read or the handler
			// surface in Lua with the full exception text.
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
