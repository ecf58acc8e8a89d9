/*
 * Exposes gotye.GotyeUser to Lua through tolua. Register declares the class as derived from
 * gotye.GotyeChatTarget and binds each static callback below to a Lua name: a one-string
 * constructor as New, Equals, GetHashCode, the static jsonToUser, __tostring, and get/set pairs
 * for four properties. Each callback reads its arguments from the Lua stack behind the IntPtr,
 * pushes any result and returns how many values it pushed. All callbacks except Lua_ToString catch
 * C# exceptions and turn them into Lua errors through toluaL_exception rather than letting them
 * escape into native code.
 */
using System;
using LuaInterface;

public class gotye_GotyeUserWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(gotye.GotyeUser), typeof(gotye.GotyeChatTarget));
		L.RegFunction("Equals", new LuaCSFunction(Equals));
		L.RegFunction("GetHashCode", new LuaCSFunction(GetHashCode));
		L.RegFunction("jsonToUser", new LuaCSFunction(jsonToUser));
		L.RegFunction("New", new LuaCSFunction(_Creategotye_GotyeUser));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		// RegVar pairs a getter with a setter, so reading or assigning IsBlocked from Lua goes to
		// these two callbacks.
		L.RegVar("IsBlocked", new LuaCSFunction(get_IsBlocked), new LuaCSFunction(set_IsBlocked));
		L.RegVar("IsFriend", new LuaCSFunction(get_IsFriend), new LuaCSFunction(set_IsFriend));
		L.RegVar("NickName", new LuaCSFunction(get_NickName), new LuaCSFunction(set_NickName));
		L.RegVar("Gender", new LuaCSFunction(get_Gender), new LuaCSFunction(set_Gender));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets AOT builds such as IL2CPP call this static method from native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Creategotye_GotyeUser(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only one argument, a string, is accepted; e.g. New("abc") has count 1, while New()
			// or two arguments raise a Lua error.
			if (count == 1)
			{
				string arg0 = ToLua.CheckString(L, 1);
				gotye.GotyeUser obj = new gotye.GotyeUser(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: gotye.GotyeUser.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			gotye.GotyeUser obj = (gotye.GotyeUser)ToLua.CheckObject(L, 1, typeof(gotye.GotyeUser));
			object arg0 = ToLua.ToVarObject(L, 2);
			// A nil first argument leaves obj null, so the result is true only when the second
			// argument is nil as well.
			bool o = obj != null ? obj.Equals(arg0) : arg0 == null;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			gotye.GotyeUser obj = (gotye.GotyeUser)ToLua.CheckObject(L, 1, typeof(gotye.GotyeUser));
			int o = obj.GetHashCode();
			// The int hash is pushed as a Lua number.
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int jsonToUser(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			gotyejson.GotyeJsonData arg0 = (gotyejson.GotyeJsonData)ToLua.CheckObject(L, 1, typeof(gotyejson.GotyeJsonData));
			// Static call, so no instance is on the stack; the only argument must be a
			// GotyeJsonData.
			gotye.GotyeUser o = gotye.GotyeUser.jsonToUser(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// There is no try block here; a nil value pushes nil instead of a string.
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
	static int get_IsBlocked(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil self, which gets the
		// attempt-to-index text, from other failures such as a wrong type failing the cast.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeUser obj = (gotye.GotyeUser)o;
			bool ret = obj.IsBlocked;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsBlocked on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFriend(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeUser obj = (gotye.GotyeUser)o;
			bool ret = obj.IsFriend;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsFriend on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NickName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeUser obj = (gotye.GotyeUser)o;
			string ret = obj.NickName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NickName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Gender(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeUser obj = (gotye.GotyeUser)o;
			gotye.GotyeUserGender ret = obj.Gender;
			// The enum goes through ToLua.Push rather than a raw number push.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Gender on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsBlocked(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeUser obj = (gotye.GotyeUser)o;
			// A non-boolean value raises an error before the property changes.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsBlocked = arg0;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsBlocked on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsFriend(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeUser obj = (gotye.GotyeUser)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsFriend = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsFriend on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_NickName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeUser obj = (gotye.GotyeUser)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.NickName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NickName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Gender(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeUser obj = (gotye.GotyeUser)o;
			// The new value must be a GotyeUserGender object on the stack.
			gotye.GotyeUserGender arg0 = (gotye.GotyeUserGender)ToLua.CheckObject(L, 2, typeof(gotye.GotyeUserGender));
			obj.Gender = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Gender on a nil value" : e.Message);
		}
	}
}
