-- Run by LuaManager once the Lua state has started.
function Main()
	print("Main")
end
