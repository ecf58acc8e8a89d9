// Plain stand-ins for three Lua C modules that no package serves here: pb, sproto.core and
// protobuf.c. Each opens as an empty module table, so that require finds them.
using System;

namespace LuaInterface
{
    public static partial class LuaDLL
    {
        public static int luaopen_pb(IntPtr L) { return EmptyModule(L); }

        public static int luaopen_sproto_core(IntPtr L) { return EmptyModule(L); }

        public static int luaopen_protobuf_c(IntPtr L) { return EmptyModule(L); }

        static int EmptyModule(IntPtr L)
        {
            lua_createtable(L, 0, 0);
            return 1;
        }
    }
}
