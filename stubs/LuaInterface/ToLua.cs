// Stand-in for tolua's ToLua and TypeChecker: moving values between C# and the Lua stack as the
// wraps do. C# objects (enum values too) go to Lua as userdata; byte[] as a Lua string; Color as a
// table {r, g, b, a}. The Check* calls throw a LuaException that the wrap turns into a Lua error.
using System;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        public static void Push(IntPtr L, object o)
        {
            if (o == null || (o is UnityEngine.Object && (UnityEngine.Object)o == null)) LuaDLL.lua_pushnil(L);
            else if (o is string) LuaDLL.lua_pushstring(L, (string)o);
            else if (o is bool) LuaDLL.lua_pushboolean(L, (bool)o);
            else if (o is byte[]) LuaDLL.lua_pushlstring(L, (byte[])o, (UIntPtr)((byte[])o).Length);
            else if (o is LuaBaseRef) ((LuaBaseRef)o).Push(L);
            else if (o is Color)
            {
                Color c = (Color)o;
                LuaDLL.lua_createtable(L, 0, 4);
                SetNumber(L, "r", c.r);
                SetNumber(L, "g", c.g);
                SetNumber(L, "b", c.b);
                SetNumber(L, "a", c.a);
            }
            else if (o.GetType().IsPrimitive) LuaDLL.lua_pushnumber(L, Convert.ToDouble(o));
            else PushObject(L, o);
        }

        public static void PushObject(IntPtr L, object o)
        {
            if (o == null) LuaDLL.lua_pushnil(L);
            else LuaState.Get(L).PushObject(L, o);
        }

        /// <summary>The C# object of a userdata; null for anything else.</summary>
        public static object ToObject(IntPtr L, int idx)
        {
            if (LuaDLL.lua_type(L, idx) != LuaDLL.LUA_TUSERDATA) return null;
            return LuaState.Get(L).ToObject(L, Absolute(L, idx));
        }

        public static object ToVarObject(IntPtr L, int idx)
        {
            idx = Absolute(L, idx);
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaDLL.LUA_TNUMBER: return LuaDLL.lua_tonumber(L, idx);
                case LuaDLL.LUA_TSTRING: return ToString(L, idx);
                case LuaDLL.LUA_TBOOLEAN: return LuaDLL.lua_toboolean(L, idx);
                case LuaDLL.LUA_TUSERDATA: return ToObject(L, idx);
                case LuaDLL.LUA_TTABLE:
                case LuaDLL.LUA_TFUNCTION:
                    LuaState s = LuaState.Get(L);
                    LuaDLL.lua_pushvalue(L, idx);
                    int r = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
                    if (LuaDLL.lua_type(L, idx) == LuaDLL.LUA_TTABLE) return new LuaTable(s, r);
                    return new LuaFunction(s, r);
            }
            return null;
        }

        /// <summary>nil gives null; otherwise an object of the type, or a LuaException.</summary>
        public static object CheckObject(IntPtr L, int idx, Type type)
        {
            if (LuaDLL.lua_type(L, idx) == LuaDLL.LUA_TNIL) return null;
            object o = ToObject(L, idx);
            if (o != null && type.IsInstanceOfType(o)) return o;
            throw LuaDLL.TypeError(L, idx, type.Name);
        }

        /// <summary>As CheckObject; a destroyed engine object gives null.</summary>
        public static object CheckUnityObject(IntPtr L, int idx, Type type)
        {
            object o = CheckObject(L, idx, type);
            return o is UnityEngine.Object && (UnityEngine.Object)o == null ? null : o;
        }

        /// <summary>A table's r, g, b, a; anything else reads as a zero colour.</summary>
        public static Color ToColor(IntPtr L, int idx)
        {
            idx = Absolute(L, idx);
            if (LuaDLL.lua_type(L, idx) != LuaDLL.LUA_TTABLE) return new Color();
            return new Color(GetNumber(L, idx, "r"), GetNumber(L, idx, "g"), GetNumber(L, idx, "b"), GetNumber(L, idx, "a"));
        }

        public static string ToString(IntPtr L, int idx)
        {
            byte[] b = LuaDLL.lua_tobytes(L, idx);
            return b == null ? null : System.Text.Encoding.UTF8.GetString(b);
        }

        public static string CheckString(IntPtr L, int idx)
        {
            int t = LuaDLL.lua_type(L, idx);
            if (t == LuaDLL.LUA_TNIL) return null;
            if (t != LuaDLL.LUA_TSTRING && t != LuaDLL.LUA_TNUMBER) throw LuaDLL.TypeError(L, idx, "string");
            return ToString(L, idx);
        }

        public static byte[] CheckByteBuffer(IntPtr L, int idx)
        {
            int t = LuaDLL.lua_type(L, idx);
            if (t == LuaDLL.LUA_TNIL) return null;
            if (t != LuaDLL.LUA_TSTRING) throw LuaDLL.TypeError(L, idx, "byte[]");
            return LuaDLL.lua_tobytes(L, idx);
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        static int Absolute(IntPtr L, int idx) { return idx < 0 && idx > LuaDLL.LUA_REGISTRYINDEX ? LuaDLL.lua_gettop(L) + idx + 1 : idx; }

        static void SetNumber(IntPtr L, string key, double v)
        {
            LuaDLL.lua_pushstring(L, key);
            LuaDLL.lua_pushnumber(L, v);
            LuaDLL.lua_rawset(L, -3);
        }

        static float GetNumber(IntPtr L, int idx, string key)
        {
            LuaDLL.lua_pushstring(L, key);
            LuaDLL.lua_rawget(L, idx);
            float v = (float)LuaDLL.lua_tonumber(L, -1);
            LuaDLL.lua_settop(L, -2);
            return v;
        }
    }

    public static class TypeChecker
    {
        /// <summary>Whether the arguments from begin on match the types (nil matches any reference type).</summary>
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
                if (!CheckType(L, types[i], begin + i)) return false;
            return true;
        }

        static bool CheckType(IntPtr L, Type t, int idx)
        {
            int lt = LuaDLL.lua_type(L, idx);
            if (lt == LuaDLL.LUA_TNIL) return !t.IsValueType;
            if (t == typeof(string) || t == typeof(byte[])) return lt == LuaDLL.LUA_TSTRING;
            if (t == typeof(bool)) return lt == LuaDLL.LUA_TBOOLEAN;
            if (t.IsPrimitive) return lt == LuaDLL.LUA_TNUMBER;
            object o = ToLua.ToObject(L, idx);
            return t == typeof(object) || (o != null && t.IsInstanceOfType(o));
        }
    }
}
