// Stand-in for Unity's bridge to the device's Java side (AndroidJavaObject, AndroidJavaClass): there
// is no Java here, so every call made on these objects is recorded and answers nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Stand-in only: each call made, in order, as ("javaName.method", arguments).</summary>
        public static readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

        internal readonly string javaName;

        internal AndroidJavaObject(string javaName) { this.javaName = javaName; }

        /// <summary>An object-typed static field reads as an object standing for that field; others as default.</summary>
        public T GetStatic<T>(string fieldName)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(javaName + "." + fieldName) : default(T);
        }

        public void Call(string methodName, params object[] args) { Calls.Add(new KeyValuePair<string, object[]>(javaName + "." + methodName, args)); }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
