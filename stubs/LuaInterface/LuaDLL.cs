// Stand-in for tolua's LuaDLL: the Lua 5.1 C API as the wraps call it, over Debian's
// liblua5.1.so.0 (loaded RTLD_GLOBAL first, so that the Lua C modules resolve its symbols).
// The checks a wrap calls throw a LuaException; toluaL_exception and luaL_throw push the error
// behind a marker that the Lua closure around every registered function raises (see LuaState).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr luaState);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    /// <summary>
    /// Only the collect option is defined in this stub. tolua's LuaGCOptions also names the other
    /// lua_gc options, such as LUA_GCSTOP and LUA_GCCOUNT, with the Lua C API values.
    /// </summary>
    public enum LuaGCOptions { LUA_GCCOLLECT = 2 }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public static partial class LuaDLL
    {
        const string LIB = "liblua5.1.so.0";
        internal const int LUA_REGISTRYINDEX = -10000, LUA_GLOBALSINDEX = -10002, LUA_MULTRET = -1;
        internal const int LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TNUMBER = 3, LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7;
        static readonly string[] typeNames = { "no value", "nil", "boolean", "userdata", "number", "string", "table", "function", "userdata", "thread" };

        [DllImport("libdl.so.2")]
        static extern IntPtr dlopen(string file, int mode);

        static LuaDLL()
        {
            if (dlopen(LIB, 0x2 | 0x100) == IntPtr.Zero) throw new DllNotFoundException(LIB);   // RTLD_NOW | RTLD_GLOBAL
        }

        [DllImport(LIB)] internal static extern IntPtr luaL_newstate();
        [DllImport(LIB)] internal static extern void luaL_openlibs(IntPtr L);
        [DllImport(LIB)] internal static extern void lua_close(IntPtr L);
        [DllImport(LIB)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LIB)] internal static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LIB)] internal static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LIB)] internal static extern void lua_insert(IntPtr L, int idx);
        [DllImport(LIB)] internal static extern void lua_remove(IntPtr L, int idx);
        [DllImport(LIB)] internal static extern int lua_type(IntPtr L, int idx);
        [DllImport(LIB)] internal static extern int lua_isnumber(IntPtr L, int idx);
        [DllImport(LIB)] public static extern double lua_tonumber(IntPtr L, int idx);
        [DllImport(LIB)] internal static extern bool lua_toboolean(IntPtr L, int idx);
        [DllImport(LIB)] internal static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(LIB)] internal static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(LIB)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LIB)] public static extern void lua_pushboolean(IntPtr L, bool b);
        [DllImport(LIB)] internal static extern void lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(LIB)] internal static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(LIB)] internal static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
        [DllImport(LIB)] internal static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LIB)] internal static extern IntPtr lua_newuserdata(IntPtr L, UIntPtr size);
        [DllImport(LIB)] internal static extern int lua_getmetatable(IntPtr L, int idx);
        [DllImport(LIB)] internal static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(LIB)] internal static extern void lua_getfield(IntPtr L, int idx, string k);
        [DllImport(LIB)] internal static extern void lua_setfield(IntPtr L, int idx, string k);
        [DllImport(LIB)] internal static extern void lua_rawget(IntPtr L, int idx);
        [DllImport(LIB)] internal static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(LIB)] internal static extern void lua_rawgeti(IntPtr L, int idx, int n);
        [DllImport(LIB)] internal static extern void lua_rawseti(IntPtr L, int idx, int n);
        [DllImport(LIB)] internal static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LIB)] internal static extern void luaL_unref(IntPtr L, int t, int r);
        [DllImport(LIB)] internal static extern int luaL_loadbuffer(IntPtr L, byte[] buff, UIntPtr size, string name);
        [DllImport(LIB)] internal static extern int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc);
        [DllImport(LIB)] internal static extern int lua_gc(IntPtr L, int what, int data);

        // The Lua C modules that Debian serves; LuaState.OpenLibs puts them in package.preload.
        [DllImport("liblua5.1-lpeg.so.2")] public static extern int luaopen_lpeg(IntPtr L);
        [DllImport("liblua5.1-cjson.so.0")] public static extern int luaopen_cjson(IntPtr L);
        [DllImport("liblua5.1-cjson.so.0")] public static extern int luaopen_cjson_safe(IntPtr L);
        [DllImport("liblua5.1-bitop.so.0")] public static extern int luaopen_bit(IntPtr L);
        [DllImport("liblua5.1-socket.so.2")] public static extern int luaopen_socket_core(IntPtr L);

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) { lua_pushnil(L); return; }
            byte[] b = Encoding.UTF8.GetBytes(s);
            lua_pushlstring(L, b, (UIntPtr)b.Length);
        }

        internal static byte[] lua_tobytes(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            if (p == IntPtr.Zero) return null;
            byte[] b = new byte[(int)len];
            Marshal.Copy(p, b, 0, b.Length);
            return b;
        }

        internal static string TypeName(IntPtr L, int idx) { return typeNames[lua_type(L, idx) + 1]; }

        internal static LuaException TypeError(IntPtr L, int idx, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", idx, expected, TypeName(L, idx)));
        }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            if (lua_isnumber(L, idx) == 0) throw TypeError(L, idx, "number");
            return lua_tonumber(L, idx);
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LUA_TBOOLEAN) throw TypeError(L, idx, "boolean");
            return lua_toboolean(L, idx);
        }

        /// <summary>Pushes the error marker and the message; the Lua closure around the function raises it.</summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            // tolua's luaL_throw raises the error itself and does not return normally. This stub
            // only pushes two values and returns 2, so nothing is raised unless the caller returns
            // that count to the closure.
            lua_pushlightuserdata(L, LuaState.ErrorMarker);
            lua_pushstring(L, message);
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            return luaL_throw(L, msg ?? e.Message);
        }
    }
}
