/*
 * Shared interop types for a Lua binding: enums whose numbers match the Lua C API constants,
 * delegate signatures for native callbacks and chunk reading, and small records for method
 * arguments and class return types. Values cross to native code as plain ints, so the explicit
 * numbers must stay as written.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using behaviac;
namespace LuaInterface
{
    public interface ILuaGeneratedType
    {
        LuaTable __luaInterface_getLuaTable();
    }


    public enum LuaTypes : int
    {
        /// <summary>
        /// Members are listed out of numeric order; only the explicit values matter, and LUA_TNONE
        /// is -1 for a stack index that is not valid.
        /// </summary>
        LUA_TNONE = (-1),
        LUA_TNIL = 0,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TBOOLEAN = 1,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
        LUA_TLIGHTUSERDATA = 2
    }

    public enum LuaThreadStatus : int
    {
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5
    }

    public enum LuaGCOptions : int
    {
        LUA_GCSTOP = 0,
        LUA_GCRESTART = 1,
        LUA_GCCOLLECT = 2,
        LUA_GCCOUNT = 3,
        LUA_GCCOUNTB = 4,
        LUA_GCSTEP = 5,
        LUA_GCSETPAUSE = 6,
        LUA_GCSETSTEPMUL = 7,
    }

    /// <summary>
    /// Cdecl matches how native Lua calls C functions; any instance handed to native code must stay
    /// referenced, or the garbage collector can free it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr luaState);

    public struct ReaderInfo
    {
        public string chunkData;
        public bool finished;
    }

    public delegate byte[] ReadLuaFile(string name);

    public delegate string LuaChunkReader(IntPtr luaState, ref ReaderInfo data, ref uint size);

    public delegate int LuaFunctionCallback(IntPtr luaState);

    delegate object ExtractValue(IntPtr luaState, int stackPos);
    
    struct MethodArgs
    {
        public int index;
        public ExtractValue extractValue;
        public bool isParamsArray;
        public Type paramsArrayType;
    }

    internal struct LuaClassType
    {
        public Type klass;
        public Type[][] returnTypes;
    }

}
