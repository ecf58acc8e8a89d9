// Stand-in for tolua's LuaState, LuaFunction and LuaTable over Debian's Lua 5.1. Every C#
// function handed to Lua goes through one native entry (Dispatch) and sits inside a Lua closure
// that raises the error a wrap returns, so no Lua error unwinds through a managed frame. Classes
// are tables that serve as the metatable of their objects' userdata: functions and constants are
// raw fields, variables live in ".get"/".set", and lookups walk ".base".
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        const string Boot = @"
local E, gc, log = ...
local rawget, rawset, rawequal, getmetatable, setmetatable = rawget, rawset, rawequal, getmetatable, setmetatable
local type, error, select, tostring, getinfo = type, error, select, tostring, debug.getinfo
local T = { ubox = setmetatable({}, { __mode = 'v' }), traceback = debug.traceback }
local function fail(msg)
    for l = 2, 50 do
        local i = getinfo(l, 'Sl')
        if not i then break end
        if i.source ~= '=tolua' and i.currentline > 0 then msg = i.short_src .. ':' .. i.currentline .. ': ' .. msg break end
    end
    error(msg, 0)
end
local function chk(...)
    if rawequal((...), E) then fail(tostring((select(2, ...)))) end
    return ...
end
function T.wrap(f) return function(...) return chk(f(...)) end end
local function index(o, k)
    local c = getmetatable(o)
    while c do
        local v = rawget(c, k)
        if v ~= nil then return v end
        v = rawget(c, '.get')[k]
        if v then return v(o) end
        c = rawget(c, '.base')
    end
end
local function newindex(o, k, v)
    local c = getmetatable(o)
    while c do
        local s = rawget(c, '.set')[k]
        if s then return s(o, v) end
        if rawget(c, '.get')[k] then fail(rawget(c, '.name') .. '.' .. tostring(k) .. ' is read-only') end
        c = rawget(c, '.base')
    end
    if type(o) ~= 'table' then fail('field or property ' .. tostring(k) .. ' does not exist') end
    rawset(o, k, v)
end
function T.class(name, t)
    if type(t) ~= 'table' then t = {} end
    t['.get'], t['.set'], t['.name'], t.__index, t.__newindex, t.__gc = {}, {}, name, index, newindex, gc
    return setmetatable(t, t)
end
function T.find(name)
    local v = _G
    for k in name:gmatch('[^%.]+') do
        if type(v) ~= 'table' then return nil end
        v = v[k]
    end
    return v
end
function T.preload(name, f) package.preload[name] = f end
function T.loader(f) table.insert(package.loaders, 2, f) end
log = T.wrap(log)
function print(...)
    local t = {}
    for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end
    log(table.concat(t, '\t'))
