-- The login server's network layer that C# starts and unloads.
Network = {}

function Network.Start() print("Network.Start") end
function Network.Unload() print("Network.Unload") end
