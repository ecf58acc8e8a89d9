using System.IO;
using System.Security.Cryptography;
using UnityEngine;

namespace LuaFramework {
    public static class Util {
        /// <summary>
        /// 数据目录: the persistent data path plus the app's folder
        /// </summary>
        public static string DataPath {
            get { return Application.persistentDataPath + "/" + AppConst.AppName.ToLower() + "/"; }
        }

        /// <summary>
        /// 游戏包资源目录
        /// </summary>
        public static string AppContentPath() {
            return Application.streamingAssetsPath + "/";
        }

        public static string md5file(string file) {
            using (FileStream fs = File.OpenRead(file)) {
                return System.Convert.ToHexString(MD5.HashData(fs)).ToLower();
            }
        }

        /// <summary>
        /// Prefabs are blank placeholders here: an empty object of that name.
        /// </summary>
        public static GameObject LoadPrefab(string name) {
            return new GameObject(name);
        }

        /// <summary>
        /// Calls Lua's module.func; nothing while Lua is not up.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args) {
            LuaManager luaMgr = LuaManager.GetInstance();
            if (luaMgr == null || luaMgr.lua == null) return null;
            return luaMgr.CallFunction(module + "." + func, args);
        }

        public static void LogWarning(string str) {
            Debug.LogWarning(str);
        }

        public static void LogError(string str) {
            Debug.LogError(str);
        }
    }
}
