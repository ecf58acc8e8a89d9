-- The game socket's layer: NetworkGameManager's events arrive in OnSocket.
NetworkGame = {}

function NetworkGame.Start() print("NetworkGame.Start") end
function NetworkGame.Unload() print("NetworkGame.Unload") end
function NetworkGame.OnSocket(id, buffer) print("NetworkGame.OnSocket", id) end
