/*
 * Owns the game's LuaState. Awake creates the state, opens the native libraries, binds C# types
 * and registers Lua coroutine support. InitStart later adds the data-directory search path,
 * registers Lua bundles, starts the VM, runs Main.lua's Main function and attaches a LuaLooper.
 * DoFile and CallFunction forward into the state, and Close tears it down.
 */
using System.IO;
using UnityEngine;
using LuaInterface;


namespace LuaFramework
{
    public class LuaManager : LuaFramework.Manager
    {
        public LuaInterface.LuaState lua;
        private static LuaManager s_LuaManager = null;
        private LuaLoader loader;
        private LuaLooper loop;

        public static LuaManager GetInstance()
        {
            return s_LuaManager;
        }

        /// <summary>
        /// 初始化加载第三方库
        /// </summary>
        void Awake()
        {
            // Overwritten by each Awake, so a later LuaManager replaces an earlier one as the
            // instance GetInstance returns.
            s_LuaManager = this;
            loader = new LuaLoader();
            lua = new LuaInterface.LuaState();
            OpenLibs();
            // Resets the Lua stack to empty after opening libraries and before LuaBinder registers
            // types.
            lua.LuaSetTop(0);
            LuaBinder.Bind(lua);

            MyLuaAppend.Append_Tween();

            LuaCoroutine.Register(lua, this);
        }

        /// <summary>
        /// 启动Lua虚拟机
        /// </summary>
        public void InitStart()
        {
            // The search path and bundles must be registered before Start and Main.lua run. The
            // looper is added last, so Lua updates begin only after Main has been called.
            InitLuaPath();
            InitLuaBundle();
            this.lua.Start();    //启动LUAVM
            this.StartMain();
            this.StartLooper();
        }

        /// <summary>
        /// 启动LuaLooper,
        /// LuaLooper 驱动Lua Update
        /// </summary>
        void StartLooper()
        {
            loop = gameObject.AddComponent<LuaLooper>();
            loop.luaState = lua;
        }

        /// <summary>
        /// 启动Lua，因为lua端需要用到C#定义的类型和方法，
        /// 所以，必须先搭建C#的运行环境
        /// </summary>
        void StartMain()
        {
            lua.DoFile("Main.lua");

            LuaFunction main = lua.GetFunction("Main");
            main.Call();
            // The Main function reference is disposed right after the call, since it is not needed
            // again.
            main.Dispose();
            main = null;
        }

        /// <summary>
        /// 初始化LUA里的第三方库
        /// </summary>
        void OpenLibs()
        {
            lua.OpenLibs(LuaDLL.luaopen_pb);
            lua.OpenLibs(LuaDLL.luaopen_sproto_core);
            lua.OpenLibs(LuaDLL.luaopen_protobuf_c);
            lua.OpenLibs(LuaDLL.luaopen_lpeg);
            lua.OpenLibs(LuaDLL.luaopen_cjson);
            lua.OpenLibs(LuaDLL.luaopen_cjson_safe);
            lua.OpenLibs(LuaDLL.luaopen_bit);
            lua.OpenLibs(LuaDLL.luaopen_socket_core);
        }

        /// <summary>
        /// 初始化Lua代码加载路径
        /// </summary>
        void InitLuaPath()
        {
            lua.AddSearchPath(Util.DataPath + "lua");//添加搜索路径
        }

        /// <summary>
        /// 加载Lua代码包
        /// </summary>
        void InitLuaBundle()
        {
            // Bundles are read only when the loader uses zipped Lua; each non-empty line of
            // luaFiles.dat names one bundle.
            if (loader.beZip)
            {
                string luaPath = Util.DataPath + "luaFiles.dat";
                string[] luaBundles = File.ReadAllLines(luaPath);
                for (int i = 0; i < luaBundles.Length; i++)
                {
                    if (!string.IsNullOrEmpty(luaBundles[i]))
                    {
                        loader.AddBundle(luaBundles[i]);
                    }
                }
            }
        }

        public object[] DoFile(string filename)
        {
            return lua.DoFile(filename);
        }

        public object[] CallFunction(string funcName, params object[] args)
        {
            // Returns null when no global function with that name exists.
            LuaFunction func = lua.GetFunction(funcName);

            if (func != null)
            {
                return func.Call(args);
            }

            return null;
        }



        /// <summary>
        /// 主动清理
        /// </summary>
        public void LuaGC()
        {
            lua.LuaGC(LuaGCOptions.LUA_GCCOLLECT);
        }

        /// <summary>
        /// 离开关闭Lua所有资源。
        /// </summary>
        public void Close()
        {
            // Requires InitStart to have run, because loop is created only there. The looper is
            // destroyed before the state it drives is disposed.
            loop.Destroy();
            loop = null;

            lua.Dispose();
            lua = null;
            loader = null;
        }
    }
}
