/*
 * Exposes EvteVex.Config to Lua scripts through LuaInterface callbacks. Register builds one table
 * of method callbacks and one table of field getter/setter pairs, then hands both to
 * LuaScriptMgr.RegisterLib. Each callback reads its arguments from the Lua stack at L, calls the
 * matching Config member, pushes any result and returns how many values it pushed. Instance
 * members take the Config from stack slot 1, while the static members DeviceLevel and
 * GetIsPickupQuality need no instance. Failures reach Lua as errors raised through luaL_error:
 * explicit checks do this in the field accessors, and try/catch blocks do it in the methods.
 */
using System;
using EvteVex;
using LuaInterface;

/// <summary>
/// Lua binding for EvteVex.Config: methods, a constructor and field accessors registered as one
/// library.
/// </summary>
public class ConfigWrap
{
    /// <summary>
    /// Register must run against a live Lua state before any script touches EvteVex.Config. The
    /// strings in both arrays are the names Lua sees, so renaming one changes the script-facing API
    /// even though the C# callback stays the same.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Mixes instance methods, which expect the Config as first argument (as obj:Init()
        // supplies), with static ones. "New" is routed to _CreateConfig, and "GetClassType" hands
        // back the System.Type of Config.
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("Init", Init),
            new LuaMethod("Clear", Clear),
            new LuaMethod("GetIsPickupQuality", GetIsPickupQuality),
            new LuaMethod("DefaultUserSetting", DefaultUserSetting),
            new LuaMethod("DefaultGameSetting", DefaultGameSetting),
            new LuaMethod("LoadUserSetting", LoadUserSetting),
            new LuaMethod("LoadLocalUserSetting", LoadLocalUserSetting),
            new LuaMethod("SaveUserData", SaveUserData),
            new LuaMethod("SaveUserDataLocal", SaveUserDataLocal),
            new LuaMethod("New", _CreateConfig),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Each entry pairs a getter with an optional setter. A null setter leaves the field
        // without a write callback; only ShowPos, ShowId and VisibleRadius have one.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("DeviceLevel", get_DeviceLevel, null),
            new LuaField("ShowPos", get_ShowPos, set_ShowPos),
            new LuaField("ShowId", get_ShowId, set_ShowId),
            new LuaField("VisibleRadius", get_VisibleRadius, set_VisibleRadius),
            new LuaField("GameSetting", get_GameSetting, null),
            new LuaField("HelperSetting", get_HelperSetting, null),
            new LuaField("EventSetting", get_EventSetting, null),
            new LuaField("EventState", get_EventState, null),
            new LuaField("TalentData", get_TalentData, null),
            new LuaField("OperateData", get_OperateData, null),
            new LuaField("HuntTaskData", get_HuntTaskData, null),
            new LuaField("UnCompData", get_UnCompData, null),
        };

        // Registers the library under "EvteVex.Config" with Bean<Config> given as its base
        // type.
        LuaScriptMgr.RegisterLib(L, "EvteVex.Config", typeof(EvteVex.Config), methods, fields, typeof(EvteVex.Bean<EvteVex.Config>));
    }

    /// <summary>
    /// Constructor callback that accepts only a call with zero arguments. For example, Config.New()
    /// pushes a fresh Config and returns 1, while Config.New(5) or Config:New() leaves one value on
    /// the stack and raises the error below.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateConfig(IntPtr L)
    {
        if (LuaDLL.lua_gettop(L) == 0)
        {
            EvteVex.Config obj = new EvteVex.Config();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // luaL_error raises a Lua error; returning its int result is the usual idiom that
            // satisfies the callback's signature.
            return LuaDLL.luaL_error(L, "invalid arguments to method: Config.New");
        }
    }

    /// <summary>
    /// Cached Type pushed by GetClassType, so Lua receives the same System.Type object on every
    /// call.
    /// </summary>
    static Type classType = typeof(EvteVex.Config);

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// DeviceLevel is read statically from Config, so this getter ignores the stack and works
    /// without any instance.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DeviceLevel(IntPtr L)
    {
        LuaScriptMgr.Push(L, EvteVex.Config.DeviceLevel);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ShowPos(IntPtr L)
    {
        // The object being indexed sits in slot 1. When GetLuaObject yields null, the next branch
        // tells a table (such as indexing the class table itself, where the name is not a valid
        // member) apart from any other value such as nil, and picks the matching error text. Every
        // instance accessor below repeats this same check with only the member name changed.
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ShowPos");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ShowPos on a nil value");
            }
        }

        // ShowPos is pushed by value with Push, whereas the nested setting and data objects
        // further down use PushObject.
        LuaScriptMgr.Push(L, o.ShowPos);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ShowId(IntPtr L)
    {
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ShowId");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ShowId on a nil value");
            }
        }

        LuaScriptMgr.Push(L, o.ShowId);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_VisibleRadius(IntPtr L)
    {
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name VisibleRadius");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index VisibleRadius on a nil value");
            }
        }

        LuaScriptMgr.Push(L, o.VisibleRadius);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GameSetting(IntPtr L)
    {
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name GameSetting");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index GameSetting on a nil value");
            }
        }

        // GameSetting and the later data members are pushed with PushObject, so Lua works with
        // whatever object Config currently holds in that member.
        LuaScriptMgr.PushObject(L, o.GameSetting);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HelperSetting(IntPtr L)
    {
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name HelperSetting");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index HelperSetting on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, o.HelperSetting);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EventSetting(IntPtr L)
    {
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name EventSetting");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index EventSetting on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, o.EventSetting);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EventState(IntPtr L)
    {
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name EventState");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index EventState on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, o.EventState);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TalentData(IntPtr L)
    {
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name TalentData");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index TalentData on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, o.TalentData);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OperateData(IntPtr L)
    {
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name OperateData");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index OperateData on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, o.OperateData);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_HuntTaskData(IntPtr L)
    {
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name HuntTaskData");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index HuntTaskData on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, o.HuntTaskData);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UnCompData(IntPtr L)
    {
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name UnCompData");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index UnCompData on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, o.UnCompData);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ShowPos(IntPtr L)
    {
        // A field write arrives as (object, key, value), so slot 1 is the Config, slot 2 the
        // member name and slot 3 the new value. That is why the setters read from index 3 and
        // return 0: they push nothing.
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ShowPos");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ShowPos on a nil value");
            }
        }

        // GetBoolean converts slot 3 to a bool before it is stored on the instance.
        o.ShowPos = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ShowId(IntPtr L)
    {
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ShowId");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ShowId on a nil value");
            }
        }

        o.ShowId = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_VisibleRadius(IntPtr L)
    {
        EvteVex.Config o = (EvteVex.Config)LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name VisibleRadius");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index VisibleRadius on a nil value");
            }
        }

        // GetNumber yields a double that is narrowed to float. For example, 12.5 survives exactly,
        // while 0.1 becomes the nearest float value.
        o.VisibleRadius = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Instance-method pattern. CheckArgsCount requires exactly the self argument, so obj:Init()
    /// passes but obj.Init() supplies zero arguments and fails. GetNetObjectSelf then resolves slot
    /// 1 to the Config.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Init(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Config obj = (EvteVex.Config)LuaScriptMgr.GetNetObjectSelf(L, 1, "Config");
            obj.Init();
            return 0;
        }
        catch (Exception e)
        {
            // Any exception, whether from argument checks or from Init itself, is turned into a
            // Lua error carrying the full exception text instead of propagating out of the native
            // callback.
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Clear(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Config obj = (EvteVex.Config)LuaScriptMgr.GetNetObjectSelf(L, 1, "Config");
            // Same shape as Init: the only argument is self, nothing is pushed, and the call
            // returns 0.
            obj.Clear();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetIsPickupQuality(IntPtr L)
    {
        try
        {
            // Static method, so slot 1 is the number argument rather than a Config. The cast
            // truncates toward zero, so passing 2.9 calls GetIsPickupQuality(2).
            LuaScriptMgr.CheckArgsCount(L, 1);
            int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
            bool[] o = EvteVex.Config.GetIsPickupQuality(arg0);
            // The bool[] result goes to Lua as a single array value, hence the return of 1.
            LuaScriptMgr.PushArray(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DefaultUserSetting(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Config obj = (EvteVex.Config)LuaScriptMgr.GetNetObjectSelf(L, 1, "Config");
            // No result is pushed, so Lua receives nothing back from this call.
            obj.DefaultUserSetting();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DefaultGameSetting(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Config obj = (EvteVex.Config)LuaScriptMgr.GetNetObjectSelf(L, 1, "Config");
            // Same shape as DefaultUserSetting, differing only in the Config method invoked.
            obj.DefaultGameSetting();
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadUserSetting(IntPtr L)
    {
        try
        {
            // Two arguments are required: self in slot 1 and a byte array in slot 2.
            // GetArrayNumber<byte> reads slot 2 into a byte[] before the call.
            LuaScriptMgr.CheckArgsCount(L, 2);
            EvteVex.Config obj = (EvteVex.Config)LuaScriptMgr.GetNetObjectSelf(L, 1, "Config");
            byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
            bool o = obj.LoadUserSetting(arg0);
            // The bool returned by Config.LoadUserSetting is pushed as the single result.
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadLocalUserSetting(IntPtr L)
    {
        try
        {
            // Same argument layout as LoadUserSetting, with a byte array in slot 2 and a bool
            // pushed back. Only the Config method called differs.
            LuaScriptMgr.CheckArgsCount(L, 2);
            EvteVex.Config obj = (EvteVex.Config)LuaScriptMgr.GetNetObjectSelf(L, 1, "Config");
            byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
            bool o = obj.LoadLocalUserSetting(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SaveUserData(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Config obj = (EvteVex.Config)LuaScriptMgr.GetNetObjectSelf(L, 1, "Config");
            // Only self is required. The byte[] produced by Config is pushed as one array value;
            // it has the same type that LoadUserSetting accepts in slot 2.
            byte[] o = obj.SaveUserData();
            LuaScriptMgr.PushArray(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SaveUserDataLocal(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Config obj = (EvteVex.Config)LuaScriptMgr.GetNetObjectSelf(L, 1, "Config");
            // Local counterpart of SaveUserData, with the same argument count and return shape;
            // the same type pairing holds with LoadLocalUserSetting.
            byte[] o = obj.SaveUserDataLocal();
            LuaScriptMgr.PushArray(L, o);
            return 1;
        }
        catch (Exception e)
        {
            // As in every method wrapper here, an exception is converted into a Lua error with the
            // exception's full text.
            return LuaDLL.luaL_error(L, e.ToString());
        }
    }
}
