// Stand-in for the uLua bridge (namespace LuaInterface), written from its callers in this project.
// It runs on the real Lua 5.4 VM of the KeraLua package. A C# function never raises a Lua error by
// a native longjmp over managed frames: luaL_error throws a LuaException, and the guard that calls
// the C# function turns it into a Lua error on the Lua side (see LuaScriptMgr.PushCSFunction).
using System;
using System.Collections.Generic;
using System.Text;

namespace LuaInterface
{
    /// <summary>Marks a static method that native Lua calls back (needed by AOT players).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    /// <summary>A Lua error raised from C# (luaL_error) or a failed Lua call.</summary>
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public class LuaScriptException : LuaException
    {
        public LuaScriptException(string message) : base(message) { }
    }

    /// <summary>The few Lua C API entry points the wraps call directly.</summary>
    public static class LuaDLL
    {
        // The error being raised by the running C# function. A wrap's catch-all that calls
        // luaL_error again with e.ToString() keeps this first message, as a longjmp would.
        [ThreadStatic] static LuaException pending;

        static readonly Dictionary<IntPtr, KeraLua.Lua> states = new Dictionary<IntPtr, KeraLua.Lua>();

        /// <summary>The KeraLua view of a state or thread pointer, with UTF-8 strings.</summary>
        public static KeraLua.Lua Of(IntPtr L)
        {
            KeraLua.Lua lua;
            if (!states.TryGetValue(L, out lua))
            {
                lua = KeraLua.Lua.FromIntPtr(L);
                lua.Encoding = Encoding.UTF8;
                states[L] = lua;
            }
            return lua;
        }

        /// <summary>Drops the views of a closed state and of its threads (their addresses may come again).</summary>
        internal static void Forget()
        {
            states.Clear();
        }

        public static int luaL_error(IntPtr L, string message)
        {
            if (pending == null)
            {
                pending = new LuaException(message);
            }
            throw pending;
        }

        /// <summary>Ends the raise in flight and gives its message (or the exception's own).</summary>
        internal static string TakeError(Exception e)
        {
            string message = pending != null ? pending.Message : e.Message;
            pending = null;
            return message;
        }

        internal static void ClearError()
        {
            pending = null;
        }

        public static LuaTypes lua_type(IntPtr L, int index)
        {
            return (LuaTypes)(int)Of(L).Type(index);
        }

        public static int lua_gettop(IntPtr L)
        {
            return Of(L).GetTop();
        }

        public static double lua_tonumber(IntPtr L, int index)
        {
            return Of(L).ToNumber(index);
        }
    }

    public class LuaMethod
    {
        public string name;
        public LuaCSFunction func;

        public LuaMethod(string name, LuaCSFunction func)
        {
            this.name = name;
            this.func = func;
        }
    }

    public class LuaField
    {
        public string name;
        public LuaCSFunction getter;
        public LuaCSFunction setter;

        public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter)
        {
            this.name = name;
            this.getter = getter;
            this.setter = setter;
        }
    }

    public static class Debugger
    {
        public static void LogError(string str, params object[] args)
        {
            UnityEngine.Debug.LogError(args.Length > 0 ? string.Format(str, args) : str);
        }
    }

    public class TestLuaDelegate
    {
        public delegate void VoidDelegate(UnityEngine.GameObject go);
    }
}
