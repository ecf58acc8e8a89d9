/*
 * Gives Lua a static way to reach the NetworkGameManager held by the facade.
 */
namespace LuaFramework {
    public static class LuaHelper {
        public static NetworkGameManager GetNetGameManager() {
            return Facade.Instance.GetManager<NetworkGameManager>();
        }
    }
}
