/*
 * Lets Lua create SydaVelUserListener objects and invoke the listener's ten callbacks directly,
 * each wrapper validating the stack and forwarding to the C# method. Every callback wrapper checks
 * an exact argument count and takes the listener from slot 1 and a GotyeStatusCode from slot 2. It
 * then reads a single GotyeUser, a List<GotyeUser>, or, in onSearchUserList, an int and two lists.
 * The callback wrappers push nothing and return 0; New pushes the new listener, and __tostring
 * pushes a string or nil. Failures in the argument checks or in the callbacks are caught and
 * raised as Lua errors.
 */
using System;
using LuaInterface;
using UnityEngine;
using gotye;
using System.Collections.Generic;

/// <summary>
/// Lua binding for SydaVelUserListener's callbacks about user details, profile changes, searches,
/// friends and blocked users. Every callback takes the listener in slot 1 and a status code in slot
/// 2.
/// </summary>
public class SydaVelUserListenerWrap
{
	/// <summary>
	/// New and __tostring pass the method group directly, which C# converts to LuaCSFunction
	/// implicitly, the same as the explicit wrappers.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SydaVelUserListener), typeof(System.Object));
		L.RegFunction("onGetUserDetail", new LuaCSFunction(onGetUserDetail));
		L.RegFunction("onModifyUserInfo", new LuaCSFunction(onModifyUserInfo));
		L.RegFunction("onSearchUserList", new LuaCSFunction(onSearchUserList));
		L.RegFunction("onAddFriend", new LuaCSFunction(onAddFriend));
		L.RegFunction("onGetFriendList", new LuaCSFunction(onGetFriendList));
		L.RegFunction("onAddBlocked", new LuaCSFunction(onAddBlocked));
		L.RegFunction("onRemoveFriend", new LuaCSFunction(onRemoveFriend));
		L.RegFunction("onRemoveBlocked", new LuaCSFunction(onRemoveBlocked));
		L.RegFunction("onGetBlockedList", new LuaCSFunction(onGetBlockedList));
		L.RegFunction("onGetProfile", new LuaCSFunction(onGetProfile));
		L.RegFunction("New", _CreateSydaVelUserListener);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSydaVelUserListener(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// As with the play listener, New accepts only an empty argument list.
			// SydaVelUserListener.New() works, and SydaVelUserListener:New() raises the ctor
			// error.
			if (count == 0)
			{
				SydaVelUserListener obj = new SydaVelUserListener();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SydaVelUserListener.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onGetUserDetail(IntPtr L)
	{
		try
		{
			// The count of 3 covers the listener, the status code and the user. A call with an
			// extra trailing argument fails the check even if the callback would not use it.
			ToLua.CheckArgsCount(L, 3);
			SydaVelUserListener obj = (SydaVelUserListener)ToLua.CheckObject(L, 1, typeof(SydaVelUserListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			obj.onGetUserDetail(arg0, arg1);
			// No result is returned to Lua; the callback's effects stay on the C# side.
			return 0;
		}
		catch (Exception e)
		{
			// A thrown exception, whether from a failed check or from the callback, becomes a Lua
			// error here.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onModifyUserInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelUserListener obj = (SydaVelUserListener)ToLua.CheckObject(L, 1, typeof(SydaVelUserListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			obj.onModifyUserInfo(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onSearchUserList(IntPtr L)
	{
		try
		{
			// Five slots are read: listener, status code, an integer and two user lists, in that
			// order.
			ToLua.CheckArgsCount(L, 5);
			SydaVelUserListener obj = (SydaVelUserListener)ToLua.CheckObject(L, 1, typeof(SydaVelUserListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			// The integer is a Lua number truncated toward zero, so 2.0 and 2.9 both arrive as 2.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			// CheckObject is asked for the List<GotyeUser> type itself, and this wrapper does no
			// conversion from a Lua table of users.
			System.Collections.Generic.List<gotye.GotyeUser> arg2 = (System.Collections.Generic.List<gotye.GotyeUser>)ToLua.CheckObject(L, 4, typeof(System.Collections.Generic.List<gotye.GotyeUser>));
			System.Collections.Generic.List<gotye.GotyeUser> arg3 = (System.Collections.Generic.List<gotye.GotyeUser>)ToLua.CheckObject(L, 5, typeof(System.Collections.Generic.List<gotye.GotyeUser>));
			obj.onSearchUserList(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onAddFriend(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelUserListener obj = (SydaVelUserListener)ToLua.CheckObject(L, 1, typeof(SydaVelUserListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			obj.onAddFriend(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onGetFriendList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelUserListener obj = (SydaVelUserListener)ToLua.CheckObject(L, 1, typeof(SydaVelUserListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			// The list is checked the same way as in onSearchUserList and is handed straight to
			// the callback.
			System.Collections.Generic.List<gotye.GotyeUser> arg1 = (System.Collections.Generic.List<gotye.GotyeUser>)ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.List<gotye.GotyeUser>));
			obj.onGetFriendList(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onAddBlocked(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelUserListener obj = (SydaVelUserListener)ToLua.CheckObject(L, 1, typeof(SydaVelUserListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			obj.onAddBlocked(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onRemoveFriend(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelUserListener obj = (SydaVelUserListener)ToLua.CheckObject(L, 1, typeof(SydaVelUserListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			obj.onRemoveFriend(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onRemoveBlocked(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelUserListener obj = (SydaVelUserListener)ToLua.CheckObject(L, 1, typeof(SydaVelUserListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			obj.onRemoveBlocked(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onGetBlockedList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelUserListener obj = (SydaVelUserListener)ToLua.CheckObject(L, 1, typeof(SydaVelUserListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			// The blocked list uses the same List<GotyeUser> check as onGetFriendList.
			System.Collections.Generic.List<gotye.GotyeUser> arg1 = (System.Collections.Generic.List<gotye.GotyeUser>)ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.List<gotye.GotyeUser>));
			obj.onGetBlockedList(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onGetProfile(IntPtr L)
	{
		try
		{
			// Like the other single-user callbacks, this one requires exactly three values.
			ToLua.CheckArgsCount(L, 3);
			SydaVelUserListener obj = (SydaVelUserListener)ToLua.CheckObject(L, 1, typeof(SydaVelUserListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			obj.onGetProfile(arg0, arg1);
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
		// Both branches push one value, so tostring on a listener always gets a result back.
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
