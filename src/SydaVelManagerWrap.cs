/*
 * Exposes SydaVelManager to Lua through tolua. Register declares the class, its methods, the
 * equality and string metamethods, and five static fields as Lua variables. Each registered
 * function reads the Lua stack, calls the matching C# member and returns the count of values it
 * pushed back. Instance methods expect the manager object in slot 1, so Lua calls them with colon
 * syntax, while Logout is static and takes no arguments. The variable accessors read and write
 * static fields, so every manager seen from Lua shares one api, group, message, flag and group id.
 */
using System;
using LuaInterface;
using UnityEngine;
using gotye;

/// <summary>
/// Lua binding for SydaVelManager. Each method reads its arguments from the Lua stack, calls the C#
/// member, and returns how many values it pushed back to Lua.
/// </summary>
public class SydaVelManagerWrap
{
	/// <summary>
	/// Must run against a LuaState before Lua can reach these members. The strings registered
	/// between BeginClass and EndClass become the Lua-side names, so renaming one changes the Lua
	/// API without touching C#.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SydaVelManager), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Logon", new LuaCSFunction(Logon));
		L.RegFunction("Logout", new LuaCSFunction(Logout));
		L.RegFunction("ReqModifyUserInfo", new LuaCSFunction(ReqModifyUserInfo));
		L.RegFunction("CreateGroup", new LuaCSFunction(CreateGroup));
		L.RegFunction("JoinGroup", new LuaCSFunction(JoinGroup));
		L.RegFunction("LeaveGroup", new LuaCSFunction(LeaveGroup));
		L.RegFunction("ReqGroupMemberList", new LuaCSFunction(ReqGroupMemberList));
		L.RegFunction("ReqGroupList", new LuaCSFunction(ReqGroupList));
		L.RegFunction("StartTalk", new LuaCSFunction(StartTalk));
		L.RegFunction("StopTalk", new LuaCSFunction(StopTalk));
		L.RegFunction("SendMessageClick", new LuaCSFunction(SendMessageClick));
		L.RegFunction("GetGameGroup", new LuaCSFunction(GetGameGroup));
		// __eq and __tostring are metamethods: Lua invokes them for == and tostring() on manager
		// objects, not by name.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		// RegVar pairs a getter and a setter for each field. The getters push the static field
		// value, and the setters read the new value from slot 2.
		L.RegVar("api", new LuaCSFunction(get_api), new LuaCSFunction(set_api));
		L.RegVar("gotyeGroup", new LuaCSFunction(get_gotyeGroup), new LuaCSFunction(set_gotyeGroup));
		L.RegVar("gotyeMessage", new LuaCSFunction(get_gotyeMessage), new LuaCSFunction(set_gotyeMessage));
		L.RegVar("bCreateGroup", new LuaCSFunction(get_bCreateGroup), new LuaCSFunction(set_bCreateGroup));
		L.RegVar("lGroupId", new LuaCSFunction(get_lGroupId), new LuaCSFunction(set_lGroupId));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Logon(IntPtr L)
	{
		try
		{
			// The count of 2 includes the manager itself in slot 1. So obj:Logon(name) passes,
			// while obj.Logon(name) leaves one value and fails the check.
			ToLua.CheckArgsCount(L, 2);
			SydaVelManager obj = (SydaVelManager)ToLua.CheckObject(L, 1, typeof(SydaVelManager));
			string arg0 = ToLua.CheckString(L, 2);
			obj.Logon(arg0);
			// Nothing is pushed, so Lua receives no value from this call.
			return 0;
		}
		catch (Exception e)
		{
			// toluaL_exception turns the C# exception into a Lua error, so a failed argument check
			// above surfaces in Lua instead of propagating as a C# exception.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Logout(IntPtr L)
	{
		try
		{
			// Logout is static, so the check demands an empty stack: it must be called as
			// SydaVelManager.Logout(). A colon call adds a first argument and fails with a count
			// of 1.
			ToLua.CheckArgsCount(L, 0);
			SydaVelManager.Logout();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReqModifyUserInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SydaVelManager obj = (SydaVelManager)ToLua.CheckObject(L, 1, typeof(SydaVelManager));
			obj.ReqModifyUserInfo();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateGroup(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SydaVelManager obj = (SydaVelManager)ToLua.CheckObject(L, 1, typeof(SydaVelManager));
			obj.CreateGroup();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JoinGroup(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SydaVelManager obj = (SydaVelManager)ToLua.CheckObject(L, 1, typeof(SydaVelManager));
			// luaL_checknumber yields a double, and the cast truncates toward zero, so 12.9
			// becomes group 12. Ids above 2^53 cannot be held exactly by a double and arrive
			// rounded.
			long arg0 = (long)LuaDLL.luaL_checknumber(L, 2);
			obj.JoinGroup(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LeaveGroup(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SydaVelManager obj = (SydaVelManager)ToLua.CheckObject(L, 1, typeof(SydaVelManager));
			obj.LeaveGroup();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReqGroupMemberList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SydaVelManager obj = (SydaVelManager)ToLua.CheckObject(L, 1, typeof(SydaVelManager));
			// The group id is converted as in JoinGroup: a Lua number cast to long.
			long arg0 = (long)LuaDLL.luaL_checknumber(L, 2);
			obj.ReqGroupMemberList(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReqGroupList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SydaVelManager obj = (SydaVelManager)ToLua.CheckObject(L, 1, typeof(SydaVelManager));
			obj.ReqGroupList();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartTalk(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SydaVelManager obj = (SydaVelManager)ToLua.CheckObject(L, 1, typeof(SydaVelManager));
			obj.StartTalk();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopTalk(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SydaVelManager obj = (SydaVelManager)ToLua.CheckObject(L, 1, typeof(SydaVelManager));
			obj.StopTalk();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendMessageClick(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SydaVelManager obj = (SydaVelManager)ToLua.CheckObject(L, 1, typeof(SydaVelManager));
			obj.SendMessageClick();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameGroup(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SydaVelManager obj = (SydaVelManager)ToLua.CheckObject(L, 1, typeof(SydaVelManager));
			obj.GetGameGroup();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a value that is not a UnityEngine.Object makes the
			// cast throw. The catch below turns that into a Lua error.
			UnityEngine.Object obj1 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This is UnityEngine.Object's overloaded ==, under which a destroyed object equals
			// null.
			bool o = obj1 == obj2;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// There is no try block here, and a null result from ToObject pushes nil instead of
		// raising an error.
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_api(IntPtr L)
	{
		// The getters ignore which object Lua indexed and push the static value as it stands, null
		// included.
		ToLua.PushObject(L, SydaVelManager.api);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gotyeGroup(IntPtr L)
	{
		ToLua.PushObject(L, SydaVelManager.gotyeGroup);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gotyeMessage(IntPtr L)
	{
		ToLua.PushObject(L, SydaVelManager.gotyeMessage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bCreateGroup(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, SydaVelManager.bCreateGroup);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lGroupId(IntPtr L)
	{
		// The long is widened to a Lua number (a double), so the same 2^53 precision limit applies
		// on the way out.
		LuaDLL.lua_pushnumber(L, SydaVelManager.lGroupId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_api(IntPtr L)
	{
		try
		{
			// Slot 2 holds the assigned value. Slot 1, the object being indexed, is not read,
			// since the field is static.
			gotye.GotyeAPI arg0 = (gotye.GotyeAPI)ToLua.CheckObject(L, 2, typeof(gotye.GotyeAPI));
			SydaVelManager.api = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gotyeGroup(IntPtr L)
	{
		try
		{
			gotye.GotyeGroup arg0 = (gotye.GotyeGroup)ToLua.CheckObject(L, 2, typeof(gotye.GotyeGroup));
			SydaVelManager.gotyeGroup = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gotyeMessage(IntPtr L)
	{
		try
		{
			gotye.GotyeMessage arg0 = (gotye.GotyeMessage)ToLua.CheckObject(L, 2, typeof(gotye.GotyeMessage));
			SydaVelManager.gotyeMessage = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bCreateGroup(IntPtr L)
	{
		try
		{
			// Reads slot 2 like the other setters, and the new flag is seen by every manager
			// instance.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			SydaVelManager.bCreateGroup = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lGroupId(IntPtr L)
	{
		try
		{
			// Truncated to long as in JoinGroup, so assigning 7.5 stores 7.
			long arg0 = (long)LuaDLL.luaL_checknumber(L, 2);
			SydaVelManager.lGroupId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
