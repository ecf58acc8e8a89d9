/*
 * Exposes SydaVelLoginListener to Lua. Register binds onLogin, onLogout and onReconnecting plus
 * New and __tostring. Each event handler checks the exact stack size, reads the listener from slot
 * 1, forwards the typed values to the method of the same name and returns no results.
 */
using System;
using LuaInterface;

/// <summary>
/// This is the same glue for SydaVelLoginListener: three events plus New and __tostring, which
/// behave as in the group listener wrapper.
/// </summary>
public class SydaVelLoginListenerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SydaVelLoginListener), typeof(System.Object));
		L.RegFunction("onLogin", onLogin);
		L.RegFunction("onLogout", onLogout);
		L.RegFunction("onReconnecting", onReconnecting);
		L.RegFunction("New", _CreateSydaVelLoginListener);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	/// <summary>
	/// New accepts only an empty stack; any argument leads to luaL_throw with the ctor message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSydaVelLoginListener(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				SydaVelLoginListener obj = new SydaVelLoginListener();
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SydaVelLoginListener.New");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onLogin(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelLoginListener obj = (SydaVelLoginListener)ToLua.CheckObject(L, 1, typeof(SydaVelLoginListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			obj.onLogin(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The only handler here with two slots, listener and status code. A script that also passes a
	/// user fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onLogout(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SydaVelLoginListener obj = (SydaVelLoginListener)ToLua.CheckObject(L, 1, typeof(SydaVelLoginListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			obj.onLogout(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Three slots, listener, status and user, the same layout as onLogin.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onReconnecting(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelLoginListener obj = (SydaVelLoginListener)ToLua.CheckObject(L, 1, typeof(SydaVelLoginListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			obj.onReconnecting(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Pushes the object's text, or nil when slot 1 yields null, and returns one result.
	/// </summary>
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
