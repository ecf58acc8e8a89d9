/*
 * Lets Lua create SydaVelPlayListener objects and call their four playback callbacks. Each wrapper
 * checks the exact argument count, casts every slot to the C# parameter type and forwards the
 * call. Slot 1 is always the listener, so callbacks are made with colon syntax, while New must be
 * called with dot syntax.
 */
using System;
using LuaInterface;
using UnityEngine;
using gotye;

/// <summary>
/// Lua binding for SydaVelPlayListener, a plain C# object. Lua creates one with New and can invoke
/// its playback callbacks directly.
/// </summary>
public class SydaVelPlayListenerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SydaVelPlayListener), typeof(System.Object));
		L.RegFunction("onPlayStart", new LuaCSFunction(onPlayStart));
		L.RegFunction("onPlaying", new LuaCSFunction(onPlaying));
		L.RegFunction("onPlayStop", new LuaCSFunction(onPlayStop));
		L.RegFunction("onPlayStartReal", new LuaCSFunction(onPlayStartReal));
		L.RegFunction("New", _CreateSydaVelPlayListener);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSydaVelPlayListener(IntPtr L)
	{
		try
		{
			// Inside a C function, lua_gettop gives the number of values on the stack, which is
			// exactly the number of arguments passed to New.
			int count = LuaDLL.lua_gettop(L);

			// Only the no-argument constructor is exposed. Any argument raises an error, including
			// the class table passed by a colon call such as SydaVelPlayListener:New().
			if (count == 0)
			{
				SydaVelPlayListener obj = new SydaVelPlayListener();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises the error directly, so a call with arguments never returns a
				// listener.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SydaVelPlayListener.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onPlayStart(IntPtr L)
	{
		try
		{
			// Three slots are read: listener, status code and message. The status code is read
			// with CheckObject like the other objects, not as a Lua number.
			ToLua.CheckArgsCount(L, 3);
			SydaVelPlayListener obj = (SydaVelPlayListener)ToLua.CheckObject(L, 1, typeof(SydaVelPlayListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeMessage arg1 = (gotye.GotyeMessage)ToLua.CheckObject(L, 3, typeof(gotye.GotyeMessage));
			obj.onPlayStart(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onPlaying(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelPlayListener obj = (SydaVelPlayListener)ToLua.CheckObject(L, 1, typeof(SydaVelPlayListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			// The third argument is a Lua number truncated to int, so 3.7 is passed as 3.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.onPlaying(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onPlayStop(IntPtr L)
	{
		try
		{
			// onPlayStop takes no arguments beyond the listener, hence a count of 1.
			ToLua.CheckArgsCount(L, 1);
			SydaVelPlayListener obj = (SydaVelPlayListener)ToLua.CheckObject(L, 1, typeof(SydaVelPlayListener));
			obj.onPlayStop();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onPlayStartReal(IntPtr L)
	{
		try
		{
			// Four slots are read: listener, status code, room and user, in that order. A caller
			// passing them in a different order fails the CheckObject type checks.
			ToLua.CheckArgsCount(L, 4);
			SydaVelPlayListener obj = (SydaVelPlayListener)ToLua.CheckObject(L, 1, typeof(SydaVelPlayListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeRoom arg1 = (gotye.GotyeRoom)ToLua.CheckObject(L, 3, typeof(gotye.GotyeRoom));
			gotye.GotyeUser arg2 = (gotye.GotyeUser)ToLua.CheckObject(L, 4, typeof(gotye.GotyeUser));
			obj.onPlayStartReal(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// The fallback matches the manager binding: nil is pushed when ToObject finds no object in
		// slot 1.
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
