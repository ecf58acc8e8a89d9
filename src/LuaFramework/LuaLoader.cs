using LuaInterface;
using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// Reads Lua from the bundles named in luaFiles.dat when AppConst.LuaBundleMode is set.
    /// </summary>
    public class LuaLoader : LuaFileUtils {
        public LuaLoader() {
            beZip = AppConst.LuaBundleMode;
        }

        /// <summary>
        /// Loads a bundle ("lua/lua_logic.unity3d") from the data path as "lua_logic".
        /// </summary>
        public void AddBundle(string bundleName) {
            AssetBundle bundle = AssetBundle.LoadFromFile(Util.DataPath + bundleName.ToLower());
            if (bundle != null) {
                AddSearchBundle(bundleName.ToLower().Replace("lua/", "").Replace(AppConst.ExtName, ""), bundle);
            }
        }
    }
}
