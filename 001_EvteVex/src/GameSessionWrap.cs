/*
 * Exposes the GameSession class to Lua as the library EvteVex.GameSession. Register builds a table
 * of callable methods and a table of fields with getter and setter callbacks, then hands both to
 * LuaScriptMgr.RegisterLib; that call must run before any Lua script can reach the type. Every
 * callback receives only the Lua state pointer and reads its inputs from numbered stack slots. It
 * converts them with LuaScriptMgr helpers, calls the matching GameSession member, pushes any
 * result and returns how many values it pushed. Field accessors find the instance in slot 1 and
 * setters take the new value from slot 3. Method callbacks check the argument count first and turn
 * any thrown exception into a Lua error that carries the exception text.
 */
using System;
using System.IO;
using System.Text;

using LuaInterface;
using EvteVex;

/// <summary>
/// Holds only static members and keeps no per-object state. Every callback fetches the GameSession
/// it works on from the Lua stack, so one registration serves every instance Lua creates or
/// receives.
/// </summary>
public class GameSessionWrap
{
	/// <summary>
	/// The Type handed back by GetClassType. It is computed once, when the wrapper class is first
	/// used, rather than on every call.
	/// </summary>
	static Type classType = typeof(GameSession);

	/// <summary>
	/// Installs the bindings into the given Lua state. Each string is the name Lua code uses, so
	/// renaming one changes the Lua-visible name without touching the C# callback it points to.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Instance methods expect the session in slot 1, as Lua colon syntax supplies it.
		// IOCallBack, StartOverTimeCheck, TerminalOverTimeCheck and TerminalAllOverTimeCheck call
		// static GameSession members and take no self, so they must be called with dot syntax.
		// With colon syntax the extra self value makes their argument-count check fail.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Clear", Clear),
			new LuaMethod("Open", Open),
			new LuaMethod("Close", Close),
			new LuaMethod("Disconnect", Disconnect),
			new LuaMethod("Update", Update),
			new LuaMethod("IOCallBack", IOCallBack),
			new LuaMethod("FilterNetData", FilterNetData),
			new LuaMethod("SendRpcNetData", SendRpcNetData),
			new LuaMethod("SendNetData", SendNetData),
			new LuaMethod("SendGameData", SendGameData),
			new LuaMethod("IsConnected", IsConnected),
			new LuaMethod("GetNetManager", GetNetManager),
			new LuaMethod("ReLogin", ReLogin),
			new LuaMethod("ReloginFailed", ReloginFailed),
			new LuaMethod("OnEnterGameWorld", OnEnterGameWorld),
			new LuaMethod("OnLeaveGameWorld", OnLeaveGameWorld),
			new LuaMethod("GetConnectState", GetConnectState),
			new LuaMethod("StartOverTimeCheck", StartOverTimeCheck),
			new LuaMethod("TerminalOverTimeCheck", TerminalOverTimeCheck),
			new LuaMethod("TerminalAllOverTimeCheck", TerminalAllOverTimeCheck),
			new LuaMethod("IsOverTimeChecking", IsOverTimeChecking),
			new LuaMethod("OverTimeCheck", OverTimeCheck),
			new LuaMethod("StoreRpcMessage", StoreRpcMessage),
			new LuaMethod("IsRpcId", IsRpcId),
			new LuaMethod("GetRpcId", GetRpcId),
			new LuaMethod("GetAllRpcId", GetAllRpcId),
			new LuaMethod("Is2Lua_Gs", Is2Lua_Gs),
			new LuaMethod("Is2Lua_Dlv", Is2Lua_Dlv),
			new LuaMethod("Is2Lua_Rpc", Is2Lua_Rpc),
			new LuaMethod("GetLuaMessage", GetLuaMessage),
			new LuaMethod("New", _CreateGameSession),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a field name with a getter and an optional setter. ReloginType,
		// CmdCache and DlvCache register null in place of a setter, so no assignment callback
		// exists for them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ReloginType", get_ReloginType, null),
			new LuaField("CrossServer", get_CrossServer, set_CrossServer),
			new LuaField("CrossServerData", get_CrossServerData, set_CrossServerData),
			new LuaField("UserName", get_UserName, set_UserName),
			new LuaField("Password", get_Password, set_Password),
			new LuaField("CDKey", get_CDKey, set_CDKey),
			new LuaField("IsRegister", get_IsRegister, set_IsRegister),
			new LuaField("SDKCode", get_SDKCode, set_SDKCode),
			new LuaField("OldPlatformLoginKey", get_OldPlatformLoginKey, set_OldPlatformLoginKey),
			new LuaField("Appid", get_Appid, set_Appid),
			new LuaField("AppVersion", get_AppVersion, set_AppVersion),
			new LuaField("Platform", get_Platform, set_Platform),
			new LuaField("Channel", get_Channel, set_Channel),
			new LuaField("ChannelAppId", get_ChannelAppId, set_ChannelAppId),
			new LuaField("DeviceId", get_DeviceId, set_DeviceId),
			new LuaField("DeviceId1", get_DeviceId1, set_DeviceId1),
			new LuaField("DeviceId2", get_DeviceId2, set_DeviceId2),
			new LuaField("Ext", get_Ext, set_Ext),
			new LuaField("UserID", get_UserID, set_UserID),
			new LuaField("ZoneID", get_ZoneID, set_ZoneID),
			new LuaField("Key", get_Key, set_Key),
			new LuaField("HasSentEnterGame", get_HasSentEnterGame, set_HasSentEnterGame),
			new LuaField("HasEncryptProtocol", get_HasEncryptProtocol, set_HasEncryptProtocol),
			new LuaField("NoNeedSdkCheck", get_NoNeedSdkCheck, set_NoNeedSdkCheck),
			new LuaField("CmdCache", get_CmdCache, null),
			new LuaField("DlvCache", get_DlvCache, null),
			new LuaField("SessionData", get_SessionData, set_SessionData),
			new LuaField("Nonce", get_Nonce, set_Nonce),
			new LuaField("LinkBrokenAct", get_LinkBrokenAct, set_LinkBrokenAct),
			new LuaField("CheckAliveSignal", get_CheckAliveSignal, set_CheckAliveSignal),
		};

		// Nothing above is visible to Lua until this call runs. Adding a binding therefore means
		// writing its callback and also adding an entry to regs or fields.
		LuaScriptMgr.RegisterLib(L, "EvteVex.GameSession", typeof(GameSession), regs, fields, typeof(Bean<GameSession>));
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute marks each static callback as callable from native Lua
	/// code through a function pointer. Ahead-of-time compiled Mono builds need this attribute on
	/// every such method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameSession(IntPtr L)
	{
		// lua_gettop returns how many values were passed, so only a call with no arguments builds
		// a session. New(x), with any argument at all, takes the error branch instead.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			GameSession obj = new GameSession();
			// The new session goes to Lua through PushObject, the same helper this file uses for
			// other non-primitive results; returning 1 tells Lua that one result is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// The 0 returned after luaL_error only satisfies the C# signature; the Lua caller sees
			// the error with this message.
			LuaDLL.luaL_error(L, "invalid arguments to method: GameSession.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Ignores whatever is on the stack and always pushes the cached classType as its single
		// result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReloginType(IntPtr L)
	{
		// Getters are reached when Lua indexes a value, which sits in slot 1. GetLuaObject maps
		// that slot back to a C# object, and the cast throws InvalidCastException if the object is
		// not a GameSession.
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		// A null result means slot 1 held no bound object. The message then depends on the Lua
		// type of slot 1: a plain table gets the unknown-member text, and nil or any other type
		// gets the nil-index text.
		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ReloginType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ReloginType on a nil value");
			}
		}

		// ReloginType is pushed with the Push overload picked by its static type. Because no
		// setter is registered, Lua can read this field but has no callback for assigning it.
		LuaScriptMgr.Push(L, obj.ReloginType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CrossServer(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CrossServer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CrossServer on a nil value");
			}
		}

		// The bool reaches Lua as a boolean. set_CrossServer reads it back from slot 3 with
		// GetBoolean, so both directions use Lua booleans.
		LuaScriptMgr.Push(L, obj.CrossServer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CrossServerData(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CrossServerData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CrossServerData on a nil value");
			}
		}

		// Uses PushObject rather than Push, the helper this file applies to non-primitive members
		// such as CrossServerData, Key, CmdCache, DlvCache and the result of GetNetManager.
		LuaScriptMgr.PushObject(L, obj.CrossServerData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserName(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserName on a nil value");
			}
		}

		// Strings go out with Push and come back in set_UserName through GetString, so the field
		// round-trips as a Lua string.
		LuaScriptMgr.Push(L, obj.UserName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Password(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Password");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Password on a nil value");
			}
		}

		// Same string round trip as UserName: Push here, GetString from slot 3 in set_Password.
		LuaScriptMgr.Push(L, obj.Password);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CDKey(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CDKey");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CDKey on a nil value");
			}
		}

		// Paired with set_CDKey, which reads slot 3 with GetString.
		LuaScriptMgr.Push(L, obj.CDKey);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRegister(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRegister");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRegister on a nil value");
			}
		}

		// Boolean field, written back by set_IsRegister through GetBoolean.
		LuaScriptMgr.Push(L, obj.IsRegister);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SDKCode(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SDKCode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SDKCode on a nil value");
			}
		}

		// String field, paired with set_SDKCode.
		LuaScriptMgr.Push(L, obj.SDKCode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OldPlatformLoginKey(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OldPlatformLoginKey");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OldPlatformLoginKey on a nil value");
			}
		}

		// String field, paired with set_OldPlatformLoginKey.
		LuaScriptMgr.Push(L, obj.OldPlatformLoginKey);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Appid(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Appid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Appid on a nil value");
			}
		}

		// String field, paired with set_Appid.
		LuaScriptMgr.Push(L, obj.Appid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppVersion(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AppVersion");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AppVersion on a nil value");
			}
		}

		// String field, paired with set_AppVersion.
		LuaScriptMgr.Push(L, obj.AppVersion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Platform(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Platform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Platform on a nil value");
			}
		}

		// String field, paired with set_Platform.
		LuaScriptMgr.Push(L, obj.Platform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Channel(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Channel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Channel on a nil value");
			}
		}

		// String field, paired with set_Channel.
		LuaScriptMgr.Push(L, obj.Channel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChannelAppId(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChannelAppId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChannelAppId on a nil value");
			}
		}

		// String field, paired with set_ChannelAppId.
		LuaScriptMgr.Push(L, obj.ChannelAppId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeviceId(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeviceId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeviceId on a nil value");
			}
		}

		// DeviceId, DeviceId1 and DeviceId2 are three separate string fields. Each has its own
		// getter and setter pair, all built the same way.
		LuaScriptMgr.Push(L, obj.DeviceId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeviceId1(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeviceId1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeviceId1 on a nil value");
			}
		}

		// Second of the three device id strings; set_DeviceId1 writes it.
		LuaScriptMgr.Push(L, obj.DeviceId1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DeviceId2(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeviceId2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeviceId2 on a nil value");
			}
		}

		// Third of the three device id strings; set_DeviceId2 writes it.
		LuaScriptMgr.Push(L, obj.DeviceId2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Ext(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Ext");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Ext on a nil value");
			}
		}

		// String field, paired with set_Ext.
		LuaScriptMgr.Push(L, obj.Ext);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserID(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserID on a nil value");
			}
		}

		// The int reaches Lua as a number. set_UserID turns the number back into an int by
		// truncation, so a fractional value written from Lua does not read back unchanged.
		LuaScriptMgr.Push(L, obj.UserID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ZoneID(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ZoneID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ZoneID on a nil value");
			}
		}

		// Same number round trip as UserID, with the same truncation in set_ZoneID.
		LuaScriptMgr.Push(L, obj.ZoneID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Key(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Key");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Key on a nil value");
			}
		}

		// Key is pushed as an object through PushObject. set_Key fetches it back with GetNetObject
		// and a cast to GNET.Common.Octets, so get and set use matching object forms.
		LuaScriptMgr.PushObject(L, obj.Key);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasSentEnterGame(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasSentEnterGame");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasSentEnterGame on a nil value");
			}
		}

		// Boolean field, written back by set_HasSentEnterGame.
		LuaScriptMgr.Push(L, obj.HasSentEnterGame);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HasEncryptProtocol(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasEncryptProtocol");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasEncryptProtocol on a nil value");
			}
		}

		// Boolean field, written back by set_HasEncryptProtocol.
		LuaScriptMgr.Push(L, obj.HasEncryptProtocol);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NoNeedSdkCheck(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NoNeedSdkCheck");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NoNeedSdkCheck on a nil value");
			}
		}

		// Boolean field, written back by set_NoNeedSdkCheck.
		LuaScriptMgr.Push(L, obj.NoNeedSdkCheck);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CmdCache(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CmdCache");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CmdCache on a nil value");
			}
		}

		// CmdCache and DlvCache are pushed as objects and have no registered setter. Lua can read
		// the member, but no callback here assigns a new one.
		LuaScriptMgr.PushObject(L, obj.CmdCache);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DlvCache(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DlvCache");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DlvCache on a nil value");
			}
		}

		// Read-only in the same way as CmdCache.
		LuaScriptMgr.PushObject(L, obj.DlvCache);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SessionData(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SessionData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SessionData on a nil value");
			}
		}

		// String field, paired with set_SessionData, which uses GetString.
		LuaScriptMgr.Push(L, obj.SessionData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Nonce(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Nonce");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Nonce on a nil value");
			}
		}

		// Nonce is a byte array, so it goes through PushArray. set_Nonce reads slot 3 back with
		// GetArrayNumber<byte>, and the two helpers must stay matched for a value read in Lua to
		// be writable again.
		LuaScriptMgr.PushArray(L, obj.Nonce);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LinkBrokenAct(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LinkBrokenAct");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LinkBrokenAct on a nil value");
			}
		}

		// Pushed with Push on the way out, while set_LinkBrokenAct reads the value back with
		// GetNetObject for GameSession.LINK_BROKEN_ACT. The two directions use different helpers.
		LuaScriptMgr.Push(L, obj.LinkBrokenAct);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CheckAliveSignal(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CheckAliveSignal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CheckAliveSignal on a nil value");
			}
		}

		// Boolean field, written back by set_CheckAliveSignal.
		LuaScriptMgr.Push(L, obj.CheckAliveSignal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CrossServer(IntPtr L)
	{
		// Setters are reached through Lua assignment, which places the object, the field name and
		// the new value in slots 1 to 3. The object comes from slot 1 and the value from slot 3,
		// and slot 2 is not read.
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CrossServer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CrossServer on a nil value");
			}
		}

		// GetBoolean converts slot 3 to a bool. The setter returns 0 because an assignment yields
		// no values to Lua.
		obj.CrossServer = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CrossServerData(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CrossServerData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CrossServerData on a nil value");
			}
		}

		// GetNetObject is asked for the proto.NotifySwitchZeus type. The cast throws if an object
		// of another type comes back, and lets a null result through as null.
		obj.CrossServerData = (proto.NotifySwitchZeus)LuaScriptMgr.GetNetObject(L, 3, typeof(proto.NotifySwitchZeus));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UserName(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserName on a nil value");
			}
		}

		// GetString reads slot 3; the setter pushes nothing back.
		obj.UserName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Password(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Password");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Password on a nil value");
			}
		}

		// Same string read from slot 3 as the other string setters.
		obj.Password = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CDKey(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CDKey");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CDKey on a nil value");
			}
		}

		// Same string read from slot 3.
		obj.CDKey = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRegister(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRegister");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRegister on a nil value");
			}
		}

		// Same boolean read from slot 3 as set_CrossServer.
		obj.IsRegister = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SDKCode(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SDKCode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SDKCode on a nil value");
			}
		}

		// Same string read from slot 3.
		obj.SDKCode = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OldPlatformLoginKey(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OldPlatformLoginKey");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OldPlatformLoginKey on a nil value");
			}
		}

		// Same string read from slot 3.
		obj.OldPlatformLoginKey = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Appid(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Appid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Appid on a nil value");
			}
		}

		// Same string read from slot 3.
		obj.Appid = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AppVersion(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AppVersion");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AppVersion on a nil value");
			}
		}

		// Same string read from slot 3.
		obj.AppVersion = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Platform(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Platform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Platform on a nil value");
			}
		}

		// Same string read from slot 3.
		obj.Platform = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Channel(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Channel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Channel on a nil value");
			}
		}

		// Same string read from slot 3.
		obj.Channel = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ChannelAppId(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChannelAppId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChannelAppId on a nil value");
			}
		}

		// Same string read from slot 3.
		obj.ChannelAppId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeviceId(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeviceId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeviceId on a nil value");
			}
		}

		// Same string read from slot 3; the device id setters differ only in which field they
		// write.
		obj.DeviceId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeviceId1(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeviceId1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeviceId1 on a nil value");
			}
		}

		// Same string read from slot 3, written to DeviceId1.
		obj.DeviceId1 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DeviceId2(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DeviceId2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DeviceId2 on a nil value");
			}
		}

		// Same string read from slot 3, written to DeviceId2.
		obj.DeviceId2 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Ext(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Ext");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Ext on a nil value");
			}
		}

		// Same string read from slot 3.
		obj.Ext = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UserID(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserID on a nil value");
			}
		}

		// GetNumber yields a double, and the (int) cast truncates toward zero: 42.9 stores 42 and
		// -3.7 stores -3. Values outside the int range give an unspecified result in unchecked C#.
		obj.UserID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ZoneID(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ZoneID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ZoneID on a nil value");
			}
		}

		// Same truncation as UserID, so 7.5 written from Lua stores 7.
		obj.ZoneID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Key(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Key");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Key on a nil value");
			}
		}

		// Fetched through GetNetObject and cast to GNET.Common.Octets, the counterpart of
		// PushObject in get_Key. A null result is stored as null.
		obj.Key = (GNET.Common.Octets)LuaScriptMgr.GetNetObject(L, 3, typeof(GNET.Common.Octets));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasSentEnterGame(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasSentEnterGame");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasSentEnterGame on a nil value");
			}
		}

		// Same boolean read from slot 3.
		obj.HasSentEnterGame = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HasEncryptProtocol(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasEncryptProtocol");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasEncryptProtocol on a nil value");
			}
		}

		// Same boolean read from slot 3.
		obj.HasEncryptProtocol = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NoNeedSdkCheck(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NoNeedSdkCheck");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NoNeedSdkCheck on a nil value");
			}
		}

		// Same boolean read from slot 3.
		obj.NoNeedSdkCheck = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SessionData(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SessionData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SessionData on a nil value");
			}
		}

		// Same string read from slot 3.
		obj.SessionData = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Nonce(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Nonce");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Nonce on a nil value");
			}
		}

		// GetArrayNumber<byte> turns the Lua value in slot 3 into a byte[], the inverse of
		// PushArray in get_Nonce.
		obj.Nonce = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LinkBrokenAct(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LinkBrokenAct");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LinkBrokenAct on a nil value");
			}
		}

		// The value is fetched as an object of type GameSession.LINK_BROKEN_ACT and cast. It does
		// not go through GetNumber like the int fields.
		obj.LinkBrokenAct = (GameSession.LINK_BROKEN_ACT)LuaScriptMgr.GetNetObject(L, 3, typeof(GameSession.LINK_BROKEN_ACT));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CheckAliveSignal(IntPtr L)
	{
		GameSession obj = (GameSession)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CheckAliveSignal");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CheckAliveSignal on a nil value");
			}
		}

		// Same boolean read from slot 3.
		obj.CheckAliveSignal = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Method callbacks wrap their whole body in try/catch. Any C# exception, including a
		// failed count check or argument conversion, then reaches Lua as an error whose message is
		// the full exception text.
		try
		{
			// The count includes the instance itself. Clear therefore takes exactly one value, the
			// session supplied by colon syntax.
			LuaScriptMgr.CheckArgsCount(L, 1);
			// GetNetObjectSelf reads the self object from slot 1, with the class name passed
			// alongside it.
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			obj.Clear();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Open(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Open's bool result is pushed and 1 is returned, so Lua receives true or false.
			bool o = obj.Open();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Close takes no arguments beyond self and returns nothing to Lua.
			obj.Close();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Disconnect(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Like Close, Disconnect is called for its effect alone and pushes no result.
			obj.Disconnect();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Update also returns a bool, which Lua receives as its single result.
			bool o = obj.Update();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IOCallBack(IntPtr L)
	{
		try
		{
			// This is a static call: seven values and no session instance. Slot 1 is a
			// GNET.IO.Session, slots 2 to 5 are numbers truncated to int, slot 6 is fetched
			// untyped through GetVarObject and slot 7 is converted to a byte array.
			LuaScriptMgr.CheckArgsCount(L, 7);
			GNET.IO.Session arg0 = (GNET.IO.Session)LuaScriptMgr.GetNetObject(L, 1, typeof(GNET.IO.Session));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 5);
			object arg5 = LuaScriptMgr.GetVarObject(L, 6);
			byte[] arg6 = LuaScriptMgr.GetArrayNumber<byte>(L, 7);
			// The int returned by the static GameSession.IOCallBack goes back to Lua as a number.
			int o = GameSession.IOCallBack(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FilterNetData(IntPtr L)
	{
		try
		{
			// Two values: the session and one number, truncated to int before it reaches
			// FilterNetData.
			LuaScriptMgr.CheckArgsCount(L, 2);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			bool o = obj.FilterNetData(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendRpcNetData(IntPtr L)
	{
		try
		{
			// Four values in order: the session, an int, a System.IO.MemoryStream fetched by type,
			// and a second int. Both numbers are truncated, so 5.8 arrives as 5.
			LuaScriptMgr.CheckArgsCount(L, 4);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.IO.MemoryStream arg1 = (System.IO.MemoryStream)LuaScriptMgr.GetNetObject(L, 3, typeof(System.IO.MemoryStream));
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			bool o = obj.SendRpcNetData(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendNetData(IntPtr L)
	{
		try
		{
			// Same layout as SendRpcNetData without the trailing int, so three values in all.
			LuaScriptMgr.CheckArgsCount(L, 3);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.IO.MemoryStream arg1 = (System.IO.MemoryStream)LuaScriptMgr.GetNetObject(L, 3, typeof(System.IO.MemoryStream));
			bool o = obj.SendNetData(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendGameData(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Slot 2 is converted to a byte[] with the same helper that set_Nonce uses.
			byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
			bool o = obj.SendGameData(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsConnected(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Returns the connection check as a Lua boolean.
			bool o = obj.IsConnected();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNetManager(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// The GNET.GLinkClient result is pushed with PushObject, so Lua receives an object
			// rather than a primitive.
			GNET.GLinkClient o = obj.GetNetManager();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReLogin(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// The single bool argument comes from slot 2. ReLogin's own result, if any, is not
			// pushed, so Lua gets no values back.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.ReLogin(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReloginFailed(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Same shape as ReLogin: self plus one bool, and nothing returned to Lua.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			obj.ReloginFailed(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEnterGameWorld(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Called with self only; nothing is pushed back.
			obj.OnEnterGameWorld();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLeaveGameWorld(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Mirror of OnEnterGameWorld: self only, nothing pushed back.
			obj.OnLeaveGameWorld();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConnectState(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// The GameSession.CON_STATE value goes through Push, chosen by its static type.
			GameSession.CON_STATE o = obj.GetConnectState();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartOverTimeCheck(IntPtr L)
	{
		try
		{
			// Static call with two values: a GameSession.OVERTIMECHECK fetched by type from slot 1
			// and an int from slot 2, truncated like the other numbers.
			LuaScriptMgr.CheckArgsCount(L, 2);
			GameSession.OVERTIMECHECK arg0 = (GameSession.OVERTIMECHECK)LuaScriptMgr.GetNetObject(L, 1, typeof(GameSession.OVERTIMECHECK));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			GameSession.StartOverTimeCheck(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TerminalOverTimeCheck(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			GameSession.OVERTIMECHECK arg0 = (GameSession.OVERTIMECHECK)LuaScriptMgr.GetNetObject(L, 1, typeof(GameSession.OVERTIMECHECK));
			// Static call: the same OVERTIMECHECK argument in slot 1, with a bool in slot 2
			// instead of a number.
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			GameSession.TerminalOverTimeCheck(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TerminalAllOverTimeCheck(IntPtr L)
	{
		try
		{
			// Takes no arguments at all. Any extra value, including a self passed by colon syntax,
			// makes the count check throw, and the catch below reports that throw as a Lua error.
			LuaScriptMgr.CheckArgsCount(L, 0);
			GameSession.TerminalAllOverTimeCheck();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsOverTimeChecking(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Unlike the static start and stop helpers, this call is made on an instance, so it
			// needs the session in slot 1.
			bool o = obj.IsOverTimeChecking();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OverTimeCheck(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Called on the instance for its effect; nothing is pushed back.
			obj.OverTimeCheck();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StoreRpcMessage(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 3);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// The message in slot 3 is fetched untyped through GetVarObject, so any Lua value
			// reaches StoreRpcMessage as an object; the int id comes from slot 2.
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			bool o = obj.StoreRpcMessage(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsRpcId(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// The number in slot 2 is truncated to int before the check.
			bool o = obj.IsRpcId(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRpcId(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// GetRpcId is called for its effect only. Nothing is pushed, so Lua receives no values
			// from this call.
			obj.GetRpcId();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllRpcId(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Takes only self and returns the bool result to Lua.
			bool o = obj.GetAllRpcId();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Is2Lua_Gs(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// Is2Lua_Gs, Is2Lua_Dlv and Is2Lua_Rpc share one shape: self plus a number truncated
			// to int, and one bool pushed back.
			bool o = obj.Is2Lua_Gs(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Is2Lua_Dlv(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// Same shape as Is2Lua_Gs: self plus a number truncated to int, and one bool pushed
			// back.
			bool o = obj.Is2Lua_Dlv(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Is2Lua_Rpc(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 2);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// Same shape as Is2Lua_Gs: self plus a number truncated to int, and one bool pushed
			// back.
			bool o = obj.Is2Lua_Rpc(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuaMessage(IntPtr L)
	{
		try
		{
			LuaScriptMgr.CheckArgsCount(L, 1);
			GameSession obj = (GameSession)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSession");
			// Like GetRpcId, called for its effect alone; nothing is pushed, so Lua sees no values
			// returned.
			obj.GetLuaMessage();
			return 0;
		}
		catch (System.Exception e)
		{
			LuaDLL.luaL_error(L, e.ToString());
			return 0;
		}
	}
}
