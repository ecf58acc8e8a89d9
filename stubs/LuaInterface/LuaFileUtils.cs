// Stand-in for tolua's LuaFileUtils: finds Lua files on its search paths ("dir/?.lua") or, with
// beZip, in the AssetBundles added to it, named as tolua names them: "a/b/c.lua" is the asset
// "c.lua.bytes" of the bundle "lua_a_b", a top-level file one of the bundle "lua".
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace LuaInterface
{
    public class LuaFileUtils
    {
        protected static LuaFileUtils instance;
        public bool beZip = false;
        protected List<string> searchPaths = new List<string>();
        protected Dictionary<string, AssetBundle> zipMap = new Dictionary<string, AssetBundle>();

        public static LuaFileUtils Instance
        {
            get
            {
                if (instance == null) instance = new LuaFileUtils();
                return instance;
            }
        }

        public LuaFileUtils() { instance = this; }

        public void AddSearchPath(string path)
        {
            if (!searchPaths.Contains(path)) searchPaths.Add(path);
        }

        public void AddSearchBundle(string name, AssetBundle bundle) { zipMap[name] = bundle; }

        public string FindFile(string fileName)
        {
            if (fileName.EndsWith(".lua")) fileName = fileName.Substring(0, fileName.Length - 4);
            foreach (string path in searchPaths)
            {
                string fullPath = path.Replace("?", fileName);
                if (File.Exists(fullPath)) return fullPath;
            }
            return null;
        }

        public virtual byte[] ReadFile(string fileName)
        {
            if (beZip) return ReadZipFile(fileName);
            string path = FindFile(fileName);
            return path == null ? null : File.ReadAllBytes(path);
        }

        byte[] ReadZipFile(string fileName)
        {
            string zipName = "lua";
            int pos = fileName.LastIndexOf('/');
            if (pos > 0)
            {
                zipName += "_" + fileName.Substring(0, pos).ToLower().Replace('/', '_');
                fileName = fileName.Substring(pos + 1);
            }
            if (!fileName.EndsWith(".lua")) fileName += ".lua";
            AssetBundle zip;
            if (!zipMap.TryGetValue(zipName, out zip)) return null;
            TextAsset code = zip.LoadAsset<TextAsset>(fileName + ".bytes");
            return code == null ? null : code.bytes;
        }
    }
}
