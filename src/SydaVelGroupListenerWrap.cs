/*
 * Exposes SydaVelGroupListener to Lua scripts. Register builds a Lua class table for the type and
 * binds each event name, plus New and __tostring, to a static handler here. Every event handler
 * follows one pattern: check the exact stack size, read the listener from slot 1 and typed values
 * from the following slots, call the listener's method of the same name, and return 0 because
 * nothing is pushed back. An exception raised while reading or calling is caught and handed to
 * toluaL_exception, so the failure reaches the calling script as a Lua error. The handlers keep no
 * state of their own; each call works only on the stack it receives.
 */
using System;
using LuaInterface;

/// <summary>
/// Glue between Lua scripts and SydaVelGroupListener. Each static method unpacks one script call
/// from the Lua stack and forwards it to the listener instance found in slot 1.
/// </summary>
public class SydaVelGroupListenerWrap
{
	/// <summary>
	/// BeginClass opens the class table with System.Object as its base, and every RegFunction until
	/// EndClass attaches to that table, so new entries belong between those two calls. The string
	/// names are what scripts call, so renaming one breaks every script that uses the old name.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SydaVelGroupListener), typeof(System.Object));
		L.RegFunction("onCreateGroup", onCreateGroup);
		L.RegFunction("onJoinGroup", onJoinGroup);
		L.RegFunction("onLeaveGroup", onLeaveGroup);
		L.RegFunction("onDismissGroup", onDismissGroup);
		L.RegFunction("onKickoutGroupMember", onKickoutGroupMember);
		L.RegFunction("onGetGroupList", onGetGroupList);
		L.RegFunction("onGetGroupDetail", onGetGroupDetail);
		L.RegFunction("onGetGroupMemberList", onGetGroupMemberList);
		L.RegFunction("onSearchGroupList", onSearchGroupList);
		L.RegFunction("onModifyGroupInfo", onModifyGroupInfo);
		L.RegFunction("onChangeGroupOwner", onChangeGroupOwner);
		L.RegFunction("onUserJoinGroup", onUserJoinGroup);
		L.RegFunction("onUserLeaveGroup", onUserLeaveGroup);
		L.RegFunction("onUserDismissGroup", onUserDismissGroup);
		L.RegFunction("onUserKickedFromGroup", onUserKickedFromGroup);
		L.RegFunction("onSendNotify", onSendNotify);
		L.RegFunction("onReceiveNotify", onReceiveNotify);
		L.RegFunction("New", _CreateSydaVelGroupListener);
		L.RegFunction("__tostring", Lua_ToString);
		L.EndClass();
	}

	/// <summary>
	/// Backs SydaVelGroupListener.New() in Lua. Only a call with an empty stack builds a listener,
	/// pushes it and returns 1 for that single result; any argument, for example New(5), makes
	/// count 1 and takes the luaL_throw path with the ctor message. The MonoPInvokeCallback
	/// attribute lets the method serve as a native callback under ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSydaVelGroupListener(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				SydaVelGroupListener obj = new SydaVelGroupListener();
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SydaVelGroupListener.New");
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The count of 3 includes the listener itself. A script call listener:onCreateGroup(status,
	/// group) puts the listener in slot 1, the status in 2 and the group in 3. Passing 2 or 4
	/// values fails in CheckArgsCount before any slot is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onCreateGroup(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			// CheckObject tests the slot's value against the given type before the cast. A value
			// of another type makes it report an argument error, so the listener call below is not
			// reached.
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeGroup arg1 = (gotye.GotyeGroup)ToLua.CheckObject(L, 3, typeof(gotye.GotyeGroup));
			obj.onCreateGroup(arg0, arg1);
			// Nothing is pushed onto the stack, so the Lua call yields no results.
			return 0;
		}
		catch(Exception e)
		{
			// Turns the caught exception into a Lua error for the calling script; its return value
			// is what this handler hands back to Lua.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same three-slot layout as onCreateGroup: listener, status code, group.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onJoinGroup(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeGroup arg1 = (gotye.GotyeGroup)ToLua.CheckObject(L, 3, typeof(gotye.GotyeGroup));
			obj.onJoinGroup(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onLeaveGroup(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeGroup arg1 = (gotye.GotyeGroup)ToLua.CheckObject(L, 3, typeof(gotye.GotyeGroup));
			obj.onLeaveGroup(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onDismissGroup(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeGroup arg1 = (gotye.GotyeGroup)ToLua.CheckObject(L, 3, typeof(gotye.GotyeGroup));
			obj.onDismissGroup(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four slots: listener, status, group, and then the user in slot 4, so a script must pass all
	/// three values after the listener.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onKickoutGroupMember(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeGroup arg1 = (gotye.GotyeGroup)ToLua.CheckObject(L, 3, typeof(gotye.GotyeGroup));
			gotye.GotyeUser arg2 = (gotye.GotyeUser)ToLua.CheckObject(L, 4, typeof(gotye.GotyeUser));
			obj.onKickoutGroupMember(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 3 must hold a List&lt;GotyeGroup&gt; object, which is checked like the other slots
	/// before it is forwarded.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onGetGroupList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			System.Collections.Generic.List<gotye.GotyeGroup> arg1 = (System.Collections.Generic.List<gotye.GotyeGroup>)ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.List<gotye.GotyeGroup>));
			obj.onGetGroupList(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onGetGroupDetail(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeGroup arg1 = (gotye.GotyeGroup)ToLua.CheckObject(L, 3, typeof(gotye.GotyeGroup));
			obj.onGetGroupDetail(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The widest handler, with six slots: listener, status, group, a number in slot 4, then two
	/// user lists in slots 5 and 6. The lists reach the listener in that order as arg3 and arg4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onGetGroupMemberList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 6);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeGroup arg1 = (gotye.GotyeGroup)ToLua.CheckObject(L, 3, typeof(gotye.GotyeGroup));
			// luaL_checknumber raises an error for a value that is not a number. The cast to int
			// then drops any fraction toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			System.Collections.Generic.List<gotye.GotyeUser> arg3 = (System.Collections.Generic.List<gotye.GotyeUser>)ToLua.CheckObject(L, 5, typeof(System.Collections.Generic.List<gotye.GotyeUser>));
			System.Collections.Generic.List<gotye.GotyeUser> arg4 = (System.Collections.Generic.List<gotye.GotyeUser>)ToLua.CheckObject(L, 6, typeof(System.Collections.Generic.List<gotye.GotyeUser>));
			obj.onGetGroupMemberList(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Five slots: listener, status, a number in slot 3 and two group lists in slots 4 and 5.
	/// Compared with onGetGroupMemberList, the number sits one slot earlier because no group comes
	/// before it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onSearchGroupList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			// Same number handling as in onGetGroupMemberList: checked as a number, then truncated
			// to int.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			System.Collections.Generic.List<gotye.GotyeGroup> arg2 = (System.Collections.Generic.List<gotye.GotyeGroup>)ToLua.CheckObject(L, 4, typeof(System.Collections.Generic.List<gotye.GotyeGroup>));
			System.Collections.Generic.List<gotye.GotyeGroup> arg3 = (System.Collections.Generic.List<gotye.GotyeGroup>)ToLua.CheckObject(L, 5, typeof(System.Collections.Generic.List<gotye.GotyeGroup>));
			obj.onSearchGroupList(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onModifyGroupInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeGroup arg1 = (gotye.GotyeGroup)ToLua.CheckObject(L, 3, typeof(gotye.GotyeGroup));
			obj.onModifyGroupInfo(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four slots, laid out like onKickoutGroupMember: listener, status, group, user.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onChangeGroupOwner(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeGroup arg1 = (gotye.GotyeGroup)ToLua.CheckObject(L, 3, typeof(gotye.GotyeGroup));
			gotye.GotyeUser arg2 = (gotye.GotyeUser)ToLua.CheckObject(L, 4, typeof(gotye.GotyeUser));
			obj.onChangeGroupOwner(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Unlike the handlers above, the user-event handlers take no status code. Slot 2 holds the
	/// group and slot 3 the user.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onUserJoinGroup(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeGroup arg0 = (gotye.GotyeGroup)ToLua.CheckObject(L, 2, typeof(gotye.GotyeGroup));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			obj.onUserJoinGroup(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onUserLeaveGroup(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeGroup arg0 = (gotye.GotyeGroup)ToLua.CheckObject(L, 2, typeof(gotye.GotyeGroup));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			obj.onUserLeaveGroup(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onUserDismissGroup(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeGroup arg0 = (gotye.GotyeGroup)ToLua.CheckObject(L, 2, typeof(gotye.GotyeGroup));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			obj.onUserDismissGroup(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four slots, with two users after the group in slots 3 and 4. Swapping them in a script swaps
	/// arg1 and arg2 at the listener.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onUserKickedFromGroup(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeGroup arg0 = (gotye.GotyeGroup)ToLua.CheckObject(L, 2, typeof(gotye.GotyeGroup));
			gotye.GotyeUser arg1 = (gotye.GotyeUser)ToLua.CheckObject(L, 3, typeof(gotye.GotyeUser));
			gotye.GotyeUser arg2 = (gotye.GotyeUser)ToLua.CheckObject(L, 4, typeof(gotye.GotyeUser));
			obj.onUserKickedFromGroup(arg0, arg1, arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 3 holds a GotyeNotify rather than a group; otherwise this is the three-slot form with a
	/// status code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onSendNotify(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeNotify arg1 = (gotye.GotyeNotify)ToLua.CheckObject(L, 3, typeof(gotye.GotyeNotify));
			obj.onSendNotify(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same slot layout as onSendNotify: listener, status, notify.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onReceiveNotify(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SydaVelGroupListener obj = (SydaVelGroupListener)ToLua.CheckObject(L, 1, typeof(SydaVelGroupListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeNotify arg1 = (gotye.GotyeNotify)ToLua.CheckObject(L, 3, typeof(gotye.GotyeNotify));
			obj.onReceiveNotify(arg0, arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Registered as the __tostring metamethod, so Lua's tostring on a listener arrives here with
	/// the object in slot 1. ToObject reads the slot without a type argument. A non-null value is
	/// pushed as its ToString text and null pushes nil; either way exactly one result is returned.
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
