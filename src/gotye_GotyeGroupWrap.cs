/*
 * Exposes GotyeGroup to Lua through tolua-style bindings, following the same pattern as the
 * chat-target wrapper. Register names GotyeChatTarget as the base type, so only the group's own
 * fields are registered here. It also registers the JSON factory, two overloads of New, Equals,
 * GetHashCode and __tostring. Each callback reads from the Lua stack, pushes its result, and
 * converts exceptions into Lua errors.
 */
using System;
using LuaInterface;

public class gotye_GotyeGroupWrap
{
	public static void Register(LuaState L)
	{
		// Passing GotyeChatTarget as the base links this class to that registration, so the
		// inherited fields are not registered again here.
		L.BeginClass(typeof(gotye.GotyeGroup), typeof(gotye.GotyeChatTarget), null);
		L.RegFunction("createGroupJson", new LuaCSFunction(createGroupJson));
		L.RegFunction("Equals", new LuaCSFunction(Equals));
		L.RegFunction("GetHashCode", new LuaCSFunction(GetHashCode));
		L.RegFunction("New", new LuaCSFunction(_Creategotye_GotyeGroup));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.RegVar("Capacity", new LuaCSFunction(get_Capacity), new LuaCSFunction(set_Capacity));
		L.RegVar("Owner", new LuaCSFunction(get_Owner), new LuaCSFunction(set_Owner));
		L.RegVar("OwnerType", new LuaCSFunction(get_OwnerType), new LuaCSFunction(set_OwnerType));
		L.RegVar("NeedAuthentication", new LuaCSFunction(get_NeedAuthentication), new LuaCSFunction(set_NeedAuthentication));
		L.EndClass();
	}

	/// <summary>
	/// The constructor is picked by argument count. Zero arguments builds a default group; one
	/// numeric argument builds a group with that ID. Anything else raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Creategotye_GotyeGroup(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				gotye.GotyeGroup obj = new gotye.GotyeGroup();
				ToLua.PushObject(L, obj);
				return 1;
			}

			// CheckTypes confirms that position 1 can be read as a long before luaL_checknumber
			// reads it. A fractional value is truncated, so 12.9 gives ID 12.
			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(long)))
			{
				long arg0 = (long)LuaDLL.luaL_checknumber(L, 1);
				gotye.GotyeGroup obj = new gotye.GotyeGroup(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: gotye.GotyeGroup.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Any parse failure inside createGroupJson, such as a non-numeric "capacity", is caught here
	/// and surfaces as a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int createGroupJson(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			gotyejson.GotyeJsonData arg0 = (gotyejson.GotyeJsonData)ToLua.CheckObject(L, 1, typeof(gotyejson.GotyeJsonData));
			gotye.GotyeGroup ret = gotye.GotyeGroup.createGroupJson(arg0);
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Position 2 is read with ToVarObject, so any Lua value can be compared. Neither GotyeGroup
	/// nor GotyeChatTarget overrides Equals, so this compares references.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Equals(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			gotye.GotyeGroup obj = (gotye.GotyeGroup)ToLua.CheckObject(L, 1, typeof(gotye.GotyeGroup));
			object arg0 = ToLua.ToVarObject(L, 2);
			// If the receiver converts to null, the call is true only when the other value is also
			// null.
			bool ret = obj != null ? obj.Equals(arg0) : arg0 == null;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHashCode(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			gotye.GotyeGroup obj = (gotye.GotyeGroup)ToLua.CheckObject(L, 1, typeof(gotye.GotyeGroup));
			// The hash code is pushed as a Lua number; without an override it is the object's
			// identity hash.
			int ret = obj.GetHashCode();
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Same behavior as the chat-target version: a non-object at position 1 yields nil and never
	/// raises an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Capacity(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeGroup obj = (gotye.GotyeGroup)o;
			long ret = obj.Capacity;
			// Capacity is pushed as a double, so values beyond 2^53 lose their low digits.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A null o means the group itself was nil; otherwise the message from the failed cast
			// or field read is used.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Capacity on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Owner(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeGroup obj = (gotye.GotyeGroup)o;
			gotye.GotyeUser ret = obj.Owner;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Owner on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OwnerType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeGroup obj = (gotye.GotyeGroup)o;
			// GotyeGroupType is referenced without the gotye namespace, and ToLua.Push sends it as
			// an enum value.
			GotyeGroupType ret = obj.OwnerType;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OwnerType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NeedAuthentication(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeGroup obj = (gotye.GotyeGroup)o;
			bool ret = obj.NeedAuthentication;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NeedAuthentication on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Capacity(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeGroup obj = (gotye.GotyeGroup)o;
			// A non-number raises a Lua error, and a fraction is truncated toward zero, so 50.5
			// stores 50.
			long arg0 = (long)LuaDLL.luaL_checknumber(L, 2);
			obj.Capacity = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Capacity on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Owner(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeGroup obj = (gotye.GotyeGroup)o;
			// Owner accepts only a GotyeUser object at position 2.
			gotye.GotyeUser arg0 = (gotye.GotyeUser)ToLua.CheckObject(L, 2, typeof(gotye.GotyeUser));
			obj.Owner = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Owner on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OwnerType(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeGroup obj = (gotye.GotyeGroup)o;
			// The value must be a boxed GotyeGroupType; a plain number fails CheckObject.
			GotyeGroupType arg0 = (GotyeGroupType)ToLua.CheckObject(L, 2, typeof(GotyeGroupType));
			obj.OwnerType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OwnerType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_NeedAuthentication(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeGroup obj = (gotye.GotyeGroup)o;
			// A Lua boolean is required here, unlike createGroupJson, which derives the flag from
			// an integer string.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.NeedAuthentication = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NeedAuthentication on a nil value" : e.Message);
		}
	}
}
