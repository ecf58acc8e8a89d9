/*
 * Exposes U8ExtraGameData to Lua as a class with a no-argument New constructor and seven
 * read-write fields. Register must run on a LuaState before any script uses the class. Between
 * BeginClass and EndClass, each RegVar ties a Lua field name to one getter and one setter below.
 * Every accessor takes the object from stack slot 1, and a setter also takes its new value from
 * slot 2. Each returns how many values it left for Lua: 1 for getters and 0 for setters.
 * Exceptions are caught and turned into Lua errors instead of escaping into native code.
 */
using System;
using LuaInterface;

public class U8ExtraGameDataWrap
{
	public static void Register(LuaState L)
	{
		// The strings passed to RegFunction and RegVar are the names Lua scripts use. Renaming one
		// here breaks those scripts even though the C# field keeps its name.
		L.BeginClass(typeof(U8ExtraGameData), typeof(System.Object));
		L.RegFunction("New", new LuaCSFunction(_CreateU8ExtraGameData));
		L.RegVar("dataType", new LuaCSFunction(get_dataType), new LuaCSFunction(set_dataType));
		L.RegVar("roleID", new LuaCSFunction(get_roleID), new LuaCSFunction(set_roleID));
		L.RegVar("roleName", new LuaCSFunction(get_roleName), new LuaCSFunction(set_roleName));
		L.RegVar("roleLevel", new LuaCSFunction(get_roleLevel), new LuaCSFunction(set_roleLevel));
		L.RegVar("serverID", new LuaCSFunction(get_serverID), new LuaCSFunction(set_serverID));
		L.RegVar("serverName", new LuaCSFunction(get_serverName), new LuaCSFunction(set_serverName));
		L.RegVar("moneyNum", new LuaCSFunction(get_moneyNum), new LuaCSFunction(set_moneyNum));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateU8ExtraGameData(IntPtr L)
	{
		try
		{
			// Only a call with no arguments constructs an object. U8ExtraGameData.New() leaves 0
			// values on the stack, while U8ExtraGameData:New() passes the class table as one
			// argument and falls through to the error below.
			if (LuaDLL.lua_gettop(L) == 0)
			{
				U8ExtraGameData obj = new U8ExtraGameData();
				// A fresh object has its int fields at 0 and its string fields null until Lua sets
				// them.
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: U8ExtraGameData.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_dataType(IntPtr L)
	{
		// o is declared outside the try so the catch can tell a missing object from a wrong one.
		// If slot 1 holds nil, o stays null, the field read throws, and the nil message is chosen.
		// If slot 1 holds another type, the cast throws and e.Message is passed on.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			int ret = obj.dataType;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dataType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			string ret = obj.roleID;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			string ret = obj.roleName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleLevel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			string ret = obj.roleLevel;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleLevel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			int ret = obj.serverID;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index serverID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			string ret = obj.serverName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index serverName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_moneyNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			int ret = obj.moneyNum;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index moneyNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_dataType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			// The cast truncates toward zero, so 3.9 is stored as 3 and -2.5 as -2. A non-number
			// at slot 2 makes the check throw, and the catch reports it.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.dataType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// The check on slot 2 runs before the field write. When slot 1 is nil and slot 2 is
			// not a number, o is still null, so Lua gets the nil-index message rather than the
			// type error.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index dataType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.roleID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.roleName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleLevel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			// roleLevel is a string field, so it uses CheckString, unlike the numeric dataType,
			// serverID and moneyNum setters.
			string arg0 = ToLua.CheckString(L, 2);
			obj.roleLevel = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleLevel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.serverID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index serverID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.serverName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index serverName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_moneyNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8ExtraGameData obj = (U8ExtraGameData)o;
			// moneyNum is truncated like dataType, so a Lua value of 99.99 is stored as 99.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.moneyNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index moneyNum on a nil value" : e.Message);
		}
	}
}
