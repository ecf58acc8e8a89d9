/*
 * Gives Lua a U8PayParams class with a New constructor that takes no arguments and ten fields
 * readable and writable by name. SDKInterfaceAndroid.Pay passes every field of such an object to
 * Java unchanged. Register must run on the LuaState before scripts touch the class. Getters read
 * the object at slot 1 and return 1; setters also read slot 2 and return 0. Exceptions come back
 * to Lua as errors.
 */
using System;
using LuaInterface;

public class U8PayParamsWrap
{
	public static void Register(LuaState L)
	{
		// The ten names below match the C# fields case for case, so orderID and roleId keep their
		// mixed capitalisation in Lua.
		L.BeginClass(typeof(U8PayParams), typeof(System.Object));
		L.RegFunction("New", new LuaCSFunction(_CreateU8PayParams));
		L.RegVar("productId", new LuaCSFunction(get_productId), new LuaCSFunction(set_productId));
		L.RegVar("productName", new LuaCSFunction(get_productName), new LuaCSFunction(set_productName));
		L.RegVar("productDesc", new LuaCSFunction(get_productDesc), new LuaCSFunction(set_productDesc));
		L.RegVar("price", new LuaCSFunction(get_price), new LuaCSFunction(set_price));
		L.RegVar("buyNum", new LuaCSFunction(get_buyNum), new LuaCSFunction(set_buyNum));
		L.RegVar("roleId", new LuaCSFunction(get_roleId), new LuaCSFunction(set_roleId));
		L.RegVar("roleName", new LuaCSFunction(get_roleName), new LuaCSFunction(set_roleName));
		L.RegVar("serverId", new LuaCSFunction(get_serverId), new LuaCSFunction(set_serverId));
		L.RegVar("orderID", new LuaCSFunction(get_orderID), new LuaCSFunction(set_orderID));
		L.RegVar("extension", new LuaCSFunction(get_extension), new LuaCSFunction(set_extension));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateU8PayParams(IntPtr L)
	{
		try
		{
			// Any argument makes this false, even an explicit nil. U8PayParams.New(nil) leaves one
			// value on the stack and reaches the throw below, as does the colon form, which passes
			// the class table.
			if (LuaDLL.lua_gettop(L) == 0)
			{
				U8PayParams obj = new U8PayParams();
				// A new object has price and buyNum at 0 and every string field null until a
				// setter runs.
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: U8PayParams.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_productId(IntPtr L)
	{
		// o is kept outside the try so the catch can still read it. A nil at slot 1 leaves o null,
		// the field access throws, and Lua sees the nil-index message. A value of another type
		// sets o and fails the cast, and Lua sees the cast's own message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			string ret = obj.productId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index productId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_productName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			string ret = obj.productName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index productName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_productDesc(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			string ret = obj.productDesc;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index productDesc on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_price(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			int ret = obj.price;
			// An int always fits a double exactly, so a price of 600 reads back in Lua as 600.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index price on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_buyNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			int ret = obj.buyNum;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buyNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			string ret = obj.roleId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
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
	static int get_serverId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			string ret = obj.serverId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index serverId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_orderID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			string ret = obj.orderID;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index orderID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_extension(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			string ret = obj.extension;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index extension on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_productId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.productId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// Setters reuse the nil-index message, so writing productId on a nil object reports an
			// indexing error, not a failed assignment.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index productId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_productName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.productName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index productName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_productDesc(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.productDesc = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index productDesc on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_price(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			// The cast truncates toward zero, so 6.5 is stored as 6 and -0.5 as 0.
			// luaL_checknumber also accepts a string Lua can convert, so "6" stores 6. A
			// non-numeric value throws and reaches the catch.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.price = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index price on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_buyNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			// buyNum is truncated the same way, so a Lua value of 2.9 becomes 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.buyNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index buyNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.roleId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index roleId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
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
	static int set_serverId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			// serverId is a string here, so this setter checks for a string. The U8ExtraGameData
			// serverID setter checks for a number instead.
			string arg0 = ToLua.CheckString(L, 2);
			obj.serverId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index serverId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_orderID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			// orderID is stored as given: nothing here or in SDKInterfaceAndroid.Pay checks its
			// format or length before it goes to Java.
			string arg0 = ToLua.CheckString(L, 2);
			obj.orderID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index orderID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_extension(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			U8PayParams obj = (U8PayParams)o;
			// The value from slot 2 replaces any earlier extension, so setting the field twice
			// keeps only the last string.
			string arg0 = ToLua.CheckString(L, 2);
			obj.extension = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index extension on a nil value" : e.Message);
		}
	}
}
