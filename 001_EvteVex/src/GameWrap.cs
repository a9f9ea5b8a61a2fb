/*
 * Exposes the EvteVex.Game object to Lua scripts under the library name "EvteVex.Game". Register
 * builds one table of callable methods and one table of properties, each pairing a Lua-visible
 * name with a static callback, and hands both to LuaScriptMgr.RegisterLib. Every callback finds
 * the Game instance in stack slot 1 and converts the remaining slots to C# types. It then forwards
 * to the matching Game member, pushes any results and returns how many it pushed. Property
 * callbacks raise a Lua error when slot 1 holds no object, while method callbacks wrap the whole
 * call in try/catch and turn any exception into a Lua error. Register has to run on a Lua state
 * before scripts can use any of these names.
 */
using System;
using System.Collections;
using UnityEngine;
using LuaInterface;
using EvteVex;
using GardaTra;
using GNET;

/// <summary>
/// Static binding class with no per-instance state, so every callback has to find its Game instance
/// on the Lua stack rather than in a field of its own.
/// </summary>
public class GameWrap
{
    /// <summary>
    /// Call this once per Lua state before scripts touch EvteVex.Game. The strings in the two
    /// tables are the only spellings scripts can use, so renaming a C# member does not change what
    /// Lua sees unless the matching string here changes too.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Each LuaMethod pairs the name a script calls with the static callback that serves it.
        // "New" and "__eq" are ordinary entries, so construction from Lua goes through _CreateGame
        // and == comparisons go through Lua_Eq.
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("GetHostPlayer", GetHostPlayer),
            new LuaMethod("GetGameSession", GetGameSession),
            new LuaMethod("InitUICamera", InitUICamera),
            new LuaMethod("InitUICameraNGUI2", InitUICameraNGUI2),
            new LuaMethod("IsNguiCamera", IsNguiCamera),
            new LuaMethod("IsNgui2Camera", IsNgui2Camera),
            new LuaMethod("EnableUICamera", EnableUICamera),
            new LuaMethod("EnableUICameraNgui2", EnableUICameraNgui2),
            new LuaMethod("HideAllDialog", HideAllDialog),
            new LuaMethod("ReShowAllDialog", ReShowAllDialog),
            new LuaMethod("SetCameraCullMask", SetCameraCullMask),
            new LuaMethod("Init", Init),
            new LuaMethod("CreateWorld", CreateWorld),
            new LuaMethod("ReceiveMemoryWarning", ReceiveMemoryWarning),
            new LuaMethod("StartLogin", StartLogin),
            new LuaMethod("StartGame", StartGame),
            new LuaMethod("JumpToScene", JumpToScene),
            new LuaMethod("JumpToSceneImpl", JumpToSceneImpl),
            new LuaMethod("SaveConfigsToLocal", SaveConfigsToLocal),
            new LuaMethod("ClearConfigsToLocal", ClearConfigsToLocal),
            new LuaMethod("LoadConfigsFromLocal", LoadConfigsFromLocal),
            new LuaMethod("StopBackMusic", StopBackMusic),
            new LuaMethod("SwitchHelper", SwitchHelper),
            new LuaMethod("StopHelper", StopHelper),
            new LuaMethod("PauseHelper", PauseHelper),
            new LuaMethod("StartHelper", StartHelper),
            new LuaMethod("InitHostPlayer", InitHostPlayer),
            new LuaMethod("SaveGameSettingToLocal", SaveGameSettingToLocal),
            new LuaMethod("LoadGameSettingFromLocal", LoadGameSettingFromLocal),
            new LuaMethod("SaveConfigsToServer", SaveConfigsToServer),
            new LuaMethod("LoadConfigsFromServer", LoadConfigsFromServer),
            new LuaMethod("BeginLoading", BeginLoading),
            new LuaMethod("PushLoadingProgress", PushLoadingProgress),
            new LuaMethod("PopLoadingProgress", PopLoadingProgress),
            new LuaMethod("EndLoading", EndLoading),
            new LuaMethod("RestartGame", RestartGame),
            new LuaMethod("New", _CreateGame),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Each LuaField pairs a property name with a getter and an optional setter. A null setter,
        // as for Helper, the *Man entries, IsInWorld, uiCamera, uiCameraNgui2, GameCamera,
        // ImageEffect and SceneLight, gives that name no write path in this class.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("mIsBootUp", get_mIsBootUp, set_mIsBootUp),
            new LuaField("mDlgLoading", get_mDlgLoading, set_mDlgLoading),
            new LuaField("mGameState", get_mGameState, set_mGameState),
            new LuaField("Helper", get_Helper, null),
            new LuaField("GameState", get_GameState, null),
            new LuaField("PlayerMan", get_PlayerMan, null),
            new LuaField("NPCMan", get_NPCMan, null),
            new LuaField("SubObjMan", get_SubObjMan, null),
            new LuaField("SkillTemplMan", get_SkillTemplMan, null),
            new LuaField("CutsceneMan", get_CutsceneMan, null),
            new LuaField("DyObjectMan", get_DyObjectMan, null),
            new LuaField("SceneMutexMatter", get_SceneMutexMatter, null),
            new LuaField("IsInWorld", get_IsInWorld, null),
            new LuaField("WorldEventMan", get_WorldEventMan, null),
            new LuaField("CountryWarChatMan", get_CountryWarChatMan, null),
            new LuaField("uiCamera", get_uiCamera, null),
            new LuaField("uiCameraNgui2", get_uiCameraNgui2, null),
            new LuaField("RefNguiCamera", get_RefNguiCamera, set_RefNguiCamera),
            new LuaField("RefNgui2Camera", get_RefNgui2Camera, set_RefNgui2Camera),
            new LuaField("GameCamera", get_GameCamera, null),
            new LuaField("ImageEffect", get_ImageEffect, null),
            new LuaField("mLocalCountryID", get_mLocalCountryID, set_mLocalCountryID),
            new LuaField("ServerVersionAll", get_ServerVersionAll, set_ServerVersionAll),
            new LuaField("ServerAppVersion", get_ServerAppVersion, set_ServerAppVersion),
            new LuaField("TmplVersion", get_TmplVersion, set_TmplVersion),
            new LuaField("ServerDataVersion", get_ServerDataVersion, set_ServerDataVersion),
            new LuaField("ServerExtraVersion", get_ServerExtraVersion, set_ServerExtraVersion),
            new LuaField("ExtraVersion", get_ExtraVersion, set_ExtraVersion),
            new LuaField("Noticed", get_Noticed, set_Noticed),
            new LuaField("ForceDonnotProcessInput", get_ForceDonnotProcessInput, set_ForceDonnotProcessInput),
            new LuaField("IsCutSceneMode", get_IsCutSceneMode, set_IsCutSceneMode),
            new LuaField("fogStartDistance", get_fogStartDistance, set_fogStartDistance),
            new LuaField("fogEndDistance", get_fogEndDistance, set_fogEndDistance),
            new LuaField("SceneLight", get_SceneLight, null),
        };

        // Registers both tables under "EvteVex.Game" for the Game type, passing Singleton<Game> as
        // the base type. Scripts must index exactly this library name to reach the bindings above.
        LuaScriptMgr.RegisterLib(L, "EvteVex.Game", typeof(EvteVex.Game), methods, fields, typeof(EvteVex.Singleton<EvteVex.Game>));
    }

    /// <summary>
    /// Registered as "New". It raises a Lua error on every call, so a Game is never created from
    /// script and has to be pushed to Lua from the C# side. luaL_error does not return, so the
    /// return 0 exists only because C# requires every path to return a value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateGame(IntPtr L)
    {
        LuaDLL.luaL_error(L, "Game class does not have a constructor function");
        return 0;
    }

    /// <summary>
    /// The only static state in the class, shared by every call to GetClassType.
    /// </summary>
    static Type classType = typeof(EvteVex.Game);

    /// <summary>
    /// Reads no arguments and always pushes exactly one value, the System.Type of Game, so it works
    /// whether or not a script passes self.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Property getter, called with the object in slot 1 and the key in slot 2. The return value 1
    /// tells Lua that one result was pushed. Every getter and setter below repeats this same null
    /// check with its own member name.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_mIsBootUp(IntPtr L)
    {
        // GetLuaObject gives null when slot 1 holds no mapped C# object, for example nil or a
        // plain Lua table, and the branch below reports that case.
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        // The message depends on the Lua type in slot 1: a table gets "unknown member name",
        // anything else, such as nil, gets the nil-index message.
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                // The member name inside each message should match the registered field name, so
                // that a script error points at the property the script actually used.
                LuaDLL.luaL_error(L, "unknown member name mIsBootUp");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mIsBootUp on a nil value");
            }
        }

        // luaL_error does not return in the Lua C API, so this dereference runs only with a
        // non-null obj. Without those error calls a script mistake would surface as a
        // NullReferenceException in a callback that has no try/catch.
        LuaScriptMgr.Push(L, obj.mIsBootUp);
        return 1;
    }

    /// <summary>
    /// mDlgLoading holds a DlgLoading. Its setter reads the value back with GetUnityObject against
    /// that type, so the field round-trips as a Unity object reference.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_mDlgLoading(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mDlgLoading");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mDlgLoading on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.mDlgLoading);
        return 1;
    }

    /// <summary>
    /// Pushes the GAME_STATE enum value. The matching setter takes it back through GetNetObject and
    /// an enum cast, so scripts should assign values that came from this same enum.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_mGameState(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mGameState");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mGameState on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.mGameState);
        return 1;
    }

    /// <summary>
    /// Helper has no setter and is pushed with PushObject, the generic object path, instead of a
    /// typed Push overload. The manager getters from PlayerMan through CountryWarChatMan do the
    /// same, except IsInWorld.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Helper(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Helper");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Helper on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.Helper);
        return 1;
    }

    /// <summary>
    /// GameState is read-only here. Of the two state names in the field table, only mGameState has
    /// a setter in this class.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GameState(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name GameState");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index GameState on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.GameState);
        return 1;
    }

    /// <summary>
    /// Read-only entry: scripts can call into the returned PlayerMan but cannot replace it through
    /// this binding.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PlayerMan(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name PlayerMan");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index PlayerMan on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.PlayerMan);
        return 1;
    }

    /// <summary>
    /// Same shape as PlayerMan: the NPCMan reference is fetched from Game on each read and pushed
    /// through PushObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_NPCMan(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name NPCMan");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index NPCMan on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.NPCMan);
        return 1;
    }

    /// <summary>
    /// Read-only. SubObjMan is read from Game at the moment of access and pushed with PushObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SubObjMan(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name SubObjMan");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index SubObjMan on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.SubObjMan);
        return 1;
    }

    /// <summary>
    /// Read-only getter for SkillTemplMan, pushed as a generic object like the other manager
    /// entries.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SkillTemplMan(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name SkillTemplMan");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index SkillTemplMan on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.SkillTemplMan);
        return 1;
    }

    /// <summary>
    /// Read-only getter for CutsceneMan. IsCutSceneMode, further down, is a separate writable flag
    /// and is not tied to this getter by anything in this class.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CutsceneMan(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CutsceneMan");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CutsceneMan on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.CutsceneMan);
        return 1;
    }

    /// <summary>
    /// Read-only getter for DyObjectMan, pushed through PushObject.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DyObjectMan(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name DyObjectMan");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index DyObjectMan on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.DyObjectMan);
        return 1;
    }

    /// <summary>
    /// Read-only getter for SceneMutexMatter, following the same PushObject pattern as the
    /// managers.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SceneMutexMatter(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name SceneMutexMatter");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index SceneMutexMatter on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.SceneMutexMatter);
        return 1;
    }

    /// <summary>
    /// IsInWorld is a read-only value pushed with the typed Push overload rather than PushObject,
    /// unlike the manager getters around it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IsInWorld(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsInWorld");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsInWorld on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.IsInWorld);
        return 1;
    }

    /// <summary>
    /// Read-only getter for WorldEventMan, pushed as a generic object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WorldEventMan(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name WorldEventMan");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index WorldEventMan on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.WorldEventMan);
        return 1;
    }

    /// <summary>
    /// Last of the PushObject getters. The getters after this one use Push.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CountryWarChatMan(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CountryWarChatMan");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CountryWarChatMan on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.CountryWarChatMan);
        return 1;
    }

    /// <summary>
    /// Read-only here. InitUICamera and EnableUICamera are the method bindings that act on the UI
    /// camera from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_uiCamera(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name uiCamera");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index uiCamera on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.uiCamera);
        return 1;
    }

    /// <summary>
    /// Read-only counterpart for the second UI camera, which InitUICameraNGUI2 and
    /// EnableUICameraNgui2 work on from Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_uiCameraNgui2(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name uiCameraNgui2");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index uiCameraNgui2 on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.uiCameraNgui2);
        return 1;
    }

    /// <summary>
    /// Readable and writable. The setter stores the value as an int after truncating the Lua
    /// number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RefNguiCamera(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name RefNguiCamera");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index RefNguiCamera on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.RefNguiCamera);
        return 1;
    }

    /// <summary>
    /// Same as RefNguiCamera, but for the NGUI2 camera; its setter also truncates to int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_RefNgui2Camera(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name RefNgui2Camera");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index RefNgui2Camera on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.RefNgui2Camera);
        return 1;
    }

    /// <summary>
    /// Read-only getter for GameCamera, pushed with the typed Push overload.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GameCamera(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name GameCamera");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index GameCamera on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.GameCamera);
        return 1;
    }

    /// <summary>
    /// Read-only getter for ImageEffect. No method in this class changes it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ImageEffect(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ImageEffect");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ImageEffect on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ImageEffect);
        return 1;
    }

    /// <summary>
    /// Writable int. The setter truncates the Lua number, so a fractional id assigned from script
    /// loses its fraction.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_mLocalCountryID(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mLocalCountryID");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mLocalCountryID on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.mLocalCountryID);
        return 1;
    }

    /// <summary>
    /// The version getters from here to ExtraVersion push strings that their setters accept through
    /// GetString.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ServerVersionAll(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ServerVersionAll");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ServerVersionAll on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ServerVersionAll);
        return 1;
    }

    /// <summary>
    /// Writable string property. The getter pushes whatever string Game currently holds.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ServerAppVersion(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ServerAppVersion");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ServerAppVersion on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ServerAppVersion);
        return 1;
    }

    /// <summary>
    /// Writable string property read straight from Game on each access.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TmplVersion(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name TmplVersion");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index TmplVersion on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.TmplVersion);
        return 1;
    }

    /// <summary>
    /// Writable string property paired with set_ServerDataVersion below.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ServerDataVersion(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ServerDataVersion");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ServerDataVersion on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ServerDataVersion);
        return 1;
    }

    /// <summary>
    /// Writable string property paired with set_ServerExtraVersion below.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ServerExtraVersion(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ServerExtraVersion");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ServerExtraVersion on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ServerExtraVersion);
        return 1;
    }

    /// <summary>
    /// Writable string property. Its name has no Server prefix, and nothing in this class links it
    /// to ServerExtraVersion.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ExtraVersion(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ExtraVersion");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ExtraVersion on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ExtraVersion);
        return 1;
    }

    /// <summary>
    /// Writable bool flag, pushed as a Lua boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Noticed(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Noticed");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Noticed on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Noticed);
        return 1;
    }

    /// <summary>
    /// Writable bool flag, pushed as a Lua boolean. Its setter writes straight to Game and runs no
    /// other code.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ForceDonnotProcessInput(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ForceDonnotProcessInput");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ForceDonnotProcessInput on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ForceDonnotProcessInput);
        return 1;
    }

    /// <summary>
    /// Writable bool flag. Setting it from Lua only assigns the field or property on Game; any side
    /// effects belong to Game.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IsCutSceneMode(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsCutSceneMode");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsCutSceneMode on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.IsCutSceneMode);
        return 1;
    }

    /// <summary>
    /// Writable float, widened to a Lua number when pushed and narrowed back to float by its
    /// setter.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_fogStartDistance(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name fogStartDistance");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index fogStartDistance on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.fogStartDistance);
        return 1;
    }

    /// <summary>
    /// Counterpart of fogStartDistance. This binding does not check that the start is smaller than
    /// the end.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_fogEndDistance(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name fogEndDistance");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index fogEndDistance on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.fogEndDistance);
        return 1;
    }

    /// <summary>
    /// Read-only, and the last getter. It is pushed with the typed Push overload.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SceneLight(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name SceneLight");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index SceneLight on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.SceneLight);
        return 1;
    }

    /// <summary>
    /// Property setter, called like __newindex with the object in slot 1, the key in slot 2 and the
    /// new value in slot 3. It returns 0 because it pushes nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_mIsBootUp(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mIsBootUp");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mIsBootUp on a nil value");
            }
        }

        // Reads slot 3, not slot 2, because slot 2 holds the key name. The setters have no
        // try/catch, unlike the method wrappers, so this class does not turn a failing conversion
        // here into a Lua error.
        obj.mIsBootUp = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_mDlgLoading(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mDlgLoading");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mDlgLoading on a nil value");
            }
        }

        // GetUnityObject is given the expected DlgLoading type, and its result is cast to that
        // type before it is stored.
        obj.mDlgLoading = (EvteVex.DlgLoading)LuaScriptMgr.GetUnityObject(L, 3, typeof(EvteVex.DlgLoading));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_mGameState(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mGameState");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mGameState on a nil value");
            }
        }

        // GetNetObject returns a boxed object that the cast unboxes to GAME_STATE. A boxed value
        // of an unrelated type makes the cast throw InvalidCastException.
        obj.mGameState = (EvteVex.GAME_STATE)LuaScriptMgr.GetNetObject(L, 3, typeof(EvteVex.GAME_STATE));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_RefNguiCamera(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name RefNguiCamera");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index RefNguiCamera on a nil value");
            }
        }

        // The (int) cast truncates toward zero: 2.9 becomes 2 and -1.5 becomes -1.
        obj.RefNguiCamera = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_RefNgui2Camera(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name RefNgui2Camera");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index RefNgui2Camera on a nil value");
            }
        }

        // Truncates the Lua number the same way as set_RefNguiCamera: 4.99 is stored as 4.
        obj.RefNgui2Camera = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_mLocalCountryID(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mLocalCountryID");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mLocalCountryID on a nil value");
            }
        }

        // The id is stored after truncation toward zero: assigning 7.6 from Lua stores 7.
        obj.mLocalCountryID = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ServerVersionAll(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ServerVersionAll");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ServerVersionAll on a nil value");
            }
        }

        // The version setters from here to set_ExtraVersion take slot 3 as a string with GetString
        // and store it unchanged.
        obj.ServerVersionAll = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ServerAppVersion(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ServerAppVersion");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ServerAppVersion on a nil value");
            }
        }

        // Stores the string from slot 3 into ServerAppVersion.
        obj.ServerAppVersion = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TmplVersion(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name TmplVersion");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index TmplVersion on a nil value");
            }
        }

        // Stores the string from slot 3 into TmplVersion.
        obj.TmplVersion = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ServerDataVersion(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ServerDataVersion");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ServerDataVersion on a nil value");
            }
        }

        // Stores the string from slot 3 into ServerDataVersion.
        obj.ServerDataVersion = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ServerExtraVersion(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ServerExtraVersion");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ServerExtraVersion on a nil value");
            }
        }

        // Stores the string from slot 3 into ServerExtraVersion.
        obj.ServerExtraVersion = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ExtraVersion(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ExtraVersion");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ExtraVersion on a nil value");
            }
        }

        // Stores the string from slot 3 into ExtraVersion.
        obj.ExtraVersion = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Noticed(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Noticed");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Noticed on a nil value");
            }
        }

        // Boolean setter. Slot 3 is converted by GetBoolean before it is assigned.
        obj.Noticed = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ForceDonnotProcessInput(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ForceDonnotProcessInput");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ForceDonnotProcessInput on a nil value");
            }
        }

        // Boolean setter for the input flag. It only assigns the value; Game decides what the flag
        // affects.
        obj.ForceDonnotProcessInput = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_IsCutSceneMode(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsCutSceneMode");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsCutSceneMode on a nil value");
            }
        }

        // Boolean setter for IsCutSceneMode, with the same slot-3 rule as the other setters.
        obj.IsCutSceneMode = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_fogStartDistance(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name fogStartDistance");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index fogStartDistance on a nil value");
            }
        }

        // The double from Lua is narrowed to float, so values keep about seven significant digits:
        // 0.1 is stored as the nearest float, about 0.100000001.
        obj.fogStartDistance = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_fogEndDistance(IntPtr L)
    {
        EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetLuaObject(L, 1);
        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name fogEndDistance");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index fogEndDistance on a nil value");
            }
        }

        // Narrows to float like set_fogStartDistance. It is the last property setter.
        obj.fogEndDistance = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Method wrapper called as game:GetHostPlayer(). It pushes the HostPlayer through PushObject
    /// and returns 1 because exactly one result was pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetHostPlayer(IntPtr L)
    {
        try
        {
            // The expected count includes self. game:GetHostPlayer() passes 1, while
            // game.GetHostPlayer() passes 0 and is rejected by this check.
            LuaScriptMgr.CheckArgsCount(L, 1);
            // Every method wrapper except Lua_Eq fetches self this way, expecting a Game in slot
            // 1.
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            EvteVex.HostPlayer o = obj.GetHostPlayer();
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            // Any exception from argument conversion or from Game itself becomes a Lua error
            // carrying e.ToString(), which includes the exception type, message and .NET stack
            // trace.
            LuaDLL.luaL_error(L, e.ToString());
            // Not reached once luaL_error raises. It is here because C# needs every path to return
            // a value.
            return 0;
        }
    }

    /// <summary>
    /// Pushes the GameSession through PushObject, following the same pattern as GetHostPlayer.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetGameSession(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            EvteVex.GameSession o = obj.GetGameSession();
            LuaScriptMgr.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Wraps a void call, so it returns 0 and leaves nothing on the stack for the script.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitUICamera(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            obj.InitUICamera();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Variant for the second camera. It pairs with IsNgui2Camera and EnableUICameraNgui2 below.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitUICameraNGUI2(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            obj.InitUICameraNGUI2();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Returns the bool result of IsNguiCamera to Lua as a single boolean value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsNguiCamera(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            bool o = obj.IsNguiCamera();
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Same shape as IsNguiCamera, for the NGUI2 camera.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsNgui2Camera(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            bool o = obj.IsNgui2Camera();
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Takes two arguments, self and a flag: game:EnableUICamera(false) passes self in slot 1 and
    /// false in slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnableUICamera(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            // The flag always comes from slot 2, because slot 1 is self.
            bool enabled = LuaScriptMgr.GetBoolean(L, 2);
            obj.EnableUICamera(enabled);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Same argument layout as EnableUICamera, forwarded to the NGUI2 variant.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnableUICameraNgui2(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            bool enabled = LuaScriptMgr.GetBoolean(L, 2);
            obj.EnableUICameraNgui2(enabled);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Takes only self. This wrapper keeps no record of which dialogs were hidden; any pairing with
    /// ReShowAllDialog is handled inside Game.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int HideAllDialog(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            obj.HideAllDialog();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Takes only self and returns nothing. It is the counterpart name to HideAllDialog.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReShowAllDialog(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            obj.ReShowAllDialog();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Slot 2 must hold a GardaTra.LAYER value. GetNetObject returns it boxed, and the cast unboxes
    /// it before the call.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetCameraCullMask(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            GardaTra.LAYER camType = (GardaTra.LAYER)LuaScriptMgr.GetNetObject(L, 2, typeof(GardaTra.LAYER));
            obj.SetCameraCullMask(camType);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Pushes the bool that Game.Init returns, so scripts can tell whether it reported success.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Init(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            bool o = obj.Init();
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Pushes the bool from CreateWorld. This wrapper adds no ordering check against Init.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateWorld(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            bool o = obj.CreateWorld();
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// The bool in slot 2 is passed through unchanged as the ignore argument.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReceiveMemoryWarning(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            bool ignore = LuaScriptMgr.GetBoolean(L, 2);
            obj.ReceiveMemoryWarning(ignore);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Arguments map by position: game:StartLogin(true, false) gives play_loginbgm = true and
    /// isLogout = false.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StartLogin(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            bool play_loginbgm = LuaScriptMgr.GetBoolean(L, 2);
            bool isLogout = LuaScriptMgr.GetBoolean(L, 3);
            bool o = obj.StartLogin(play_loginbgm, isLogout);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// selfid is truncated from the Lua number, so 1001.0 becomes 1001. pos is read from slot 3 as
    /// a Vector3 by GetVector3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StartGame(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            int selfid = (int)LuaScriptMgr.GetNumber(L, 2);
            UnityEngine.Vector3 pos = LuaScriptMgr.GetVector3(L, 3);
            bool o = obj.StartGame(selfid, pos);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Takes the same four arguments as JumpToSceneImpl but returns nothing to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToScene(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            int fromSceneBGM = (int)LuaScriptMgr.GetNumber(L, 2);
            UnityEngine.Vector3 pos = LuaScriptMgr.GetVector3(L, 3);
            UnityEngine.Vector3 dir = LuaScriptMgr.GetVector3(L, 4);
            obj.JumpToScene(fromSceneBGM, pos, dir);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Returns the IEnumerator from Game to Lua. Nothing here advances it, so running it is left to
    /// whoever receives it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int JumpToSceneImpl(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 4);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            int fromSceneBGM = (int)LuaScriptMgr.GetNumber(L, 2);
            UnityEngine.Vector3 pos = LuaScriptMgr.GetVector3(L, 3);
            UnityEngine.Vector3 dir = LuaScriptMgr.GetVector3(L, 4);
            IEnumerator o = obj.JumpToSceneImpl(fromSceneBGM, pos, dir);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Pushes the bool from SaveConfigsToLocal as the single result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SaveConfigsToLocal(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            bool o = obj.SaveConfigsToLocal();
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Takes only self. The call is void, so no result is pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ClearConfigsToLocal(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            obj.ClearConfigsToLocal();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// GetArrayString turns the Lua array in slot 2 into a string[] before the call.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadConfigsFromLocal(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            string[] names = LuaScriptMgr.GetArrayString(L, 2);
            obj.LoadConfigsFromLocal(names);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Slot 2 is the immediately flag and slot 3 the fade-out time, narrowed from double to float.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopBackMusic(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            bool immediately = LuaScriptMgr.GetBoolean(L, 2);
            float fadeOutTime = (float)LuaScriptMgr.GetNumber(L, 3);
            obj.StopBackMusic(immediately, fadeOutTime);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// The four helper wrappers from here to StartHelper each take only self and forward without
    /// arguments.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SwitchHelper(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            obj.SwitchHelper();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Stops the helper through Game.StopHelper. It pushes nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopHelper(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            obj.StopHelper();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Forwards to PauseHelper with self only and pushes nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PauseHelper(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            obj.PauseHelper();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Last of the helper controls. It takes self only and returns 0.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StartHelper(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            obj.StartHelper();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Returns two results to Lua, the success flag and the info value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitHostPlayer(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            SelfShowInfo info = (SelfShowInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(SelfShowInfo));
            // info is passed by ref, and Lua cannot see changes made through a ref parameter, so
            // the value is pushed back afterwards as a second result.
            bool o = obj.InitHostPlayer(ref info);
            LuaScriptMgr.Push(L, o);
            // Pushed after the bool, so Lua receives (ok, info) in that order: local ok, info =
            // game:InitHostPlayer(x).
            LuaScriptMgr.PushObject(L, (object)info);
            return 2;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Pushes the bool result of saving the game settings.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SaveGameSettingToLocal(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            bool o = obj.SaveGameSettingToLocal();
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Slot 2 is read with GetLuaString and passed as the settings text. The bool result is pushed
    /// back.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadGameSettingFromLocal(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            string text = LuaScriptMgr.GetLuaString(L, 2);
            bool o = obj.LoadGameSettingFromLocal(text);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// The two flags map by position: waitResponse comes from slot 2 and continueOnFailed from slot
    /// 3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SaveConfigsToServer(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 3);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            bool waitResponse = LuaScriptMgr.GetBoolean(L, 2);
            bool continueOnFailed = LuaScriptMgr.GetBoolean(L, 3);
            bool o = obj.SaveConfigsToServer(waitResponse, continueOnFailed);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// GetArrayNumber&lt;byte&gt; converts the Lua array in slot 2 into a byte[] element by
    /// element: {1, 2, 3} becomes a three-byte array.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadConfigsFromServer(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            byte[] userdata = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
            obj.LoadConfigsFromServer(userdata);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Returns the IEnumerator from BeginLoading without iterating it. The loginState flag comes
    /// from slot 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int BeginLoading(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            bool loginState = LuaScriptMgr.GetBoolean(L, 2);
            IEnumerator o = obj.BeginLoading(loginState);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// GetNetObject supplies the progress item from slot 2, cast to UIProgressItem.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PushLoadingProgress(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            EvteVex.UIProgressItem progressItem = (EvteVex.UIProgressItem)LuaScriptMgr.GetNetObject(L, 2, typeof(EvteVex.UIProgressItem));
            obj.PushLoadingProgress(progressItem);
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Takes no item argument, so which entry is removed is decided inside Game.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PopLoadingProgress(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            obj.PopLoadingProgress();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Takes only self. Ending the loading state is left entirely to Game.EndLoading.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EndLoading(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            obj.EndLoading();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Takes only self and forwards to RestartGame, returning no values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RestartGame(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 1);
            EvteVex.Game obj = (EvteVex.Game)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Game");
            obj.RestartGame();
            return 0;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }

    /// <summary>
    /// Registered as "__eq" and called with the two operands of a == comparison in slots 1 and 2.
    /// It pushes one boolean.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        try
        {
            LuaScriptMgr.CheckArgsCount(L, 2);
            // The "as" conversion yields null for anything that is not a UnityEngine.Object,
            // instead of throwing.
            UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
            UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
            // Uses UnityEngine.Object's overloaded ==, which treats a destroyed object as equal to
            // null. Two destroyed objects therefore compare true, and so does a destroyed object
            // against a non-Unity value that became null above.
            bool res = obj1 == obj2;
            LuaScriptMgr.Push(L, res);
            return 1;
        }
        catch (Exception e)
        {
            LuaDLL.luaL_error(L, e.ToString());
            return 0;
        }
    }
}
