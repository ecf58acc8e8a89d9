/*
 * Registers LuaFramework.LuaHelper for Lua with a single static function, which returns
 * LuaHelper.GetNetGameManager's NetworkGameManager as its one result.
 */
using System;
using LuaInterface;

public class LuaFramework_LuaHelperWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.LuaHelper), null);
		L.RegFunction("GetNetGameManager", new LuaCSFunction(GetNetGameManager));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNetGameManager(IntPtr L)
	{
		try
		{
			// Zero arguments are required, so call it with a dot, not a colon.
			ToLua.CheckArgsCount(L, 0);
			LuaFramework.NetworkGameManager o = LuaFramework.LuaHelper.GetNetGameManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
