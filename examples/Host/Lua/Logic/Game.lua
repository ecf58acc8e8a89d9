-- The game's entry points that C# calls; each logs what it got.
Game = {}

function Game.OnInitOK() print("Game.OnInitOK") end
function Game.OnApplicationPause(isPause) print("Game.OnApplicationPause", isPause) end
function Game.OnApplicationFocus(isFocus) print("Game.OnApplicationFocus", isFocus) end
function Game.GameDownLoadEvent(gameName) print("Game.GameDownLoadEvent", gameName) end
function Game.OnHandleLog(text, stackTrace, logType) print("Game.OnHandleLog", text) end
function Game.OnTalkState(state) print("Game.OnTalkState", state) end
function Game.OnSDKHandle(...) print("Game.OnSDKHandle", ...) end
function Game.SetMediaMsgPlayData(...) print("Game.SetMediaMsgPlayData", ...) end
function Game.StopPlayMediaMsg() print("Game.StopPlayMediaMsg") end
