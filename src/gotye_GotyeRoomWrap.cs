/*
 * Exposes gotye.GotyeRoom to Lua through tolua. Register binds a constructor, a JSON factory,
 * Equals, GetHashCode, __tostring and three read/write properties to the static callbacks below.
 * Each callback receives the raw Lua state, reads its arguments from stack slots starting at 1,
 * pushes its results and returns how many it pushed. Exceptions thrown inside a callback are
 * caught and passed to toluaL_exception rather than being left to escape into the native Lua
 * caller.
 */
using System;
using LuaInterface;

public class gotye_GotyeRoomWrap
{
	public static void Register(LuaState L)
	{
		// GotyeChatTarget is passed as the base type, so members not registered here are looked up
		// through that type's binding.
		L.BeginClass(typeof(gotye.GotyeRoom), typeof(gotye.GotyeChatTarget));
		L.RegFunction("createRoomJson", createRoomJson);
		L.RegFunction("Equals", Equals);
		L.RegFunction("GetHashCode", GetHashCode);
		// Lua calls the constructor by the name New, not by the C# type name.
		L.RegFunction("New", _Creategotye_GotyeRoom);
		L.RegFunction("__tostring", Lua_ToString);
		// Each property gets both a getter and a setter, so Lua can read and also assign IsTop,
		// Capacity and OnlineNumber.
		L.RegVar("IsTop", get_IsTop, set_IsTop);
		L.RegVar("Capacity", get_Capacity, set_Capacity);
		L.RegVar("OnlineNumber", get_OnlineNumber, set_OnlineNumber);
		L.EndClass();
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute lets a static method be handed to native Lua as a callback
	/// under ahead-of-time compilation, which every registered callback here needs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _Creategotye_GotyeRoom(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only the one-argument form is accepted; New() or New(a, b) raises the
			// invalid-arguments error instead of choosing another constructor.
			if (count == 1)
			{
				// luaL_checknumber rejects non-numbers, and the cast truncates toward zero, so
				// 12.9 becomes 12; because Lua numbers are doubles, values above 2^53 may already
				// have lost precision.
				long arg0 = (long)LuaDLL.luaL_checknumber(L, 1);
				gotye.GotyeRoom obj = new gotye.GotyeRoom(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: gotye.GotyeRoom.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int createRoomJson(IntPtr L)
	{
		try
		{
			// Exactly one argument is required, because createRoomJson is a static factory with no
			// room receiver.
			ToLua.CheckArgsCount(L, 1);
			gotyejson.GotyeJsonData arg0 = (gotyejson.GotyeJsonData)ToLua.CheckObject(L, 1, typeof(gotyejson.GotyeJsonData));
			gotye.GotyeRoom o = gotye.GotyeRoom.createRoomJson(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			gotye.GotyeRoom obj = (gotye.GotyeRoom)ToLua.CheckObject(L, 1, typeof(gotye.GotyeRoom));
			object arg0 = ToLua.ToVarObject(L, 2);
			// A nil receiver is never dereferenced; in that case the result is true only when the
			// second argument is also nil.
			bool o = obj != null ? obj.Equals(arg0) : arg0 == null;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			gotye.GotyeRoom obj = (gotye.GotyeRoom)ToLua.CheckObject(L, 1, typeof(gotye.GotyeRoom));
			// There is no null check here, so a nil receiver throws, and the error reaches Lua
			// through toluaL_exception.
			int o = obj.GetHashCode();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// There is no try block; when ToObject yields null, for example for a nil argument, nil is
		// pushed instead of a string.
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsTop(IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil receiver apart from any other
		// failure.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeRoom obj = (gotye.GotyeRoom)o;
			bool ret = obj.IsTop;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A null o means the cast succeeded but reading IsTop hit a null reference, so a
			// Lua-style nil-index message replaces the .NET one; a receiver of the wrong type
			// keeps the InvalidCastException message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsTop on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Capacity(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeRoom obj = (gotye.GotyeRoom)o;
			int ret = obj.Capacity;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Capacity on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnlineNumber(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeRoom obj = (gotye.GotyeRoom)o;
			int ret = obj.OnlineNumber;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnlineNumber on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsTop(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeRoom obj = (gotye.GotyeRoom)o;
			// A non-boolean second argument is rejected here, before the property is written.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsTop = arg0;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsTop on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Capacity(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeRoom obj = (gotye.GotyeRoom)o;
			// Fractional values are truncated, so 7.8 is stored as 7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Capacity = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Capacity on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnlineNumber(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeRoom obj = (gotye.GotyeRoom)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.OnlineNumber = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnlineNumber on a nil value" : e.Message);
		}
	}
}
