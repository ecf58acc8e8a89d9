// Stand-in for the Unity engine's static services: Time, Application, Debug, Screen, GUI and
// GUILayout (which draw nothing and only keep the laid-out text), and the enums they use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, BackQuote = 96 }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Application
    {
        static string data = System.IO.Path.Combine(AppContext.BaseDirectory, "Data");

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// This path and the two below can be set here; in Unity they are read-only.
        /// </summary>
        public static string dataPath { get { return data; } set { data = value; } }
        public static string persistentDataPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Persistent");
        public static string streamingAssetsPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Data", "StreamingAssets");
        /// <summary>
        /// This can be set here and is LinuxPlayer unless something sets it; in Unity the platform
        /// is read-only and reports where the player runs.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This is always true here, even where Unity reports false outside play mode in the
        /// editor.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null) handler(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        static readonly object gate = new object();

        static void Write(object message, LogType type, string stackTrace = "")
        {
            string text = message == null ? "Null" : message.ToString();
            lock (gate) Console.WriteLine(stackTrace == "" ? text : text + "\n" + stackTrace);
            Application.Log(text, stackTrace, type);
        }

        public static void Log(object message) { Write(message, LogType.Log); }

        public static void LogWarning(object message) { Write(message, LogType.Warning); }

        public static void LogError(object message) { Write(message, LogType.Error); }

        public static void LogException(Exception exception)
        {
            Write(exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace ?? "");
        }
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
    }

    public static class GUILayout
    {
        public static void Label(string text) { Frames.guiText.Add(text); }
    }
}
