/*
 * Runs the given callback at once, on the caller's thread, with no loading done first.
 */
using System;

namespace LuaFramework {
    public class ResourceManager : Manager {
        public void initialize(Action func) {
            func();
        }
    }
}
