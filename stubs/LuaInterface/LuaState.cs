// Stand-in for uLua's LuaState and ObjectTranslator on the real Lua 5.4 VM of KeraLua (see
// LuaDLL.cs). A C# object reaches Lua as a full userdata holding an id in ObjectTranslator.objects;
// its metatable is the class table that the wrap registered for its type or nearest base type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        // Lua side of the bridge: the guard check for C# functions, class lookup through getters,
        // setters and base classes, and the Vector3/Color value tables.
        const string Bootstrap = @"
local M = {}
local rawget, rawset, rawequal, getmetatable, setmetatable, type, error, select, tostring =
      rawget, rawset, rawequal, getmetatable, setmetatable, type, error, select, tostring
local function chk(...)
  if rawequal((...), M) then error(select(2, ...), 0) end
  return ...
end
local function wrap(f) return function(...) return chk(f(...)) end end
local function classof(self)
  if type(self) == 'table' then return self end
  return getmetatable(self)
end
local function index(self, k)
  local cls = classof(self)
  while cls do
    local v = rawget(cls, k)
    if v ~= nil then return v end
    local get = rawget(cls, '.get')
    if get and get[k] then return get[k](self, k) end
    cls = rawget(cls, '.base')
  end
  if type(self) == 'userdata' and M.get then
    local kind, v = M.get(self, k)
    if kind == 2 then return function(o, ...) return M.call(o, k, ...) end end
    return v
  end
end
local function newindex(self, k, v)
  local cls = classof(self)
  while cls do
    local set = rawget(cls, '.set')
    if set and set[k] then return set[k](self, k, v) end
    cls = rawget(cls, '.base')
  end
  if type(self) == 'table' then return rawset(self, k, v) end
  if type(self) == 'userdata' and M.set and M.set(self, k, v) then return end
  error('field or property ' .. tostring(k) .. ' does not exist', 2)
