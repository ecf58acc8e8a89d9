/*
 * Exposes GotyeChatTarget to Lua through tolua-style bindings. Register declares the class with
 * object as its base and attaches a static factory, a constructor, __tostring, and a getter/setter
 * pair for each public field. Every callback receives the raw Lua state, reads its arguments from
 * stack positions starting at 1, pushes any result, and returns how many values it pushed.
 * Exceptions are caught and turned into Lua errors through toluaL_exception, so none cross the
 * native boundary.
 */
using System;
using LuaInterface;

public class gotye_GotyeChatTargetWrap
{
	/// <summary>
	/// BeginClass must come first and EndClass last; every RegFunction and RegVar call between them
	/// attaches to the class that BeginClass opened.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(gotye.GotyeChatTarget), typeof(object), null);
		L.RegFunction("jsonToSession", new LuaCSFunction(jsonToSession));
		L.RegFunction("New", new LuaCSFunction(_Creategotye_GotyeChatTarget));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.RegVar("ID", new LuaCSFunction(get_ID), new LuaCSFunction(set_ID));
		L.RegVar("Name", new LuaCSFunction(get_Name), new LuaCSFunction(set_Name));
		L.RegVar("Type", new LuaCSFunction(get_Type), new LuaCSFunction(set_Type));
		L.RegVar("Icon", new LuaCSFunction(get_Icon), new LuaCSFunction(set_Icon));
		L.RegVar("Info", new LuaCSFunction(get_Info), new LuaCSFunction(set_Info));
		L.RegVar("HasGotDetail", new LuaCSFunction(get_HasGotDetail), new LuaCSFunction(set_HasGotDetail));
		L.EndClass();
	}

	/// <summary>
	/// Lua's New accepts exactly zero arguments; any other count raises a Lua error instead of
	/// returning nil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Creategotye_GotyeChatTarget(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				gotye.GotyeChatTarget obj = new gotye.GotyeChatTarget();
				ToLua.PushObject(L, obj);
				return 1;
			}

			// luaL_throw raises the Lua error, and its int result is passed back as the callback's
			// return value.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: gotye.GotyeChatTarget.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Exactly one argument is required, and it must be a GotyeJsonData. The pushed result may be a
	/// GotyePrivateChatSession, since jsonToSession can return that subclass.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int jsonToSession(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			gotyejson.GotyeJsonData arg0 = (gotyejson.GotyeJsonData)ToLua.CheckObject(L, 1, typeof(gotyejson.GotyeJsonData));
			gotye.GotyeChatTarget ret = gotye.GotyeChatTarget.jsonToSession(arg0);
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// This callback has no try block. When position 1 does not convert to an object it returns nil
	/// rather than raising an error.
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

	/// <summary>
	/// Each getter reads the target from position 1 and pushes a single value. The long is pushed
	/// as a Lua number (a double), so only IDs up to 2^53 come through exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeChatTarget obj = (gotye.GotyeChatTarget)o;
			long ret = obj.ID;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A null o means position 1 held no object, as when a field is read from nil, so a
			// nil-index message replaces the exception text. Otherwise a failed cast, such as a
			// receiver that is not a GotyeChatTarget, reports its own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeChatTarget obj = (gotye.GotyeChatTarget)o;
			string ret = obj.Name;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Type(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeChatTarget obj = (gotye.GotyeChatTarget)o;
			gotye.GotyeChatTargetType ret = obj.Type;
			// The enum goes through ToLua.Push rather than PushObject, so Lua receives the enum
			// value and not a plain number.
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Type on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Icon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeChatTarget obj = (gotye.GotyeChatTarget)o;
			gotye.GotyeMedia ret = obj.Icon;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Icon on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Info(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeChatTarget obj = (gotye.GotyeChatTarget)o;
			string ret = obj.Info;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Info on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasGotDetail(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeChatTarget obj = (gotye.GotyeChatTarget)o;
			bool ret = obj.HasGotDetail;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HasGotDetail on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Each setter reads the target from position 1 and the new value from position 2. It returns 0
	/// because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeChatTarget obj = (gotye.GotyeChatTarget)o;
			// luaL_checknumber raises a Lua error for a non-number. The cast to long truncates
			// toward zero, so 3.7 stores 3 and -3.7 stores -3.
			long arg0 = (long)LuaDLL.luaL_checknumber(L, 2);
			obj.ID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Name(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeChatTarget obj = (gotye.GotyeChatTarget)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.Name = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Type(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeChatTarget obj = (gotye.GotyeChatTarget)o;
			// The value must be a boxed GotyeChatTargetType object; CheckObject rejects other
			// types before the cast.
			gotye.GotyeChatTargetType arg0 = (gotye.GotyeChatTargetType)ToLua.CheckObject(L, 2, typeof(gotye.GotyeChatTargetType));
			obj.Type = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Type on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Icon(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeChatTarget obj = (gotye.GotyeChatTarget)o;
			// Icon accepts only a GotyeMedia object at position 2.
			gotye.GotyeMedia arg0 = (gotye.GotyeMedia)ToLua.CheckObject(L, 2, typeof(gotye.GotyeMedia));
			obj.Icon = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Icon on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Info(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeChatTarget obj = (gotye.GotyeChatTarget)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.Info = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Info on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HasGotDetail(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			gotye.GotyeChatTarget obj = (gotye.GotyeChatTarget)o;
			// luaL_checkboolean requires a Lua boolean at position 2 and raises a Lua error for
			// other types.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.HasGotDetail = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HasGotDetail on a nil value" : e.Message);
		}
	}
}
