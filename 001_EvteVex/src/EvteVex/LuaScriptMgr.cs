/*
 * Hosts the game's single Lua state and the static glue the generated wraps call. Start discards
 * any old state, opens a new one, installs a require searcher that reads script files through
 * Util.LuaPath, and lets LuaBinder register the wraps. The instance methods run scripts and call
 * global Lua functions, optionally keeping the looked-up function by name; Update and LateUpate
 * pass each frame on to the global Lua functions of those names. The static half registers
 * libraries as nested global tables, wraps each C# function in a guard closure, and converts
 * values in both directions between the Lua stack and C# objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lua = KeraLua.Lua;
using LuaType = KeraLua.LuaType;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaInterface;
using UnityEngine;

namespace EvteVex
{
    /// <summary>
    /// The game's Lua host: one Lua state with every wrap library registered, the scripts under
    /// the lua folder, and the conversions the wraps use between Lua values and C# objects.
    /// </summary>
    public class LuaScriptMgr : Bean<LuaScriptMgr>
    {
        /// <summary>
        /// null until Start and again after Clear.
        /// </summary>
        public LuaState lua;

        /// <summary>Opens the Lua state and registers all wrap libraries in it.</summary>
        public void Start()
        {
            // The old state is disposed and the function cache emptied before the new state
            // exists, so no cached function points into a closed state.
            Clear();
            lua = new LuaState();
            OpenLoader();
            LuaBinder.Bind(lua.L);
        }

        /// <summary>Runs the script name ("Manager/GameManager") from the lua folders Util.LuaPath names.</summary>
        public object[] DoFile(string name)
        {
            string path = Util.LuaPath(name);
            if (!File.Exists(path))
            {
                // A missing file throws in C#, whereas the require searcher reports a missing file
                // back to Lua.
                throw new LuaScriptException("cannot open " + path);
            }
            // The '@' prefix makes Lua use the file path as the chunk name in error messages and
            // tracebacks.
            return lua.DoBuffer(File.ReadAllBytes(path), "@" + path);
        }

        /// <summary>
        /// One stored delegate for LoadModule, reused by every OpenLoader call.
        /// </summary>
        static readonly LuaCSFunction loader = LoadModule;

        /// <summary>Puts the loader second in package.searchers, so require reads the lua folder.</summary>
        void OpenLoader()
        {
            Lua l = LuaDLL.Of(lua.L);
            l.GetGlobal("package");
            l.GetField(-1, "searchers");
            // Shifts entries 2..n up by one, from the top down so none is overwritten: with four
            // searchers, 4 moves to 5, 3 to 4 and 2 to 3, freeing slot 2.
            for (int i = (int)l.RawLen(-1); i >= 2; i--)
            {
                l.RawGetInteger(-1, i);
                l.RawSetInteger(-2, i + 1);
            }
            PushCSFunction(lua.L, loader);
            // Slot 1, Lua's preload searcher, stays first; this file loader runs before Lua's own
            // path searchers.
            l.RawSetInteger(-2, 2);
            // Pops the searchers table and the package table.
            l.Pop(2);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int LoadModule(IntPtr L)
        {
            Lua l = LuaDLL.Of(L);
            // The module name is the first argument require passes to a searcher.
            string path = Util.LuaPath(GetLuaString(L, 1));
            if (!File.Exists(path))
            {
                // A searcher that finds nothing returns a message string, which require adds to
                // its not-found error before trying the next searcher.
                l.PushString("\n\tno file '" + path + "'");
                return 1;
            }
            if (l.LoadBuffer(File.ReadAllBytes(path), "@" + path) != KeraLua.LuaStatus.OK)
            {
                // A chunk that fails to compile raises a Lua error with the loader's message
                // instead of passing on to other searchers.
                LuaDLL.luaL_error(L, l.ToString(-1));
            }
            l.PushString(path);
            // Returns the compiled chunk and its path; require hands the path to the chunk as its
            // second argument.
            return 2;
        }

        /// <summary>Functions looked up by name once and called again (the Cache forms).</summary>
        readonly Dictionary<string, LuaFunction> dict = new Dictionary<string, LuaFunction>();

        public LuaFunction GetLuaFunction(string name)
        {
            LuaFunction func;
            if (lua == null)
            {
                return null;
            }
            if (dict.TryGetValue(name, out func))
            {
                return func;
            }
            func = lua[name] as LuaFunction;
            // Only functions that exist are cached, so a missing name is looked up again on each
            // call; cached entries stay until Clear.
            if (func != null)
            {
                dict[name] = func;
            }
            return func;
        }

        public object[] CallLuaFunction(string name, params object[] args)
        {
            return Call(name, false, args);
        }

        public object[] CallLuaFunctionCache(string name, params object[] args)
        {
            return Call(name, true, args);
        }

        object[] Call(string name, bool cache, object[] args)
        {
            // The cached form reuses the LuaFunction kept in dict; the plain form looks the global
            // up afresh each time.
            LuaFunction func = cache ? GetLuaFunction(name) : (lua == null ? null : lua[name] as LuaFunction);
            if (func == null)
            {
                // A missing function only logs and returns null, so callers receive null rather
                // than an exception.
                Debugger.LogError("Lua function {0} not exists", name);
                return null;
            }
            try
            {
                return func.Call(args);
            }
            finally
            {
                // Disposal sits in finally so an uncached reference is released even when the Lua
                // call throws; cached ones are kept for the next call.
                if (!cache)
                {
                    func.Dispose();
                }
            }
        }

        /// <summary>The first result as a number; 0 when the function is missing or gives no number.</summary>
        public double CallLuaFunction_numRet(string name, bool cache = false, params object[] args)
        {
            object[] results = Call(name, cache, args);
            // Only a double first result counts; a result of any other type, nil included, gives
            // 0.
            if (results != null && results.Length > 0 && results[0] is double)
            {
                return (double)results[0];
            }
            return 0;
        }

        public double CallLuaFunction_numRetnumArgs(string name, bool cache, LuaNumArg[] args)
        {
            // A null args array counts as no arguments; each LuaNumArg contributes its mValue.
            object[] objs = new object[args == null ? 0 : args.Length];
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i] = args[i].mValue;
            }
            return CallLuaFunction_numRet(name, cache, objs);
        }

        /// <summary>The first result as a string; null when the function is missing or gives nothing.</summary>
        public string CallLuaFunction_strRet(string name, bool cache, params object[] args)
        {
            object[] results = Call(name, cache, args);
            if (results != null && results.Length > 0 && results[0] != null)
            {
                // Any non-null first result is turned into text with ToString, so a number comes
                // back as its C# text.
                return results[0].ToString();
            }
            return null;
        }

        /// <summary>Leaves a new table with the given array and hash room on the stack.</summary>
        public void CreateLuaTable(int narr, int nrec)
        {
            // The counts only presize the array and hash parts; the table grows past them when
            // filled.
            lua.lua.CreateTable(narr, nrec);
        }

        /// <summary>Lua's memory in use, in KB.</summary>
        public int LuaMem()
        {
            // With no state open it reports 0.
            return lua == null ? 0 : lua.lua.GarbageCollector(KeraLua.LuaGC.Count, 0);
        }

        public void LuaGC()
        {
            if (lua != null)
            {
                lua.lua.GarbageCollector(KeraLua.LuaGC.Collect, 0);
                // After a full Lua collection the translator also releases the C# objects whose
                // Lua side was collected.
                lua.translator.Collect();
            }
        }

        /// <summary>One incremental step of size KB; 1 when it ended a collection cycle.</summary>
        public int LuaGC_Step(int size)
        {
            if (lua == null)
            {
                // With no state it reports a finished cycle, so a caller stepping until it gets 1
                // stops.
                return 1;
            }
            return lua.lua.GarbageCollector(KeraLua.LuaGC.Step, size);
        }

        /// <summary>Calls the scripts' global Update (if any) with the frame's delta time.</summary>
        public void Update()
        {
            // Once found, the function stays cached, so reassigning the global Update in Lua later
            // is not seen; while it is absent it is looked up again every frame.
            LuaFunction func = GetLuaFunction("Update");
            if (func != null)
            {
                func.Call(Time.deltaTime);
            }
        }

        /// <summary>Calls the scripts' global LateUpdate (if any) and lets go of collected objects.</summary>
        public void LateUpate()
        {
            LuaFunction func = GetLuaFunction("LateUpdate");
            if (func != null)
            {
                func.Call();
            }
            if (lua != null)
            {
                // The translator's release pass runs every frame, after the scripts' LateUpdate.
                lua.translator.Collect();
            }
        }

        /// <summary>Closes the Lua state.</summary>
        public new void Clear()
        {
            // The cache is emptied first because its functions belong to the state being closed.
            dict.Clear();
            if (lua != null)
            {
                lua.Dispose();
                lua = null;
            }
        }

        /// <summary>How many C# objects the running scripts hold.</summary>
        public static int GetObjectCount()
        {
            LuaScriptMgr mgr = Instance;
            // 0 while there is no manager or no open state.
            return mgr == null || mgr.lua == null ? 0 : mgr.lua.translator.objects.Count;
        }

        /// <summary>Logs the C# objects the scripts hold, counted by type.</summary>
        public static void LogoutPushObjects()
        {
            LuaScriptMgr mgr = Instance;
            if (mgr == null || mgr.lua == null)
            {
                return;
            }
            // Groups the held objects by full type name and logs the largest groups first.
            foreach (var group in mgr.lua.translator.objects.Values.GroupBy(o => o.GetType().FullName).OrderByDescending(g => g.Count()))
            {
                LogMan.Logout(LogMan.Tag.Info, "lua objects: {0} {1}", group.Count(), group.Key);
            }
        }

        // ---- the static side the wraps call ----

        static readonly List<LuaCSFunction> csFunctions = new List<LuaCSFunction>();
        /// <summary>
        /// Maps each delegate to its index in csFunctions, so pushing the same function again
        /// reuses its slot; entries are only ever added, so an id stays valid for the whole
        /// process, across Lua states.
        /// </summary>
        static readonly Dictionary<LuaCSFunction, int> csFunctionIds = new Dictionary<LuaCSFunction, int>();
        /// <summary>
        /// One static delegate for Guard, shared by every closure PushCSFunction makes.
        /// </summary>
        static readonly KeraLua.LuaFunction guard = Guard;

        /// <summary>
        /// Pushes a Lua function that calls the C# function. An exception or luaL_error in it
        /// comes back as a Lua error with its message; it never unwinds through native Lua.
        /// </summary>
        public static void PushCSFunction(IntPtr L, LuaCSFunction func)
        {
            int id;
            if (!csFunctionIds.TryGetValue(func, out id))
            {
                // A new function's id is the list length before adding, so ids run 0, 1, 2 and
                // index csFunctions directly.
                id = csFunctions.Count;
                csFunctions.Add(func);
                csFunctionIds[func] = id;
            }
            LuaState state = ObjectTranslator.FromState(L).state;
            Lua l = LuaDLL.Of(L);
            // Pushes the state's wrapping function, kept in the registry under wrapRef, then the
            // id and the state's error marker as the guard closure's two upvalues; Call(1, 1) runs
            // the wrapper on that closure and leaves its one result on the stack.
            l.RawGetInteger(LuaRegistry.Index, state.wrapRef);
            l.PushInteger(id);
            l.RawGetInteger(LuaRegistry.Index, state.markerRef);
            l.PushCClosure(guard, 2);
            l.Call(1, 1);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Guard(IntPtr L)
        {
            Lua l = LuaDLL.Of(L);
            // Upvalue 1 is the id given when the closure was pushed.
            LuaCSFunction func = csFunctions[(int)l.ToInteger(Lua.UpValueIndex(1))];
            LuaDLL.ClearError();
            try
            {
                return func(L);
            }
            catch (Exception e)
            {
                string message = LuaDLL.TakeError(e);
                // On an exception the closure returns two values, the marker from upvalue 2 and
                // the message, which the wrapper pushed in PushCSFunction receives.
                l.PushCopy(Lua.UpValueIndex(2));
                l.PushString(message);
                return 2;
            }
        }

        /// <summary>Pushes the table at a dotted global path, making the missing parts.</summary>
        static void PushLibTable(Lua l, string libName)
        {
            l.PushGlobalTable();
            foreach (string name in libName.Split('.'))
            {
                // An existing table at each step is reused; a missing or non-table field is
                // replaced by a new table stored under that name.
                if (l.GetField(-1, name) != LuaType.Table)
                {
                    l.Pop(1);
                    l.NewTable();
                    l.PushCopy(-1);
                    l.SetField(-3, name);
                }
                // Drops the parent so only the current level stays; after the loop only the
                // innermost table is left above the starting stack.
                l.Remove(-2);
            }
        }

        static void SetFunctions(IntPtr L, LuaMethod[] regs)
        {
            Lua l = LuaDLL.Of(L);
            foreach (LuaMethod reg in regs)
            {
                PushCSFunction(L, reg.func);
                // SetField(-2) stores into the library table lying under the closure just pushed.
                l.SetField(-2, reg.name);
            }
        }

        /// <summary>A plain library of functions (DelegateFactory).</summary>
        public static void RegisterLib(IntPtr L, string libName, LuaMethod[] regs)
        {
            Lua l = LuaDLL.Of(L);
            PushLibTable(l, libName);
            SetFunctions(L, regs);
            // Pops the library table, leaving the stack as it was before the call.
            l.Pop(1);
        }

        /// <summary>
        /// A class: its table holds the methods, getters and setters; the same table is the
        /// metatable of its objects, and looks further in the base type's table.
        /// </summary>
        public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
        {
            Lua l = LuaDLL.Of(L);
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            translator.MarkWrapped(t);
            // The class table pushed here receives the methods and later the '.get', '.set' and
            // '.base' entries.
            translator.PushClass(L, t);
            SetFunctions(L, regs);
            l.NewTable();
            // While fields are added the stack holds the class table, the getters table and the
            // setters table on top.
            l.NewTable();
            foreach (LuaField field in fields)
            {
                if (field.getter != null)
                {
                    PushCSFunction(L, field.getter);
                    l.SetField(-3, field.name);
                }
                if (field.setter != null)
                {
                    PushCSFunction(L, field.setter);
                    l.SetField(-2, field.name);
                }
            }
            // Stores the setters and then the getters in the class table under '.set' and '.get',
            // leaving only the class table.
            l.SetField(-3, ".set");
            l.SetField(-2, ".get");
            if (baseType != null)
            {
                translator.PushClass(L, baseType);
                l.SetField(-2, ".base");
            }
            SetGlobalPath(l, libName);
        }

        /// <summary>An enum: each value is read as a field (Tag.Info); IntToEnum stays a function.</summary>
        public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] enums)
        {
            Lua l = LuaDLL.Of(L);
            ObjectTranslator translator = ObjectTranslator.FromState(L);
            translator.MarkWrapped(t);
            translator.PushClass(L, t);
            l.NewTable();
            foreach (LuaMethod reg in enums)
            {
                PushCSFunction(L, reg.func);
                // IntToEnum goes straight into the class table, which is at -3 with the closure on
                // top; each other value's closure goes into the '.get' table, so reading Tag.Info
                // calls it.
                l.SetField(reg.name == "IntToEnum" ? -3 : -2, reg.name);
            }
            l.SetField(-2, ".get");
            SetGlobalPath(l, libName);
        }

        /// <summary>
        /// Stores the table on the top of the stack at a dotted global path and pops it. Libraries
        /// already put under that path ("EvteVex.LogMan.Tag" before "EvteVex.LogMan") move into it.
        /// </summary>
        static void SetGlobalPath(Lua l, string libName)
        {
            // Example: 'EvteVex.LogMan' splits into the parent path 'EvteVex' and the name
            // 'LogMan'; a name without a dot goes straight into the global table.
            int dot = libName.LastIndexOf('.');
            string name = libName.Substring(dot + 1);
            if (dot < 0)
            {
                l.PushGlobalTable();
            }
            else
            {
                PushLibTable(l, libName.Substring(0, dot));
            }
            // Moves the parent below the new table, so the stack is parent, new.
            l.Insert(-2);
            // GetField pushes the older value (parent, new, old); if it is a different table, each
            // of its pairs is copied into the new one, and a copied pair overwrites an entry of
            // the same name.
            if (l.GetField(-2, name) == LuaType.Table && !l.RawEqual(-1, -2))
            {
                l.PushNil();
                while (l.Next(-2))
                {
                    l.PushCopy(-2);
                    l.Insert(-2);
                    l.RawSet(-5);
                }
            }
            // Pops the old value, then stores the new table in the parent and pops the parent too.
            l.Pop(1);
            l.SetField(-2, name);
            l.Pop(1);
        }

        static string TypeName(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            return l.TypeName(l.Type(index));
        }

        static void TypeError(IntPtr L, int index, string expected)
        {
            LuaDLL.luaL_error(L, string.Format("bad argument #{0} ({1} expected, got {2})", index, expected, TypeName(L, index)));
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count)
            {
                // An exact count is required, and the message reports the count received.
                LuaDLL.luaL_error(L, string.Format("no overload for method takes '{0}' arguments", n));
            }
        }

        /// <summary>True when each argument from begin on can be read as the given type.</summary>
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(L, begin + i, types[i]))
                {
                    return false;
                }
            }
            return true;
        }

        static bool CheckType(IntPtr L, int index, Type t)
        {
            Lua l = LuaDLL.Of(L);
            switch (l.Type(index))
            {
                case LuaType.Nil:
                    // nil matches any reference type but never a struct.
                    return !t.IsValueType;
                case LuaType.Number:
                    // A number matches numeric primitives, any enum or object; bool is a primitive
                    // in C# and is excluded explicitly.
                    return t.IsPrimitive && t != typeof(bool) || t.IsEnum || t == typeof(object);
                case LuaType.String:
                    // A string also matches byte[], read as its raw bytes.
                    return t == typeof(string) || t == typeof(byte[]) || t == typeof(object);
                case LuaType.Boolean:
                    return t == typeof(bool) || t == typeof(object);
                case LuaType.Table:
                    // Any table passes for an array, LuaTable, Vector3 or Color; its contents are
                    // not checked here.
                    return t.IsArray || t == typeof(LuaTable) || t == typeof(Vector3) || t == typeof(Color) || t == typeof(object);
                case LuaType.Function:
                    return t == typeof(LuaInterface.LuaFunction) || typeof(Delegate).IsAssignableFrom(t) || t == typeof(object);
                case LuaType.UserData:
                    object o = GetLuaObject(L, index);
                    // Userdata must hold a C# object of that type or a derived one.
                    return o != null && t.IsInstanceOfType(o);
                case LuaType.LightUserData:
                    return t == typeof(IntPtr);
            }
            // A missing argument (None) and any other Lua type match nothing.
            return false;
        }

        public static double GetNumber(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            // IsNumber is also true for a numeric string, which ToNumber converts, so '12' reads
            // as 12.
            if (!l.IsNumber(index))
            {
                TypeError(L, index, "number");
            }
            return l.ToNumber(index);
        }

        public static long GetLong(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            // A Lua integer is read exactly; a float goes through GetNumber and the cast truncates
            // toward zero, so 2.9 gives 2.
            if (l.IsInteger(index))
            {
                return l.ToInteger(index);
            }
            return (long)GetNumber(L, index);
        }

        public static bool GetBoolean(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            if (l.Type(index) != LuaType.Boolean)
            {
                TypeError(L, index, "boolean");
            }
            // Only a real boolean is accepted: nil or 0 is an error, not false.
            return l.ToBoolean(index);
        }

        public static string GetString(IntPtr L, int index)
        {
            return GetLuaString(L, index);
        }

        /// <summary>Any value as a string (numbers and objects through tostring); nil gives null.</summary>
        public static string GetLuaString(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            switch (l.Type(index))
            {
                // A missing argument (None) also gives null.
                case LuaType.None:
                case LuaType.Nil:
                    return null;
                case LuaType.String:
                    return l.ToString(index, false);
            }
            return l.ToString(index, true);
        }

        public static LuaStringBuffer GetStringBuffer(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            if (l.Type(index) != LuaType.String)
            {
                TypeError(L, index, "string");
            }
            // Only a real string is accepted, not a number; its bytes are taken as they are, zero
            // bytes included.
            return new LuaStringBuffer(l.ToBuffer(index, false));
        }

        /// <summary>The C# object of a userdata, or null for any other value.</summary>
        public static object GetLuaObject(IntPtr L, int index)
        {
            return ObjectTranslator.FromState(L).GetObject(L, index);
        }

        /// <summary>The argument as the given type (an enum may come as a number); a wrong value is a Lua error.</summary>
        public static object GetNetObject(IntPtr L, int index, Type t)
        {
            Lua l = LuaDLL.Of(L);
            LuaType type = l.Type(index);
            if (type == LuaType.Nil || type == LuaType.None)
            {
                // nil and a missing argument both give null for any type, value types included.
                return null;
            }
            if (type == LuaType.Number && t.IsEnum)
            {
                // Example: 3.7 for an enum gives the member value 3, and the number need not match
                // a defined member.
                return Enum.ToObject(t, (long)l.ToNumber(index));
            }
            object o = GetVarObject(L, index);
            if (o != null && !t.IsInstanceOfType(o))
            {
                // A Lua function given for a delegate type is turned into that delegate through
                // DelegateFactory.
                if (o is LuaInterface.LuaFunction && typeof(Delegate).IsAssignableFrom(t))
                {
                    return DelegateFactory.CreateDelegate(t, (LuaInterface.LuaFunction)o);
                }
                LuaDLL.luaL_error(L, string.Format("bad argument #{0} ({1} expected, got {2})", index, t.Name, o.GetType().Name));
            }
            return o;
        }

        public static object GetNetObjectSelf(IntPtr L, int index, string name)
        {
            object o = GetLuaObject(L, index);
            if (o == null)
            {
                LuaDLL.luaL_error(L, string.Format("object {0} is nil or not a C# object ({1})", name, TypeName(L, index)));
            }
            return o;
        }

        /// <summary>As GetNetObject; a destroyed Unity object reads as null.</summary>
        public static object GetUnityObject(IntPtr L, int index, Type t)
        {
            object o = GetNetObject(L, index, t);
            UnityEngine.Object uo = o as UnityEngine.Object;
            // Unity's == reports a destroyed object as null while the C# reference is not, so such
            // an object becomes null; values that are not Unity objects pass unchanged.
            return uo != null || o == null || !(o is UnityEngine.Object) ? o : null;
        }

        public static object GetUnityObjectSelf(IntPtr L, int index, string name)
        {
            object o = GetNetObjectSelf(L, index, name);
            // Unlike GetUnityObject, a destroyed self is an error rather than null.
            if (o is UnityEngine.Object && (UnityEngine.Object)o == null)
            {
                LuaDLL.luaL_error(L, string.Format("object {0} has been destroyed", name));
            }
            return o;
        }

        /// <summary>
        /// Any Lua value as C#: numbers as double, Vector3/Color tables as those structs, other
        /// tables and functions as references, userdata as its object.
        /// </summary>
        public static object GetVarObject(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            switch (l.Type(index))
            {
                case LuaType.Number:
                    return l.ToNumber(index);
                case LuaType.String:
                    return l.ToString(index, false);
                case LuaType.Boolean:
                    return l.ToBoolean(index);
                case LuaType.Table:
                    LuaState state = ObjectTranslator.FromState(L).state;
                    // A table carries the Vector3 or Color metatable when Push built it, so such
                    // tables come back as structs instead of LuaTable references.
                    if (HasMeta(l, index, state.vector3Ref))
                    {
                        return GetVector3(L, index);
                    }
                    if (HasMeta(l, index, state.colorRef))
                    {
                        return GetColor(L, index);
                    }
                    // Other tables and functions get a registry reference, which the LuaTable or
                    // LuaFunction holds.
                    return new LuaTable(Ref(l, index), state);
                case LuaType.Function:
                    return new LuaInterface.LuaFunction(Ref(l, index), ObjectTranslator.FromState(L).state);
                case LuaType.UserData:
                    return GetLuaObject(L, index);
                case LuaType.LightUserData:
                    return l.ToUserData(index);
            }
            return null;
        }

        static int Ref(Lua l, int index)
        {
            l.PushCopy(index);
            // A copy is pushed because Ref pops the value it references; the original stays at
            // index.
            return l.Ref(LuaRegistry.Index);
        }

        static bool HasMeta(Lua l, int index, int metaRef)
        {
            // GetMetaTable pushes nothing when there is no metatable, so this early return needs
            // no pop; otherwise the metatable and the registry table are both popped.
            if (!l.GetMetaTable(index))
            {
                return false;
            }
            l.RawGetInteger(LuaRegistry.Index, metaRef);
            bool same = l.RawEqual(-1, -2);
            l.Pop(2);
            return same;
        }

        /// <summary>The function argument at index; nil gives null, any other value is a Lua error.</summary>
        public static LuaInterface.LuaFunction GetLuaFunction(IntPtr L, int index)
        {
            LuaType type = LuaDLL.Of(L).Type(index);
            // nil or a missing argument is accepted and gives null; any other non-function is a
            // type error.
            if (type != LuaType.Function && type != LuaType.Nil && type != LuaType.None)
            {
                TypeError(L, index, "function");
            }
            return ToLuaFunction(L, index);
        }

        /// <summary>The function at index, or null for nil.</summary>
        public static LuaInterface.LuaFunction ToLuaFunction(IntPtr L, int index)
        {
            return GetVarObject(L, index) as LuaInterface.LuaFunction;
        }

        static float Field(Lua l, int index, string name, float missing)
        {
            l.GetField(index, name);
            // A missing or non-number field takes the given default: 0 for coordinates and colour
            // channels, 1 for alpha.
            float v = l.IsNumber(-1) ? (float)l.ToNumber(-1) : missing;
            l.Pop(1);
            return v;
        }

        public static Vector3 GetVector3(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            if (l.Type(index) != LuaType.Table)
            {
                // A userdata holding a boxed Vector3 is accepted too.
                object o = GetLuaObject(L, index);
                if (o is Vector3)
                {
                    return (Vector3)o;
                }
                TypeError(L, index, "Vector3");
            }
            // The index is made absolute because each Field call pushes a value, which would shift
            // a negative index.
            index = l.AbsIndex(index);
            return new Vector3(Field(l, index, "x", 0), Field(l, index, "y", 0), Field(l, index, "z", 0));
        }

        public static Color GetColor(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            if (l.Type(index) != LuaType.Table)
            {
                object o = GetLuaObject(L, index);
                if (o is Color)
                {
                    return (Color)o;
                }
                TypeError(L, index, "Color");
            }
            index = l.AbsIndex(index);
            return new Color(Field(l, index, "r", 0), Field(l, index, "g", 0), Field(l, index, "b", 0), Field(l, index, "a", 1));
        }

        /// <summary>count arguments from index on, as C# values (a params argument).</summary>
        public static object[] GetParamsObject(IntPtr L, int index, int count)
        {
            // A negative count gives an empty array.
            object[] objs = new object[Math.Max(count, 0)];
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i] = GetVarObject(L, index + i);
            }
            return objs;
        }

        /// <summary>The items of a Lua array table (or a C# array object) at index.</summary>
        static object[] GetArrayItems(IntPtr L, int index)
        {
            Lua l = LuaDLL.Of(L);
            LuaType type = l.Type(index);
            if (type == LuaType.Nil)
            {
                return null;
            }
            // A C# array passed as userdata is copied out item by item.
            if (type == LuaType.UserData && GetLuaObject(L, index) is Array)
            {
                return ((Array)GetLuaObject(L, index)).Cast<object>().ToArray();
            }
            if (type == LuaType.String)
            {
                // A string gives its bytes, each boxed as a byte.
                return l.ToBuffer(index, false).Cast<object>().ToArray();
            }
            if (type != LuaType.Table)
            {
                TypeError(L, index, "table");
            }
            index = l.AbsIndex(index);
            // Items 1 to RawLen are read without metamethods; a nil among them becomes null.
            object[] items = new object[l.RawLen(index)];
            for (int i = 0; i < items.Length; i++)
            {
                l.RawGetInteger(index, i + 1);
                items[i] = GetVarObject(L, -1);
                l.Pop(1);
            }
            return items;
        }

        public static T[] GetArrayNumber<T>(IntPtr L, int index)
        {
            object[] items = GetArrayItems(L, index);
            // Each item goes through Convert.ChangeType, which rounds to even for integer types:
            // 2.5 gives 2 and 3.5 gives 4; an item that cannot be converted throws.
            return items == null ? null : items.Select(o => (T)Convert.ChangeType(o, typeof(T))).ToArray();
        }

        public static string[] GetArrayString(IntPtr L, int index)
        {
            object[] items = GetArrayItems(L, index);
            return items == null ? null : items.Select(o => o == null ? null : o.ToString()).ToArray();
        }

        public static bool[] GetArrayBool(IntPtr L, int index)
        {
            object[] items = GetArrayItems(L, index);
            // Anything that is not a boolean reads as false.
            return items == null ? null : items.Select(o => o is bool && (bool)o).ToArray();
        }

        public static T[] GetArrayObject<T>(IntPtr L, int index)
        {
            object[] items = GetArrayItems(L, index);
            // A direct cast: an item of another type throws InvalidCastException, and numbers
            // arrive boxed as double.
            return items == null ? null : items.Select(o => (T)o).ToArray();
        }

        public static void Push(IntPtr L, bool b) { LuaDLL.Of(L).PushBoolean(b); }
        public static void Push(IntPtr L, int n) { LuaDLL.Of(L).PushInteger(n); }
        public static void Push(IntPtr L, uint n) { LuaDLL.Of(L).PushInteger(n); }
        public static void Push(IntPtr L, long n) { LuaDLL.Of(L).PushInteger(n); }
        /// <summary>
        /// A ulong above long.MaxValue wraps to a negative Lua integer, e.g. ulong.MaxValue becomes
        /// -1.
        /// </summary>
        public static void Push(IntPtr L, ulong n) { LuaDLL.Of(L).PushInteger(unchecked((long)n)); }
        /// <summary>
        /// Floats and doubles push as Lua floats, so 2f reaches Lua as 2.0, not the integer 2.
        /// </summary>
        public static void Push(IntPtr L, float n) { LuaDLL.Of(L).PushNumber(n); }
        public static void Push(IntPtr L, double n) { LuaDLL.Of(L).PushNumber(n); }

        public static void Push(IntPtr L, string str)
        {
            if (str == null)
            {
                // null becomes nil, not an empty string.
                LuaDLL.Of(L).PushNil();
                return;
            }
            LuaDLL.Of(L).PushString(str);
        }

        public static void Push(IntPtr L, LuaStringBuffer sb)
        {
            if (sb == null || sb.buffer == null)
            {
                LuaDLL.Of(L).PushNil();
                return;
            }
            byte[] bytes = sb.buffer;
            // Only the first bufferLen bytes are pushed; a longer backing array is trimmed into a
            // copy first.
            if (sb.bufferLen != bytes.Length)
            {
                bytes = new byte[sb.bufferLen];
                Array.Copy(sb.buffer, bytes, sb.bufferLen);
            }
            LuaDLL.Of(L).PushBuffer(bytes);
        }

        public static void Push(IntPtr L, IntPtr p) { LuaDLL.Of(L).PushLightUserData(p); }

        public static void Push(IntPtr L, Vector3 v)
        {
            Lua l = LuaDLL.Of(L);
            l.CreateTable(0, 3);
            l.PushNumber(v.x);
            l.SetField(-2, "x");
            l.PushNumber(v.y);
            l.SetField(-2, "y");
            l.PushNumber(v.z);
            l.SetField(-2, "z");
            // The shared metatable from the registry marks the table, so GetVarObject later reads
            // it back as a Vector3; Color below works the same way.
            l.RawGetInteger(LuaRegistry.Index, ObjectTranslator.FromState(L).state.vector3Ref);
            l.SetMetaTable(-2);
        }

        public static void Push(IntPtr L, Color c)
        {
            Lua l = LuaDLL.Of(L);
            l.CreateTable(0, 4);
            l.PushNumber(c.r);
            l.SetField(-2, "r");
            l.PushNumber(c.g);
            l.SetField(-2, "g");
            l.PushNumber(c.b);
            l.SetField(-2, "b");
            l.PushNumber(c.a);
            l.SetField(-2, "a");
            l.RawGetInteger(LuaRegistry.Index, ObjectTranslator.FromState(L).state.colorRef);
            l.SetMetaTable(-2);
        }

        /// <summary>A destroyed Unity object reaches Lua as nil.</summary>
        public static void Push(IntPtr L, UnityEngine.Object obj)
        {
            // obj == null uses Unity's overloaded operator, so a destroyed object is pushed as
            // null.
            PushObject(L, obj == null ? null : obj);
        }

        public static void Push(IntPtr L, Enum e) { PushObject(L, e); }
        public static void Push(IntPtr L, Type t) { PushObject(L, t); }
        public static void Push(IntPtr L, Delegate d) { PushObject(L, d); }
        public static void Push(IntPtr L, IEnumerator e) { PushObject(L, e); }
        public static void Push(IntPtr L, object o) { PushVarObject(L, o); }

        public static void PushObject(IntPtr L, object o)
        {
            if (o == null)
            {
                LuaDLL.Of(L).PushNil();
                return;
            }
            ObjectTranslator.FromState(L).Push(L, o);
        }

        public static void PushValue(IntPtr L, object o)
        {
            PushObject(L, o);
        }

        /// <summary>Pushes any C# value as the Lua value the wraps would give it.</summary>
        public static void PushVarObject(IntPtr L, object o)
        {
            Lua l = LuaDLL.Of(L);
            // Case order matters: enums are caught before the numeric cases and go as objects, and
            // the IConvertible case covers only the integer primitives left after bool, float,
            // double and ulong, with char excluded, so a byte 200 pushes the integer 200.
            switch (o)
            {
                case null: l.PushNil(); return;
                case bool b: l.PushBoolean(b); return;
                case string s: l.PushString(s); return;
                case Enum e: PushObject(L, e); return;
                case float f: l.PushNumber(f); return;
                case double d: l.PushNumber(d); return;
                case decimal m: l.PushNumber((double)m); return;
                case ulong u: Push(L, u); return;
                case IConvertible c when o.GetType().IsPrimitive && !(o is char): l.PushInteger(c.ToInt64(null)); return;
                case LuaStringBuffer sb: Push(L, sb); return;
                // A Lua reference such as a table or a function pushes its own referenced value
                // back.
                case LuaBase lb: lb.PushSelf(L); return;
                case LuaCSFunction f: PushCSFunction(L, f); return;
                case IntPtr p: l.PushLightUserData(p); return;
                case Vector3 v: Push(L, v); return;
                case Color c: Push(L, c); return;
                case UnityEngine.Object uo: Push(L, uo); return;
                // Arrays become new Lua tables, each element converted by this same method, so a
                // nested array gives a nested table.
                case Array a: PushArray(L, a); return;
            }
            PushObject(L, o);
        }

        /// <summary>A C# array as a Lua array table (1-based).</summary>
        public static void PushArray(IntPtr L, Array array)
        {
            Lua l = LuaDLL.Of(L);
            if (array == null)
            {
                l.PushNil();
                return;
            }
            // Presizes the array part; element i goes to key i + 1, so C# index 0 becomes Lua
            // index 1.
            l.CreateTable(array.Length, 0);
            for (int i = 0; i < array.Length; i++)
            {
                PushVarObject(L, array.GetValue(i));
                l.RawSetInteger(-2, i + 1);
            }
        }
    }
}
