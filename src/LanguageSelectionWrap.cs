/// <summary>
/// Exposes LanguageSelection to Lua through ToLua: Register declares the class under MonoBehaviour
/// and binds three callbacks. Each callback reads its arguments from the Lua stack and returns how
/// many results it pushed.
/// </summary>
public class LanguageSelectionWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LanguageSelection), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Refresh", Refresh);
		// Lua's == on two userdata goes through UnityEngine.Object's overloaded ==, not plain
		// reference identity.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Refresh(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LanguageSelection obj = (LanguageSelection)LuaInterface.ToLua.CheckObject(L, 1, typeof(LanguageSelection));
			obj.Refresh();
			// Zero results, since Refresh returns nothing.
			return 0;
		}
		catch (System.Exception e)
		{
			// Turns the C# exception into a Lua error instead of letting it cross the native
			// callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			// A null object pushes nil, so one result is still returned.
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}
}
