/*
 * Holds the switches and connection settings the framework reads. The const flags and names are
 * fixed when the code is built. The static fields can change at run time, as Program does with
 * WebUrl when it is given a first argument.
 */
using UnityEngine;

namespace LuaFramework {
    public class AppConst {
        public const bool isShowLoadTime = false;
        public const bool DebugMode = false;
        public const bool UpdateMode = true;
        public const bool LuaByteMode = false;
        public const bool LuaBundleMode = true;
        public const bool iUpdateMode = true;
        public const bool IsOpenPlatform = true;
        public const bool IsOpenSydaVelPlatform = true;
        public const int TimerInterval = 1;
        public const int GameFrameRate = 45;

        public const string AppName = "LuaFramework";
        public const string LuaTempDir = "Lua/";
        public const string ExtName = ".unity3d";
        public const string AppPrefix = AppName + "_";
        public const string WebDomainUrl = "127.0.0.1";
        public const string WebDownPort = "8000";

        public static int plaformVersion = 1;
        /// <summary>
        /// Built once from the two consts above. Assigning WebUrl replaces the whole base URL,
        /// while changing those consts needs a rebuild.
        /// </summary>
        public static string WebUrl = "http://" + WebDomainUrl + ":" + WebDownPort + "/";
        public static string UserId = string.Empty;
        /// <summary>
        /// SocketClient uses these for every kind except 1; kind 1 uses SocketGameAddress and
        /// SocketGamePort.
        /// </summary>
        public static string SocketAddress = "127.0.0.1";
        public static int SocketPort = 9000;
        public static string SocketGameAddress = "127.0.0.1";
        public static int SocketGamePort = 9001;

        public static string FrameworkRoot {
            // Reads Application.dataPath on every get, so the value follows whatever path the host
            // has set.
            get { return Application.dataPath + "/" + AppName; }
        }
    }
}
