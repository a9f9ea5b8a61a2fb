using System;
using System.IO;
using LuaInterface;

namespace EvteVex
{
    /// <summary>The scripts' files: DoFile and require find them where Util.LuaPath says.</summary>
    public partial class LuaScriptMgr
    {
        static readonly LuaCSFunction loader = LoadModule;

        /// <summary>Runs the script name ("Manager/GameManager") and gives its results.</summary>
        public object[] DoFile(string name)
        {
            string path = Util.LuaPath(name);
            if (!File.Exists(path))
            {
                throw new LuaScriptException("cannot open " + path);
            }
            return lua.DoBuffer(File.ReadAllBytes(path), "@" + path);
        }

        /// <summary>Puts the loader first in package.searchers, so require uses the lua folder.</summary>
        partial void OpenLoader()
        {
            KeraLua.Lua l = LuaDLL.Of(lua.L);
            l.GetGlobal("package");
            l.GetField(-1, "searchers");
            for (int i = (int)l.RawLen(-1); i >= 2; i--)
            {
                l.RawGetInteger(-1, i);
                l.RawSetInteger(-2, i + 1);
            }
            PushCSFunction(lua.L, loader);
            l.RawSetInteger(-2, 2);
            l.Pop(2);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int LoadModule(IntPtr L)
        {
            KeraLua.Lua l = LuaDLL.Of(L);
            string path = Util.LuaPath(GetLuaString(L, 1));
            if (!File.Exists(path))
            {
                l.PushString("\n\tno file '" + path + "'");
                return 1;
            }
            if (l.LoadBuffer(File.ReadAllBytes(path), "@" + path) != KeraLua.LuaStatus.OK)
            {
                LuaDLL.luaL_error(L, l.ToString(-1));
            }
            l.PushString(path);
            return 2;
        }
    }
}
