/*
 * Exposes the static settings of LuaFramework.AppConst to Lua as a class table, so Lua code can
 * read and partly change them. Register must run once on a LuaState before Lua touches the class:
 * it declares the constructor, a tostring handler, fixed numeric constants and property accessors.
 * Each accessor is a native callback that moves one static value between the Lua stack and
 * AppConst. Values set from Lua land in the shared static fields, so C# code reading AppConst
 * afterwards sees them.
 */
using LuaInterface;

public class LuaFramework_AppConstWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class table and EndClass closes it, so every RegFunction,
		// RegConstant and RegVar call must stay between the two.
		L.BeginClass(typeof(LuaFramework.AppConst), typeof(object));
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateLuaFramework_AppConst));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// These numbers are literals stored in the table when Register runs, not read from
		// AppConst, so changing the C# side later does not change what Lua sees for them.
		L.RegConstant("isShowLoadTime", 0);
		L.RegConstant("DebugMode", 0);
		L.RegConstant("UpdateMode", 1);
		L.RegConstant("LuaByteMode", 0);
		L.RegConstant("LuaBundleMode", 1);
		L.RegConstant("iUpdateMode", 1);
		L.RegConstant("IsOpenPlatform", 1);
		L.RegConstant("IsOpenSydaVelPlatform", 1);
		L.RegConstant("TimerInterval", 1);
		L.RegConstant("GameFrameRate", 45);
		// Passing null as the setter gives Lua no way to assign this name; only reading is wired
		// up.
		L.RegVar("AppName", new LuaInterface.LuaCSFunction(get_AppName), null);
		L.RegVar("LuaTempDir", new LuaInterface.LuaCSFunction(get_LuaTempDir), null);
		L.RegVar("ExtName", new LuaInterface.LuaCSFunction(get_ExtName), null);
		L.RegVar("AppPrefix", new LuaInterface.LuaCSFunction(get_AppPrefix), null);
		L.RegVar("WebDomainUrl", new LuaInterface.LuaCSFunction(get_WebDomainUrl), null);
		L.RegVar("WebDownPort", new LuaInterface.LuaCSFunction(get_WebDownPort), null);
		// Names registered with both a getter and a setter can be assigned from Lua, which writes
		// straight into the static field for every reader.
		L.RegVar("plaformVersion", new LuaInterface.LuaCSFunction(get_plaformVersion), new LuaInterface.LuaCSFunction(set_plaformVersion));
		L.RegVar("WebUrl", new LuaInterface.LuaCSFunction(get_WebUrl), new LuaInterface.LuaCSFunction(set_WebUrl));
		L.RegVar("UserId", new LuaInterface.LuaCSFunction(get_UserId), new LuaInterface.LuaCSFunction(set_UserId));
		L.RegVar("SocketPort", new LuaInterface.LuaCSFunction(get_SocketPort), new LuaInterface.LuaCSFunction(set_SocketPort));
		L.RegVar("SocketAddress", new LuaInterface.LuaCSFunction(get_SocketAddress), new LuaInterface.LuaCSFunction(set_SocketAddress));
		L.RegVar("SocketGamePort", new LuaInterface.LuaCSFunction(get_SocketGamePort), new LuaInterface.LuaCSFunction(set_SocketGamePort));
		L.RegVar("SocketGameAddress", new LuaInterface.LuaCSFunction(get_SocketGameAddress), new LuaInterface.LuaCSFunction(set_SocketGameAddress));
		L.RegVar("FrameworkRoot", new LuaInterface.LuaCSFunction(get_FrameworkRoot), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks this static method as callable from native code, which ahead-of-time
	/// compiled platforms need for callbacks passed to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaFramework_AppConst(System.IntPtr L)
	{
		try
		{
			// The top index of the Lua stack is the number of arguments passed to New.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LuaFramework.AppConst obj = new LuaFramework.AppConst();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Any argument at all, for example New(1), is rejected with a Lua error instead of
				// being ignored.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaFramework.AppConst.New");
			}
		}
		catch (System.Exception e)
		{
			// Catching here keeps a managed exception from crossing the native call boundary; it
			// is handed to toluaL_exception and its result is returned instead.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// Slot 1 holds the value tostring was called on; if it does not convert to a C# object,
		// Lua receives nil.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		// One value is left on the stack in both branches.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppName(System.IntPtr L)
	{
		// Getters read the static field on every access, so Lua always gets the current value
		// rather than a copy taken at registration.
		LuaDLL.lua_pushstring(L, LuaFramework.AppConst.AppName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaTempDir(System.IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaFramework.AppConst.LuaTempDir);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExtName(System.IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaFramework.AppConst.ExtName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppPrefix(System.IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaFramework.AppConst.AppPrefix);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WebDomainUrl(System.IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaFramework.AppConst.WebDomainUrl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WebDownPort(System.IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaFramework.AppConst.WebDownPort);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_plaformVersion(System.IntPtr L)
	{
		// Integer fields are pushed as Lua numbers through a double.
		LuaDLL.lua_pushnumber(L, (double)LuaFramework.AppConst.plaformVersion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WebUrl(System.IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaFramework.AppConst.WebUrl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserId(System.IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaFramework.AppConst.UserId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SocketPort(System.IntPtr L)
	{
		LuaDLL.lua_pushnumber(L, (double)LuaFramework.AppConst.SocketPort);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SocketAddress(System.IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaFramework.AppConst.SocketAddress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SocketGamePort(System.IntPtr L)
	{
		LuaDLL.lua_pushnumber(L, (double)LuaFramework.AppConst.SocketGamePort);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SocketGameAddress(System.IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaFramework.AppConst.SocketGameAddress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FrameworkRoot(System.IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaFramework.AppConst.FrameworkRoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_plaformVersion(System.IntPtr L)
	{
		try
		{
			// Slot 2 holds the assigned value. A non-number raises a Lua error through the catch
			// below, and the cast to int drops any fraction, so 3.9 is stored as 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.AppConst.plaformVersion = arg0;
			// Zero means the setter leaves no results on the Lua stack.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WebUrl(System.IntPtr L)
	{
		try
		{
			// CheckString raises a Lua error for a value that is not a string, so the field is
			// left unchanged in that case.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			LuaFramework.AppConst.WebUrl = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UserId(System.IntPtr L)
	{
		try
		{
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			LuaFramework.AppConst.UserId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SocketPort(System.IntPtr L)
	{
		try
		{
			// The same truncation applies here, so assigning 8080.7 stores 8080.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.AppConst.SocketPort = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SocketAddress(System.IntPtr L)
	{
		try
		{
			// The address is stored as given, with no format check on this side.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			LuaFramework.AppConst.SocketAddress = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SocketGamePort(System.IntPtr L)
	{
		try
		{
			// This uses the same number check and int cast as SocketPort.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.AppConst.SocketGamePort = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SocketGameAddress(System.IntPtr L)
	{
		try
		{
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// This uses the same string check as SocketAddress, and it writes the separate game
			// address field.
			LuaFramework.AppConst.SocketGameAddress = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
