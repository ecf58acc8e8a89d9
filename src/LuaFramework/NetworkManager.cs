/*
 * Forwards start and unload to the Lua Network module. Both calls do nothing while Lua is not up.
 */
namespace LuaFramework {
    public class NetworkManager : Manager {
        public void OnInit() {
            Util.CallMethod("Network", "Start");
        }

        public void Unload() {
            Util.CallMethod("Network", "Unload");
        }
    }
}
