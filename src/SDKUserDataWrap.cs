/*
 * Exposes the static user-profile fields of SDKUserData to Lua through ToLua bindings. Register
 * declares the class table, and each getter or setter is a native callback that moves one value
 * between the Lua stack and a static field. Every field is accessed through the type name, so all
 * Lua objects made by New read and write the same shared values. Each callback returns how many
 * values it pushed onto the Lua stack.
 */
using System;
using LuaInterface;

public class SDKUserDataWrap {
	/// <summary>
	/// Every registration must sit between BeginClass and EndClass, because they are attached to
	/// the class table that BeginClass opens. The headimgsize constant is converted to double
	/// because Lua stores plain numbers as doubles.
	/// </summary>
	public static void Register(LuaState L) {
		L.BeginClass(typeof(SDKUserData), typeof(System.Object), null);
		L.RegFunction("Reset", new LuaCSFunction(Reset));
		L.RegFunction("New", new LuaCSFunction(_CreateSDKUserData));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.RegConstant("headimgsize", System.Convert.ToDouble(SDKUserData.headimgsize));
		L.RegVar("openid", new LuaCSFunction(get_openid), new LuaCSFunction(set_openid));
		L.RegVar("nickname", new LuaCSFunction(get_nickname), new LuaCSFunction(set_nickname));
		L.RegVar("sex", new LuaCSFunction(get_sex), new LuaCSFunction(set_sex));
		L.RegVar("province", new LuaCSFunction(get_province), new LuaCSFunction(set_province));
		L.RegVar("city", new LuaCSFunction(get_city), new LuaCSFunction(set_city));
		L.RegVar("country", new LuaCSFunction(get_country), new LuaCSFunction(set_country));
		L.RegVar("headimgurl", new LuaCSFunction(get_headimgurl), new LuaCSFunction(set_headimgurl));
		L.RegVar("privilege", new LuaCSFunction(get_privilege), new LuaCSFunction(set_privilege));
		L.RegVar("unionid", new LuaCSFunction(get_unionid), new LuaCSFunction(set_unionid));
		L.RegVar("UserInfo", new LuaCSFunction(get_UserInfo), new LuaCSFunction(set_UserInfo));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method for native callbacks under ahead-of-time builds. A return of
	/// 1 means one result was left on the Lua stack for the caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSDKUserData(IntPtr L) {
		try {
			int count = LuaDLL.lua_gettop(L);

			// Only the zero-argument form is accepted. Any argument at all raises a Lua error
			// rather than being ignored. The new object holds no per-instance data, since every
			// field lives on the type.
			if (count == 0) {
				SDKUserData obj = new SDKUserData();
				ToLua.PushObject(L, obj);
				return 1;
			} else {
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SDKUserData.New");
			}
		}
		catch(Exception e) {
			// Any managed exception is turned into a Lua error here, so it never unwinds across
			// the native boundary.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L) {
		try {
			// A call with any argument fails the count check before SDKUserData.Reset runs, so no
			// fields are touched.
			ToLua.CheckArgsCount(L, 0);
			SDKUserData.Reset();
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L) {
		// Slot 1 holds the object being converted. If it is missing or not a managed object, nil
		// is returned instead of a string.
		object obj = ToLua.ToObject(L, 1);

		if (obj != null) {
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else {
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	/// <summary>
	/// The getters have no try/catch, unlike the setters. They only read a static field and push
	/// it, ignoring whatever is on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_openid(IntPtr L) {
		LuaDLL.lua_pushstring(L, SDKUserData.openid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nickname(IntPtr L) {
		LuaDLL.lua_pushstring(L, SDKUserData.nickname);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sex(IntPtr L) {
		// sex is pushed as a Lua number, unlike the string fields around it.
		LuaDLL.lua_pushnumber(L, SDKUserData.sex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_province(IntPtr L) {
		LuaDLL.lua_pushstring(L, SDKUserData.province);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_city(IntPtr L) {
		LuaDLL.lua_pushstring(L, SDKUserData.city);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_country(IntPtr L) {
		LuaDLL.lua_pushstring(L, SDKUserData.country);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_headimgurl(IntPtr L) {
		LuaDLL.lua_pushstring(L, SDKUserData.headimgurl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_privilege(IntPtr L) {
		LuaDLL.lua_pushstring(L, SDKUserData.privilege);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unionid(IntPtr L) {
		LuaDLL.lua_pushstring(L, SDKUserData.unionid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserInfo(IntPtr L) {
		LuaDLL.lua_pushstring(L, SDKUserData.UserInfo);
		return 1;
	}

	/// <summary>
	/// Setters read the new value from stack slot 2, since slot 1 holds the object or class table
	/// being assigned through. A value that is not a string makes CheckString raise an error, and
	/// the catch turns that into a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_openid(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			SDKUserData.openid = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_nickname(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			SDKUserData.nickname = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sex(IntPtr L) {
		try {
			// The Lua number is truncated toward zero by the cast, so assigning 2.7 stores 2 and
			// -1.5 stores -1. A non-number value raises an error through luaL_checknumber.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			SDKUserData.sex = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_province(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			SDKUserData.province = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_city(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			SDKUserData.city = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_country(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			SDKUserData.country = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_headimgurl(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			SDKUserData.headimgurl = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_privilege(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			SDKUserData.privilege = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_unionid(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			SDKUserData.unionid = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// UserInfo is stored as a single string like the other fields, so any structure it carries
	/// must be encoded and decoded by the caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UserInfo(IntPtr L) {
		try {
			string arg0 = ToLua.CheckString(L, 2);
			SDKUserData.UserInfo = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
