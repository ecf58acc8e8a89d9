using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// The startup object's component: creates the facade and the managers on its object;
    /// GameManager's Start then runs extraction, update and the Lua start.
    /// </summary>
    public class Main : MonoBehaviour {
        void Awake() {
            Facade facade = new Facade(gameObject);
            facade.AddManager<ThreadManager>();
            facade.AddManager<ResourceManager>();
            facade.AddManager<LuaManager>();
            facade.AddManager<NetworkManager>();
            facade.AddManager<NetworkGameManager>();
            facade.AddManager<GameManager>();
        }
    }
}