end
local V3 = {}
V3.__index = V3
function V3.New(x, y, z) return setmetatable({x = x or 0, y = y or 0, z = z or 0}, V3) end
local C = {}
C.__index = C
function C.New(r, g, b, a) return setmetatable({r = r or 0, g = g or 0, b = b or 0, a = a or 1}, C) end
Vector3, Color = V3, C
local function get(t, k) return t[k] end
local function set(t, k, v) t[k] = v end
return M, wrap, index, newindex, {__index = index, __newindex = newindex}, setmetatable({}, {__mode = 'v'}), V3, C, get, set
";

        public IntPtr L;
        public ObjectTranslator translator;
        internal Lua lua;
        internal int markerRef, wrapRef, indexRef, newindexRef, classMetaRef, cacheRef, vector3Ref, colorRef, getRef, setRef;

        public LuaState()
        {
            lua = new Lua();
            lua.Encoding = Encoding.UTF8;
            L = lua.Handle;
            translator = new ObjectTranslator(this);
            lua.LoadString(Bootstrap, "=LuaInterface");
            lua.Call(0, -1);
            setRef = lua.Ref(LuaRegistry.Index);
            getRef = lua.Ref(LuaRegistry.Index);
            colorRef = lua.Ref(LuaRegistry.Index);
            vector3Ref = lua.Ref(LuaRegistry.Index);
            cacheRef = lua.Ref(LuaRegistry.Index);
            classMetaRef = lua.Ref(LuaRegistry.Index);
            newindexRef = lua.Ref(LuaRegistry.Index);
            indexRef = lua.Ref(LuaRegistry.Index);
            wrapRef = lua.Ref(LuaRegistry.Index);
            markerRef = lua.Ref(LuaRegistry.Index);
            // A type with no wrap is reached by reflection, as uLua's LuaInterface does.
            lua.RawGetInteger(LuaRegistry.Index, markerRef);
            EvteVex.LuaScriptMgr.PushCSFunction(L, ObjectTranslator.reflectGet);
            lua.SetField(-2, "get");
            EvteVex.LuaScriptMgr.PushCSFunction(L, ObjectTranslator.reflectSet);
            lua.SetField(-2, "set");
            EvteVex.LuaScriptMgr.PushCSFunction(L, ObjectTranslator.reflectCall);
            lua.SetField(-2, "call");
            lua.Pop(1);
        }

        /// <summary>A global by dotted path ("GameManager.mHellaid"), converted to C#.</summary>
        public object this[string fullPath]
        {
            get
            {
                int top = lua.GetTop();
                try
                {
                    return PushPath(fullPath) ? EvteVex.LuaScriptMgr.GetVarObject(L, -1) : null;
                }
                finally
                {
                    lua.SetTop(top);
                }
            }
            set
            {
                int top = lua.GetTop();
                try
                {
                    int dot = fullPath.LastIndexOf('.');
                    if (dot < 0)
                    {
                        lua.PushGlobalTable();
                    }
                    else if (!PushPath(fullPath.Substring(0, dot)))
                    {
                        return;
                    }
                    Set(-1, fullPath.Substring(dot + 1), value);
                }
                finally
                {
                    lua.SetTop(top);
                }
            }
        }

        /// <summary>Pushes the value at a dotted path; false if a part on the way is not a table.</summary>
        internal bool PushPath(string fullPath)
        {
            lua.PushGlobalTable();
            foreach (string name in fullPath.Split('.'))
            {
                LuaType t = lua.Type(-1);
                if (t != LuaType.Table && t != LuaType.UserData)
                {
                    return false;
                }
                Get(-1, name);
                lua.Remove(-2);
            }
            return true;
        }

        /// <summary>
        /// Pushes t[key] of the table or object at index. Metamethods run in a protected call: a
        /// Lua error becomes a LuaScriptException, never a panic of the host.
        /// </summary>
        internal void Get(int index, string key)
        {
            index = lua.AbsIndex(index);
            lua.RawGetInteger(LuaRegistry.Index, getRef);
            lua.PushCopy(index);
            lua.PushString(key);
            ProtectedCall(2, 1);
        }

        /// <summary>t[key] = value for the table or object at index, as Get does.</summary>
        internal void Set(int index, string key, object value)
        {
            index = lua.AbsIndex(index);
            lua.RawGetInteger(LuaRegistry.Index, setRef);
            lua.PushCopy(index);
            lua.PushString(key);
            EvteVex.LuaScriptMgr.PushVarObject(L, value);
            ProtectedCall(3, 0);
        }

        void ProtectedCall(int nArgs, int nResults)
        {
            if (lua.PCall(nArgs, nResults, 0) != LuaStatus.OK)
            {
                string err = lua.ToString(-1);
                lua.Pop(1);
                throw new LuaScriptException(err);
            }
        }

        /// <summary>Runs a chunk; a syntax or run error becomes a LuaScriptException.</summary>
        public object[] DoBuffer(byte[] chunk, string chunkName)
        {
            int top = lua.GetTop();
            lua.PushCFunction(traceback);
            if (lua.LoadBuffer(chunk, chunkName) != LuaStatus.OK || lua.PCall(0, -1, top + 1) != LuaStatus.OK)
            {
                string err = lua.ToString(-1);
                lua.SetTop(top);
                throw new LuaScriptException(err);
            }
            object[] results = translator.PopValues(top + 1);
            lua.SetTop(top);
            return results;
        }

        public object[] DoString(string chunk)
        {
            return DoBuffer(Encoding.UTF8.GetBytes(chunk), "chunk");
        }

        static readonly KeraLua.LuaFunction traceback = Traceback;

        /// <summary>The message handler of every protected call: the message and Lua's stack.</summary>
        internal static int Traceback(IntPtr L)
        {
            Lua lua = LuaDLL.Of(L);
            lua.Traceback(lua, lua.ToString(1), 1);
            return 1;
        }

        internal void PushTraceback()
        {
            lua.PushCFunction(traceback);
        }

        public void Close()
        {
            if (lua != null)
            {
                lua.Close();
                lua = null;
                ObjectTranslator.Forget(L);
                LuaDLL.Forget();
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>The C# objects that Lua holds, by id, and the class tables of the wrapped types.</summary>
    public class ObjectTranslator
    {
        public static bool bDebugLuaPush = false;
        public static bool bDlgDebug = false;

        static readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

        public readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        public readonly Dictionary<object, int> objectsBackMap = new Dictionary<object, int>(new CompareObject());
        /// <summary>Ids whose userdata Lua has collected; removed on the next Collect, outside the collector.</summary>
        public readonly List<int> delayRemoveObejcts = new List<int>();

        internal readonly LuaState state;
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly HashSet<Type> wrapped = new HashSet<Type>();
        readonly Dictionary<Type, int> metaOfType = new Dictionary<Type, int>();
        int nextId;

        public ObjectTranslator(LuaState state)
        {
            this.state = state;
            translators[state.L] = this;
        }

        public int objectsNum
        {
            get { return objects.Count; }
        }

        public static ObjectTranslator FromState(IntPtr L)
        {
            ObjectTranslator t;
            if (L == IntPtr.Zero)
            {
                return null;
            }
            if (!translators.TryGetValue(L, out t))
            {
                translators.TryGetValue(LuaDLL.Of(L).MainThread.Handle, out t);
            }
            return t;
        }

        internal static void Forget(IntPtr L)
        {
            translators.Remove(L);
        }

        /// <summary>Pushes the class table of a type, made on first use (a base may come before its wrap).</summary>
        internal void PushClass(IntPtr L, Type t)
        {
            Lua lua = LuaDLL.Of(L);
            int r;
            if (!classRefs.TryGetValue(t, out r))
            {
                lua.NewTable();
                lua.RawGetInteger(LuaRegistry.Index, state.indexRef);
                lua.SetField(-2, "__index");
                lua.RawGetInteger(LuaRegistry.Index, state.newindexRef);
                lua.SetField(-2, "__newindex");
                EvteVex.LuaScriptMgr.PushCSFunction(L, collect);
                lua.SetField(-2, "__gc");
                EvteVex.LuaScriptMgr.PushCSFunction(L, tostring);
                lua.SetField(-2, "__tostring");
                lua.RawGetInteger(LuaRegistry.Index, state.classMetaRef);
                lua.SetMetaTable(-2);
                lua.PushCopy(-1);
                r = lua.Ref(LuaRegistry.Index);
                classRefs[t] = r;
                return;
            }
            lua.RawGetInteger(LuaRegistry.Index, r);
        }

        internal void MarkWrapped(Type t)
        {
            wrapped.Add(t);
            metaOfType.Clear();
        }

        /// <summary>Pushes the C# object as its userdata, the same userdata while Lua still holds it.</summary>
        public void Push(IntPtr L, object o)
        {
            Lua lua = LuaDLL.Of(L);
            int id;
            lua.RawGetInteger(LuaRegistry.Index, state.cacheRef);
            if (objectsBackMap.TryGetValue(o, out id))
            {
                if (lua.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    lua.Remove(-2);
                    return;
                }
                lua.Pop(1);
            }
            id = ++nextId;
            objects[id] = o;
            objectsBackMap[o] = id;
            if (bDebugLuaPush)
            {
                Debugger.LogError("lua push {0} {1}", id, o.GetType().FullName);
            }
            unsafe
            {
                *(int*)lua.NewUserData(sizeof(int)) = id;
            }
            PushMetaOf(lua, o.GetType());
            lua.SetMetaTable(-2);
            lua.PushCopy(-1);
            lua.RawSetInteger(-3, id);
            lua.Remove(-2);
        }

        void PushMetaOf(Lua lua, Type type)
        {
            int r;
            if (!metaOfType.TryGetValue(type, out r))
            {
                Type t = type;
                while (t != null && !wrapped.Contains(t))
                {
                    t = t.BaseType;
                }
                t = t ?? type.GetInterfaces().FirstOrDefault(wrapped.Contains) ?? typeof(object);
                PushClass(lua.Handle, t);
                lua.Pop(1);
                r = classRefs[t];
                metaOfType[type] = r;
            }
            lua.RawGetInteger(LuaRegistry.Index, r);
        }

        /// <summary>The C# object of the userdata at index, or null if it is none of ours.</summary>
        public object GetObject(IntPtr L, int index)
        {
            Lua lua = LuaDLL.Of(L);
            if (lua.Type(index) != LuaType.UserData || lua.RawLen(index) != sizeof(int))
            {
                return null;
            }
            object o;
            unsafe
            {
                objects.TryGetValue(*(int*)lua.ToUserData(index), out o);
            }
            return o;
        }

        /// <summary>Lets go of the objects whose userdata Lua has collected.</summary>
        public void Collect()
        {
            foreach (int id in delayRemoveObejcts)
            {
                object o;
                int current;
                if (objects.TryGetValue(id, out o))
                {
                    objects.Remove(id);
                    if (objectsBackMap.TryGetValue(o, out current) && current == id)
                    {
                        objectsBackMap.Remove(o);
                    }
                }
            }
            delayRemoveObejcts.Clear();
        }

        /// <summary>The Lua values from index from to the top, converted to C#.</summary>
        public object[] PopValues(int from)
        {
            int top = state.lua.GetTop();
            if (top < from)
            {
                return null;
            }
            object[] values = new object[top - from];
            for (int i = from + 1; i <= top; i++)
            {
                values[i - from - 1] = EvteVex.LuaScriptMgr.GetVarObject(state.L, i);
            }
            return values;
        }

        /// <summary>Logs the objects pushed after the first num ones (those a dialog added).</summary>
        public void PrintDlgCLRObject(int num)
        {
            foreach (KeyValuePair<int, object> kv in objects.OrderBy(kv => kv.Key).Skip(num))
            {
                Debugger.LogError("CLRObject {0}: {1} {2}", kv.Key, kv.Value.GetType().FullName, kv.Value);
            }
        }

        internal static readonly LuaCSFunction reflectGet = ReflectGet, reflectSet = ReflectSet, reflectCall = ReflectCall;

        /// <summary>The public field, property or methods of that name of an object (no wrap has it).</summary>
        static MemberInfo Member(IntPtr L, out object o)
        {
            o = EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
            string name = LuaDLL.Of(L).Type(2) == LuaType.String ? LuaDLL.Of(L).ToString(2, false) : null;
            return o == null || name == null ? null : o.GetType().GetMember(name, BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m is FieldInfo || m is MethodInfo || (m is PropertyInfo p && p.GetIndexParameters().Length == 0));
        }

        static bool TryConvert(object v, Type t, out object r)
        {
            r = v;
            if (v == null ? !t.IsValueType : t.IsInstanceOfType(v)) return true;
            if (!(v is IConvertible) || !(t.IsPrimitive || t.IsEnum || t == typeof(string))) return false;
            r = t.IsEnum ? Enum.ToObject(t, Convert.ToInt64(v)) : Convert.ChangeType(v, t);
            return true;
        }

        /// <summary>obj.name: 1 and the value of a field or property, 2 for a method, nothing if none.</summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int ReflectGet(IntPtr L)
        {
            MemberInfo m = Member(L, out object o);
            if (m == null) return 0;
            LuaDLL.Of(L).PushInteger(m is MethodInfo ? 2 : 1);
            if (m is MethodInfo) return 1;
            EvteVex.LuaScriptMgr.PushVarObject(L, m is PropertyInfo p ? p.GetValue(o) : ((FieldInfo)m).GetValue(o));
            return 2;
        }

        /// <summary>obj.name = value for a field or property; false if the object has none.</summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int ReflectSet(IntPtr L)
        {
            MemberInfo m = Member(L, out object o);
            object v = EvteVex.LuaScriptMgr.GetVarObject(L, 3);
            if (m is PropertyInfo p && p.CanWrite && TryConvert(v, p.PropertyType, out v)) p.SetValue(o, v);
            else if (m is FieldInfo f && TryConvert(v, f.FieldType, out v)) f.SetValue(o, v);
            else return 0;
            LuaDLL.Of(L).PushBoolean(true);
            return 1;
        }

        /// <summary>obj:name(...): the public method of that name whose parameters take the arguments.</summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int ReflectCall(IntPtr L)
        {
            Member(L, out object o);
            string name = LuaDLL.Of(L).ToString(2, false);
            int count = LuaDLL.Of(L).GetTop() - 2;
            object[] given = Enumerable.Range(3, count).Select(i => EvteVex.LuaScriptMgr.GetVarObject(L, i)).ToArray();
            foreach (MethodInfo method in o == null ? new MethodInfo[0] : o.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] ps = method.GetParameters();
                object[] args = new object[count];
                if (method.Name != name || method.IsGenericMethodDefinition || ps.Length != count
                    || Enumerable.Range(0, count).Any(i => !TryConvert(given[i], ps[i].ParameterType, out args[i])))
                    continue;
                object result = method.Invoke(o, args);
                if (method.ReturnType == typeof(void)) return 0;
                EvteVex.LuaScriptMgr.PushVarObject(L, result);
                return 1;
            }
            return LuaDLL.luaL_error(L, "no method " + name + " takes these arguments");
        }

        static readonly LuaCSFunction collect = Collect;
        static readonly LuaCSFunction tostring = ToString;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Collect(IntPtr L)
        {
            ObjectTranslator t = FromState(L);
            if (t != null && LuaDLL.Of(L).RawLen(1) == sizeof(int))
            {
                unsafe
                {
                    t.delayRemoveObejcts.Add(*(int*)LuaDLL.Of(L).ToUserData(1));
                }
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        /// <summary>
        /// tostring(obj). It never raises: C# reads strings through luaL_tolstring, and a Lua error
        /// there would unwind through the reading C# frames.
        /// </summary>
        static int ToString(IntPtr L)
        {
            object o = EvteVex.LuaScriptMgr.GetLuaObject(L, 1);
            string text;
            try
            {
                text = o != null ? o.ToString() : "nil";
            }
            catch (Exception)
            {
                text = o.GetType().FullName;
            }
            LuaDLL.Of(L).PushString(text);
            return 1;
        }

        /// <summary>Equal values (an enum, a struct) share one id; other objects are kept by reference.</summary>
        class CompareObject : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y)
            {
                return x.GetType().IsValueType ? x.Equals(y) : ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return obj.GetType().IsValueType ? obj.GetHashCode() : RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
