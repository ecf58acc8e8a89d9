/// <summary>
/// Exposes UnityEngine.QueueMode to Lua as an enum table: Register binds read-only getters for two
/// members and an IntToEnum converter between BeginEnum and EndEnum. Each callback pushes one value
/// and returns 1, the count of Lua results.
/// </summary>
public class UnityEngine_QueueModeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.QueueMode));
		L.RegVar("CompleteOthers", get_CompleteOthers, null);
		L.RegVar("PlayNow", get_PlayNow, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CompleteOthers(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UnityEngine.QueueMode.CompleteOthers);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PlayNow(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (UnityEngine.QueueMode)2);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L)
	{
		// The double from Lua is truncated toward zero by the cast, so 1.9 becomes 1.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		UnityEngine.QueueMode o = (UnityEngine.QueueMode)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