end
return T";

        static readonly LuaCSFunction dispatch = Dispatch;
        static readonly IntPtr entry = Marshal.GetFunctionPointerForDelegate(dispatch);
        // The entry's address doubles as the error marker: a light userdata no other code pushes.
        internal static readonly IntPtr ErrorMarker = entry;
        static List<LuaCSFunction> funcs = new List<LuaCSFunction>();
        static Dictionary<LuaCSFunction, int> funcIds = new Dictionary<LuaCSFunction, int>();
        static Dictionary<int, LuaState> states = new Dictionary<int, LuaState>();
        static int stateCount;

        internal IntPtr L;
        int id, tRef, wrapRef, uboxRef, tracebackRef, nextObject;
        Dictionary<Type, int> metaRefs = new Dictionary<Type, int>();
        Dictionary<int, object> objects = new Dictionary<int, object>();
        Dictionary<object, int> objectIds = new Dictionary<object, int>(new SameObject());

        public LuaState()
        {
            L = LuaDLL.luaL_newstate();
            LuaDLL.luaL_openlibs(L);
            id = ++stateCount;
            states[id] = this;
            LuaDLL.lua_pushnumber(L, id);
            LuaDLL.lua_setfield(L, LuaDLL.LUA_REGISTRYINDEX, "tolua_state");
            byte[] code = Encoding.UTF8.GetBytes(Boot);
            LuaDLL.luaL_loadbuffer(L, code, (UIntPtr)code.Length, "=tolua");
            LuaDLL.lua_pushlightuserdata(L, ErrorMarker);
            PushFunction(Collect, false);
            PushFunction(Log, false);
            if (LuaDLL.lua_pcall(L, 3, 1, 0) != 0) throw new LuaException(ToLua.ToString(L, -1));
            tRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
            wrapRef = FieldRef("wrap");
            uboxRef = FieldRef("ubox");
            tracebackRef = FieldRef("traceback");
            MetaRef(typeof(object), "object", 0);
            PushT("loader");
            PushFunction(Loader, true);
            PCall(1, 0);
            if (!LuaFileUtils.Instance.beZip)
            {
                AddSearchPath(LuaConst.luaDir);
                AddSearchPath(LuaConst.toluaDir);
            }
        }

        /// <summary>Makes a Lua C module (a luaopen_ function of LuaDLL) available to require under its name.</summary>
        public void OpenLibs(LuaCSFunction open)
        {
            // The module is only put in package.preload and opened by the first require; tolua's
            // OpenLibs calls the open function at once.
            MethodInfo m = open.Method;
            PushT("preload");
            LuaDLL.lua_pushstring(L, m.Name.Substring("luaopen_".Length).Replace('_', '.'));
            DllImportAttribute lib = m.GetCustomAttribute<DllImportAttribute>();
            if (lib != null) LuaDLL.lua_pushcclosure(L, NativeLibrary.GetExport(NativeLibrary.Load(lib.Value), m.Name), 0);
            else PushFunction(open, true);
            PCall(2, 0);
        }

        public void LuaSetTop(int newTop) { LuaDLL.lua_settop(L, newTop); }

        /// <summary>tolua loads its Lua-side libraries here; this runtime has set up all it needs in the constructor.</summary>
        public void Start() { }

        /// <summary>
        /// A relative path is accepted here; tolua's AddSearchPath throws a LuaException for a path
        /// that is not rooted.
        /// </summary>
        public void AddSearchPath(string fullPath) { LuaFileUtils.Instance.AddSearchPath(fullPath + "/?.lua"); }

        public object[] DoFile(string fileName)
        {
            byte[] code = LuaFileUtils.Instance.ReadFile(fileName);
            if (code == null) throw new LuaException("cannot open " + fileName);
            return Run(code, "@" + (fileName.EndsWith(".lua") ? fileName : fileName + ".lua"));
        }

        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            return Run(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        /// <summary>The function at a global name, or a dotted path such as "Game.OnInitOK"; null if there is none.</summary>
        public LuaFunction GetFunction(string name)
        {
            PushT("find");
            LuaDLL.lua_pushstring(L, name);
            PCall(1, 1);
            if (LuaDLL.lua_type(L, -1) == LuaDLL.LUA_TFUNCTION) return new LuaFunction(this, LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX));
            LuaDLL.lua_settop(L, -2);
            return null;
        }

        public void LuaGC(LuaGCOptions what) { LuaDLL.lua_gc(L, (int)what, 0); }

        public void Dispose()
        {
            if (L == IntPtr.Zero) return;
            LuaDLL.lua_close(L);
            states.Remove(id);
            L = IntPtr.Zero;
        }

        public void BeginModule(string name)
        {
            if (name == null)
            {
                LuaDLL.lua_pushvalue(L, LuaDLL.LUA_GLOBALSINDEX);
                return;
            }
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_rawget(L, -2);
            if (LuaDLL.lua_type(L, -1) == LuaDLL.LUA_TTABLE) return;
            LuaDLL.lua_settop(L, -2);
            LuaDLL.lua_createtable(L, 0, 0);
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_rawset(L, -4);
        }

        public void EndModule() { LuaDLL.lua_settop(L, -2); }

        /// <summary>Puts the class table in the current module under name (the type's name by default) and makes it current.</summary>
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            name = name ?? t.Name;
            int r = MetaRef(t, name, LuaDLL.lua_gettop(L));
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, r);
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, r);
            if (baseType != null)
            {
                LuaDLL.lua_pushstring(L, ".base");
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, MetaRef(baseType, baseType.Name, 0));
                LuaDLL.lua_rawset(L, -3);
            }
        }

        public void EndClass() { LuaDLL.lua_settop(L, -2); }

        public void BeginEnum(Type t) { BeginClass(t, null); }

        public void EndEnum() { LuaDLL.lua_settop(L, -2); }

        public void RegFunction(string name, LuaCSFunction func)
        {
            LuaDLL.lua_pushstring(L, name);
            PushFunction(func, true);
            LuaDLL.lua_rawset(L, -3);
        }

        /// <summary>A variable of the current class; with a null setter, assigning it raises a Lua error.</summary>
        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            SetAccessor(".get", name, get);
            if (set != null) SetAccessor(".set", name, set);
        }

        public void RegConstant(string name, double d)
        {
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_pushnumber(L, d);
            LuaDLL.lua_rawset(L, -3);
        }

        void SetAccessor(string table, string name, LuaCSFunction f)
        {
            LuaDLL.lua_pushstring(L, table);
            LuaDLL.lua_rawget(L, -2);
            LuaDLL.lua_pushstring(L, name);
            PushFunction(f, true);
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_settop(L, -2);
        }

        /// <summary>The class table of a type, made empty (or from the module's table of that name) the first time.</summary>
        int MetaRef(Type t, string name, int module)
        {
            int r;
            if (metaRefs.TryGetValue(t, out r)) return r;
            PushT("class");
            LuaDLL.lua_pushstring(L, name);
            if (module == 0) LuaDLL.lua_pushnil(L);
            else
            {
                LuaDLL.lua_pushstring(L, name);
                LuaDLL.lua_rawget(L, module);
            }
            PCall(2, 1);
            return metaRefs[t] = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        }

        void PushT(string name)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, tRef);
            LuaDLL.lua_getfield(L, -1, name);
            LuaDLL.lua_remove(L, -2);
        }

        int FieldRef(string name)
        {
            PushT(name);
            return LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        }

        /// <summary>Pushes a C# function as a Lua function; wrapped, the error it returns is raised in Lua.</summary>
        void PushFunction(LuaCSFunction f, bool wrap)
        {
            int i;
            if (!funcIds.TryGetValue(f, out i))
            {
                i = funcs.Count;
                funcs.Add(f);
                funcIds[f] = i;
            }
            if (wrap) LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, wrapRef);
            LuaDLL.lua_pushnumber(L, i);
            LuaDLL.lua_pushcclosure(L, entry, 1);
            if (wrap) PCall(1, 1);
        }

        /// <summary>lua_pcall with a traceback; a Lua error becomes a LuaException.</summary>
        internal void PCall(int nargs, int nresults)
        {
            int fn = LuaDLL.lua_gettop(L) - nargs;
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, tracebackRef);
            LuaDLL.lua_insert(L, fn);
            int status = LuaDLL.lua_pcall(L, nargs, nresults, fn);
            LuaDLL.lua_remove(L, fn);
            if (status == 0) return;
            string msg = ToLua.ToString(L, -1);
            LuaDLL.lua_settop(L, -2);
            throw new LuaException(msg);
        }

        object[] Run(byte[] code, string chunkName)
        {
            int top = LuaDLL.lua_gettop(L);
            if (LuaDLL.luaL_loadbuffer(L, code, (UIntPtr)code.Length, chunkName) != 0)
            {
                string msg = ToLua.ToString(L, -1);
                LuaDLL.lua_settop(L, top);
                throw new LuaException(msg);
            }
            PCall(0, LuaDLL.LUA_MULTRET);
            return Results(top);
        }

        internal object[] Results(int top)
        {
            object[] r = new object[LuaDLL.lua_gettop(L) - top];
            for (int i = 0; i < r.Length; i++) r[i] = ToLua.ToVarObject(L, top + i + 1);
            LuaDLL.lua_settop(L, top);
            return r;
        }

        internal static LuaState Get(IntPtr L)
        {
            LuaDLL.lua_getfield(L, LuaDLL.LUA_REGISTRYINDEX, "tolua_state");
            int key = (int)LuaDLL.lua_tonumber(L, -1);
            LuaDLL.lua_settop(L, -2);
            LuaState s;
            states.TryGetValue(key, out s);
            return s;
        }

        /// <summary>Pushes the object's userdata (one per object while Lua holds it), with the class table of its type or nearest base.</summary>
        internal void PushObject(IntPtr L, object o)
        {
            int n, r;
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, uboxRef);
            if (objectIds.TryGetValue(o, out n))
            {
                LuaDLL.lua_rawgeti(L, -1, n);
                if (LuaDLL.lua_type(L, -1) == LuaDLL.LUA_TUSERDATA)
                {
                    LuaDLL.lua_remove(L, -2);
                    return;
                }
                LuaDLL.lua_settop(L, -2);
            }
            n = ++nextObject;
            objects[n] = o;
            objectIds[o] = n;
            Marshal.WriteInt32(LuaDLL.lua_newuserdata(L, (UIntPtr)4), n);
            Type t = o.GetType();
            while (!metaRefs.TryGetValue(t, out r)) t = t.BaseType;
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, r);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_rawseti(L, -3, n);
            LuaDLL.lua_remove(L, -2);
        }

        /// <summary>The object behind a userdata at an absolute index; null for a userdata that is not one of ours.</summary>
        internal object ToObject(IntPtr L, int idx)
        {
            if (LuaDLL.lua_getmetatable(L, idx) == 0) return null;
            LuaDLL.lua_pushstring(L, ".get");
            LuaDLL.lua_rawget(L, -2);
            bool ours = LuaDLL.lua_type(L, -1) == LuaDLL.LUA_TTABLE;
            LuaDLL.lua_settop(L, -3);
            object o = null;
            if (ours) objects.TryGetValue(Marshal.ReadInt32(LuaDLL.lua_touserdata(L, idx)), out o);
            return o;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Dispatch(IntPtr L)
        {
            try
            {
                return funcs[(int)LuaDLL.lua_tonumber(L, LuaDLL.LUA_GLOBALSINDEX - 1)](L);
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        static int Collect(IntPtr L)
        {
            LuaState s = Get(L);
            int n = Marshal.ReadInt32(LuaDLL.lua_touserdata(L, 1)), cur;
            object o;
            if (s == null || !s.objects.TryGetValue(n, out o)) return 0;
            s.objects.Remove(n);
            if (s.objectIds.TryGetValue(o, out cur) && cur == n) s.objectIds.Remove(o);
            return 0;
        }

        static int Log(IntPtr L)
        {
            UnityEngine.Debug.Log(ToLua.ToString(L, 1));
            return 0;
        }

        /// <summary>package.loaders entry: require "a.b" reads a/b.lua through LuaFileUtils.</summary>
        static int Loader(IntPtr L)
        {
            string name = ToLua.ToString(L, 1).Replace('.', '/');
            byte[] code = LuaFileUtils.Instance.ReadFile(name);
            if (code == null)
            {
                LuaDLL.lua_pushstring(L, "\n\tno file '" + name + ".lua' in LuaFileUtils");
                return 1;
            }
            if (LuaDLL.luaL_loadbuffer(L, code, (UIntPtr)code.Length, "@" + name + ".lua") == 0) return 1;
            return LuaDLL.luaL_throw(L, ToLua.ToString(L, -1));
        }

        /// <summary>Objects by reference; boxed values (enums) by value, so one enum value is one userdata.</summary>
        class SameObject : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return a.GetType().IsValueType ? a.Equals(b) : ReferenceEquals(a, b); }

            public int GetHashCode(object o) { return o.GetType().IsValueType ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o); }
        }
    }

    public class LuaBaseRef : IDisposable
    {
        internal LuaState state;
        internal int reference;

        internal LuaBaseRef(LuaState state, int reference)
        {
            this.state = state;
            this.reference = reference;
        }

        internal void Push(IntPtr L) { LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, reference); }

        public void Dispose()
        {
            if (reference != 0 && state.L != IntPtr.Zero) LuaDLL.luaL_unref(state.L, LuaDLL.LUA_REGISTRYINDEX, reference);
            reference = 0;
        }
    }

    /// <summary>
    /// This is only a registry handle with Dispose; tolua's LuaTable also reads and writes fields
    /// through string and int indexers.
    /// </summary>
    public class LuaTable : LuaBaseRef
    {
        internal LuaTable(LuaState state, int reference) : base(state, reference) { }
    }

    /// <summary>
    /// Only Call is offered; tolua's LuaFunction also has the BeginPCall, Push, PCall and EndPCall
    /// sequence and generic Invoke overloads.
    /// </summary>
    public class LuaFunction : LuaBaseRef
    {
        internal LuaFunction(LuaState state, int reference) : base(state, reference) { }

        /// <summary>Calls the function; its results come back as numbers (double), strings, bools, C# objects, LuaTable and LuaFunction.</summary>
        public object[] Call(params object[] args)
        {
            IntPtr L = state.L;
            int top = LuaDLL.lua_gettop(L);
            Push(L);
            int n = args == null ? 0 : args.Length;
            for (int i = 0; i < n; i++) ToLua.Push(L, args[i]);
            state.PCall(n, LuaDLL.LUA_MULTRET);
            return state.Results(top);
        }
    }
}
