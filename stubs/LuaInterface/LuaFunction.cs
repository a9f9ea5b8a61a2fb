// Stand-in for uLua's references to Lua values (LuaFunction, LuaTable) and its pooled byte string
// (LuaStringBuffer), on KeraLua (see LuaDLL.cs).
using System;
using KeraLua;

namespace LuaInterface
{
    /// <summary>A Lua value held by a registry reference until Release.</summary>
    public abstract class LuaBase : IDisposable
    {
        protected int reference;
        protected LuaState luaState;

        protected LuaBase(int reference, LuaState state)
        {
            this.reference = reference;
            luaState = state;
        }

        internal void PushSelf(IntPtr L)
        {
            LuaDLL.Of(L).RawGetInteger(LuaRegistry.Index, reference);
        }

        public void Release()
        {
            Dispose();
        }

        /// <summary>
        /// This stub has no finalizer, so the registry reference is freed only by an explicit
        /// Release or Dispose; uLua's LuaBase also disposes the reference from its finalizer.
        /// </summary>
        public void Dispose()
        {
            if (reference > 0 && luaState.lua != null)
            {
                luaState.lua.Unref(LuaRegistry.Index, reference);
            }
            reference = 0;
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaState state) : base(reference, state)
        {
        }

        public IntPtr GetLuaState()
        {
            return luaState.L;
        }

        /// <summary>As in uLua: two references to the same Lua function are equal.</summary>
        public override bool Equals(object o)
        {
            LuaFunction other = o as LuaFunction;
            if (other == null || reference <= 0 || other.reference <= 0 || luaState.lua == null)
            {
                return ReferenceEquals(this, o);
            }
            Lua lua = luaState.lua;
            lua.RawGetInteger(LuaRegistry.Index, reference);
            lua.RawGetInteger(LuaRegistry.Index, other.reference);
            bool same = lua.RawEqual(-1, -2);
            lua.Pop(2);
            return same;
        }

        public override int GetHashCode()
        {
            return reference;
        }

        /// <summary>Pushes the message handler and the function; returns the old top for PCall/PopValues/EndPCall.</summary>
        public int BeginPCall()
        {
            int oldTop = luaState.lua.GetTop();
            luaState.PushTraceback();
            PushSelf(luaState.L);
            return oldTop;
        }

        /// <summary>Calls with the nArgs values pushed since BeginPCall; a Lua error becomes a LuaScriptException.</summary>
        public void PCall(int oldTop, int nArgs)
        {
            Lua lua = luaState.lua;
            if (lua.PCall(nArgs, -1, oldTop + 1) != LuaStatus.OK)
            {
                string err = lua.ToString(-1);
                lua.SetTop(oldTop);
                throw new LuaScriptException(err);
            }
        }

        public object[] PopValues(int oldTop)
        {
            return luaState.translator.PopValues(oldTop + 1);
        }

        public void EndPCall(int oldTop)
        {
            luaState.lua.SetTop(oldTop);
        }

        public object[] Call(params object[] args)
        {
            int oldTop = BeginPCall();
            int n = args == null ? 0 : args.Length;
            for (int i = 0; i < n; i++)
            {
                EvteVex.LuaScriptMgr.PushVarObject(luaState.L, args[i]);
            }
            PCall(oldTop, n);
            object[] results = PopValues(oldTop);
            EndPCall(oldTop);
            return results;
        }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaState state) : base(reference, state)
        {
        }

        public object this[string key]
        {
            get
            {
                Lua lua = luaState.lua;
                int top = lua.GetTop();
                try
                {
                    PushSelf(luaState.L);
                    luaState.Get(-1, key);
                    return EvteVex.LuaScriptMgr.GetVarObject(luaState.L, -1);
                }
                finally
                {
                    lua.SetTop(top);
                }
            }
            set
            {
                Lua lua = luaState.lua;
                int top = lua.GetTop();
                try
                {
                    PushSelf(luaState.L);
                    luaState.Set(-1, key, value);
                }
                finally
                {
                    lua.SetTop(top);
                }
            }
        }
    }

    /// <summary>Raw bytes that go to and from Lua as a string. Pooled by ResourceMan, so recyclable.</summary>
    public class LuaStringBuffer : IDisposable, EvteVex.IRecycleable
    {
        public byte[] buffer;
        public int bufferLen;

        public LuaStringBuffer()
        {
        }

        public LuaStringBuffer(byte[] buf)
        {
            Init(buf);
        }

        public void Init(byte[] buf)
        {
            buffer = buf;
            bufferLen = buf == null ? 0 : buf.Length;
        }

        public void OnRecycle()
        {
            buffer = null;
            bufferLen = 0;
        }

        public void OnReuse()
        {
        }

        public float CacheTime
        {
            get { return EvteVex.Bean<EvteVex.ResourceMan>.Instance.CacheTime; }
        }

        public float RecycleTime { get; set; }

        public void Dispose()
        {
            OnRecycle();
        }
    }
}
