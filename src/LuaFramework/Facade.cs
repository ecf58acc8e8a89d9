/*
 * Keeps manager components added to one root object, keyed by their type, and handlers keyed by
 * command name. Building a facade sets the static Instance, so Instance is always the last one
 * built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// Holds the managers of the startup object and the commands sent by name.
    /// </summary>
    public class Facade {
        public static Facade Instance { get; private set; }

        GameObject root;
        Dictionary<Type, Manager> managers = new Dictionary<Type, Manager>();
        Dictionary<string, Action<object>> commands = new Dictionary<string, Action<object>>();

        public Facade(GameObject root) {
            this.root = root;
            Instance = this;
            commands["DispatchGameMessage"] = DispatchGameMessage;
        }

        public T AddManager<T>() where T : Manager {
            T manager = root.AddComponent<T>();
            // Adding the same type twice attaches a second component, and the map keeps only the
            // newer one.
            managers[typeof(T)] = manager;
            return manager;
        }

        public T GetManager<T>() where T : Manager {
            Manager manager;
            // An unregistered type leaves manager null, so the caller gets null.
            managers.TryGetValue(typeof(T), out manager);
            return (T)manager;
        }

        public void SendMessageCommand(string name, object body) {
            // An unknown name throws KeyNotFoundException.
            commands[name](body);
        }

        /// <summary>
        /// A game socket event (id, buffer) goes to Lua's NetworkGame.OnSocket.
        /// </summary>
        static void DispatchGameMessage(object body) {
            // Unboxing fails unless body is exactly this pair type.
            KeyValuePair<int, ByteBuffer> ev = (KeyValuePair<int, ByteBuffer>)body;
            Util.CallMethod("NetworkGame", "OnSocket", ev.Key, ev.Value);
        }
    }
}
