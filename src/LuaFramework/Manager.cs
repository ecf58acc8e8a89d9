/*
 * Base class for the managers. Each property looks its manager up through Facade.Instance on every
 * access and caches nothing, so the lookup only finds managers that Main's Awake has already
 * added.
 */
using UnityEngine;

namespace LuaFramework {
    public class Manager : MonoBehaviour {
        protected Facade facade { get { return Facade.Instance; } }
        protected ThreadManager ThreadManager { get { return facade.GetManager<ThreadManager>(); } }
        protected ResourceManager ResManager { get { return facade.GetManager<ResourceManager>(); } }
        protected LuaManager LuaManager { get { return facade.GetManager<LuaManager>(); } }
        protected NetworkManager NetManager { get { return facade.GetManager<NetworkManager>(); } }
        protected NetworkGameManager NetGameManager { get { return facade.GetManager<NetworkGameManager>(); } }
    }
}
