/*
 * Binds SDKCallback into Lua, registered with MonoBehaviour as its base. Register declares the
 * class and its entries. Each static callback reads arguments from the Lua stack, calls the
 * matching C# member and returns how many results it pushed. Exceptions raised inside a call are
 * turned into Lua errors by toluaL_exception rather than escaping into native code.
 */
using System;
using LuaInterface;

public class SDKCallbackWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SDKCallback), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("InitCallback", new LuaCSFunction(InitCallback));
		L.RegFunction("OnInitResult", new LuaCSFunction(OnInitResult));
		L.RegFunction("OnLoginResult", new LuaCSFunction(OnLoginResult));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCallback(IntPtr L)
	{
		try
		{
			// InitCallback is static, so there is no instance slot: exactly zero arguments are
			// allowed, and the returned SDKCallback is pushed as the single result.
			ToLua.CheckArgsCount(L, 0);
			SDKCallback o = SDKCallback.InitCallback();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInitResult(IntPtr L)
	{
		try
		{
			// Slot 1 holds the instance, so three slots mean two string arguments; a wrong count
			// or a wrong type raises a Lua error.
			ToLua.CheckArgsCount(L, 3);
			SDKCallback obj = (SDKCallback)ToLua.CheckObject(L, 1, typeof(SDKCallback));
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.OnInitResult(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLoginResult(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SDKCallback obj = (SDKCallback)ToLua.CheckObject(L, 1, typeof(SDKCallback));
			string arg0 = ToLua.CheckString(L, 2);
			obj.OnLoginResult(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both slots are cast to UnityEngine.Object so that Unity's overloaded == runs, which
			// also treats a destroyed object as equal to null; a non-Object argument makes the
			// cast throw, and the catch below reports it.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}
}
