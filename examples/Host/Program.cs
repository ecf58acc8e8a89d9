using System;
using System.IO;
using UnityEngine;

namespace Host {
    /// <summary>
    /// Plays the engine's part: points Application's paths at folders, creates the startup
    /// object carrying LuaFramework.Main and runs frames until Ctrl+C.
    /// </summary>
    class Program {
        static void Main(string[] args) {
            string root = AppContext.BaseDirectory;
            Application.dataPath = root;
            Application.streamingAssetsPath = Path.Combine(root, "StreamingAssets");
            Application.persistentDataPath = Path.Combine(root, "Persistent");
            if (args.Length > 0) LuaFramework.AppConst.WebUrl = args[0];

            bool stop = false;
            Console.CancelKeyPress += delegate (object sender, ConsoleCancelEventArgs e) {
                e.Cancel = true;
                stop = true;
            };
            GameObject startup = new GameObject("GameManager");
            startup.AddComponent<LuaFramework.Main>();
            Frames.Run(delegate { return stop; });
            UnityEngine.Object.Destroy(startup);
            Frames.Step();
        }
    }
}
