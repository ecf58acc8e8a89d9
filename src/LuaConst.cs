/*
 * Static settings: two Lua script folders under Application.dataPath, one fixed absolute folder
 * path and a socket flag.
 */
using UnityEngine;

public static class LuaConst
{
	public static string luaDir = Application.dataPath + "/LuaFramework/Lua";			
	public static string toluaDir = Application.dataPath + "/LuaFramework/ToLua/Lua";   
	public static string zbsDir = "D:/ZeroBraneStudio/lualibs/mobdebug";                
	public static bool openLuaSocket = true;                                         
}
