/// <summary>
/// Makes ServerData usable from Lua scripts through LuaScriptMgr. Register hands the regs and
/// fields tables to RegisterLib, which exposes New, GetClassType and GetRandomPort and routes reads
/// and writes of the ten listed members to the matching get_ and set_ callbacks. Every callback
/// takes only the Lua state pointer and exchanges values on the Lua stack: accessors find the
/// instance at slot 1, setters read the new value from slot 3, and the returned int is the number
/// of results pushed. The static arrays and classType are initialized before Register first reads
/// them. All data lives in the ServerData instances, and the wrapper itself keeps only these three
/// static tables.
/// </summary>
public class ServerDataWrap {
	public static void Register(System.IntPtr L) {
		// Registers the type under "EvteVex.ServerData" with typeof(object) as its base. Every
		// name in regs and fields becomes a member that scripts can reach, so a renamed entry
		// breaks the scripts that use it.
		EvteVex.LuaScriptMgr.RegisterLib(L, "EvteVex.ServerData", typeof(EvteVex.ServerData), regs, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateServerData(System.IntPtr L) {
		// Backs ServerData.New. lua_gettop gives the number of arguments, so only a call with none
		// builds an instance, and a call such as ServerData.New(1) falls through to the error. A
		// constructor taking parameters would need its own branch here.
		if (LuaInterface.LuaDLL.lua_gettop(L) == 0) {
			EvteVex.ServerData obj = new EvteVex.ServerData();
			// The new instance is left as the single result, which is why the method returns 1.
			EvteVex.LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: ServerData.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L) {
		// Pushes the System.Type held in classType rather than an instance, so each call returns
		// that same Type.
		EvteVex.LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mID(System.IntPtr L) {
		// GetLuaObject reads stack slot 1, the value being indexed. The explicit cast throws
		// InvalidCastException if slot 1 yields an object of another type.
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		// The branch only chooses the message. A Lua table at slot 1 is reported as an unknown
		// member name, and anything else, such as nil, a number or a string, is reported as
		// indexing a nil value.
		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mID");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mID on a nil value");
			}
		}

		// Push takes its overload from the field's static type, which is whatever GetString
		// returns, as set_mID shows by assigning GetString's result to mID.
		EvteVex.LuaScriptMgr.Push(L, obj.mID);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mName(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mName");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mName on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.mName);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mIp(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mIp");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mIp on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.mIp);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mPort(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mPort");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mPort on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.mPort);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mServerID(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mServerID");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mServerID on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.mServerID);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mStatus(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mStatus");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mStatus on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.mStatus);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mOpenTimeData(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mOpenTimeData");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mOpenTimeData on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.mOpenTimeData);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mOpenTime(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mOpenTime");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mOpenTime on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.mOpenTime);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mDesc(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesc");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesc on a nil value");
			}
		}

		EvteVex.LuaScriptMgr.Push(L, obj.mDesc);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mPorts(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mPorts");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mPorts on a nil value");
			}
		}

		// Unlike the string getters, mPorts is sent through PushObject, the same call New uses for
		// a ServerData, so scripts receive the List<string> by the object path.
		EvteVex.LuaScriptMgr.PushObject(L, obj.mPorts);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mID(System.IntPtr L) {
		// The setters repeat the getters' slot 1 checks and error messages, and they differ only
		// in how they read slot 3.
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mID");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mID on a nil value");
			}
		}

		// Takes the assigned value from slot 3. In a script write such as server.mID = "7", slot 1
		// holds server and slot 3 holds "7".
		obj.mID = EvteVex.LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mName(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mName");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mName on a nil value");
			}
		}

		obj.mName = EvteVex.LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mIp(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mIp");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mIp on a nil value");
			}
		}

		obj.mIp = EvteVex.LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mPort(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mPort");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mPort on a nil value");
			}
		}

		// mPort is read with GetString like the other text members, so the stored value is a
		// string and not a number.
		obj.mPort = EvteVex.LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mServerID(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mServerID");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mServerID on a nil value");
			}
		}

		obj.mServerID = EvteVex.LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mStatus(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mStatus");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mStatus on a nil value");
			}
		}

		obj.mStatus = EvteVex.LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mOpenTimeData(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mOpenTimeData");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mOpenTimeData on a nil value");
			}
		}

		obj.mOpenTimeData = EvteVex.LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mOpenTime(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mOpenTime");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mOpenTime on a nil value");
			}
		}

		obj.mOpenTime = EvteVex.LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mDesc(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesc");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesc on a nil value");
			}
		}

		// mDesc is the only member read with GetBoolean, so its field is a bool and scripts must
		// assign true or false, not a string as with the neighbouring members.
		obj.mDesc = EvteVex.LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mPorts(System.IntPtr L) {
		EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mPorts");
			}
			else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mPorts on a nil value");
			}
		}

		// GetNetObject is asked for a List<string> at slot 3. If it returns another .NET type, the
		// cast throws InvalidCastException. If it returns null, the cast succeeds and mPorts is
		// set to null.
		obj.mPorts = (System.Collections.Generic.List<string>)EvteVex.LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<string>));
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetRandomPort(System.IntPtr L) {
		try {
			// Checks the argument count against 1. In Lua, only the colon form
			// server:GetRandomPort() passes the instance as that argument.
			EvteVex.LuaScriptMgr.CheckArgsCount(L, 1);
			// Unlike the field accessors, this method reads slot 1 through GetNetObjectSelf with
			// the type name "ServerData", and the catch below reports any exception thrown here.
			EvteVex.ServerData obj = (EvteVex.ServerData)EvteVex.LuaScriptMgr.GetNetObjectSelf(L, 1, "ServerData");
			// ServerData.GetRandomPort makes the choice, and the wrapper only pushes the returned
			// string as the one result.
			string o = obj.GetRandomPort();
			EvteVex.LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e) {
			// Exceptions from CheckArgsCount, GetNetObjectSelf and GetRandomPort all land here.
			// e.ToString() includes the exception type, message and stack trace, so the Lua error
			// carries the full .NET trace.
			LuaInterface.LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	/// <summary>
	/// Each LuaMethod pairs the name scripts call with its callback. "New" is the constructor name,
	/// matching the text in _CreateServerData's error message.
	/// </summary>
	static LuaInterface.LuaMethod[] regs = new LuaInterface.LuaMethod[] {
		new LuaInterface.LuaMethod("GetRandomPort", GetRandomPort),
		new LuaInterface.LuaMethod("New", _CreateServerData),
		new LuaInterface.LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Ten member entries, each pairing a script-visible name with its getter and setter. The name
	/// here should match the spelling in those callbacks' error messages so that errors point at
	/// the right member.
	/// </summary>
	static LuaInterface.LuaField[] fields = new LuaInterface.LuaField[] {
		new LuaInterface.LuaField("mID", get_mID, set_mID),
		new LuaInterface.LuaField("mName", get_mName, set_mName),
		new LuaInterface.LuaField("mIp", get_mIp, set_mIp),
		new LuaInterface.LuaField("mPort", get_mPort, set_mPort),
		new LuaInterface.LuaField("mServerID", get_mServerID, set_mServerID),
		new LuaInterface.LuaField("mStatus", get_mStatus, set_mStatus),
		new LuaInterface.LuaField("mOpenTimeData", get_mOpenTimeData, set_mOpenTimeData),
		new LuaInterface.LuaField("mOpenTime", get_mOpenTime, set_mOpenTime),
		new LuaInterface.LuaField("mDesc", get_mDesc, set_mDesc),
		new LuaInterface.LuaField("mPorts", get_mPorts, set_mPorts),
	};

	/// <summary>
	/// Holds the Type that GetClassType pushes, which is the same type Register passes to
	/// RegisterLib.
	/// </summary>
	static System.Type classType = typeof(EvteVex.ServerData);
}
