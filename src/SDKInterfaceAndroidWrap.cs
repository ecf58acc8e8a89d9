/*
 * Binds SDKInterfaceAndroid into Lua, registered as a subclass of SDKInterface. Register must run
 * on a LuaState to build the class table. New then creates instances, and the other entries are
 * instance methods called with the object in stack slot 1. Each callback checks the argument
 * count, converts Lua values to C# types, calls the C# method of the same name, and pushes a
 * boolean when that method returns one. Exceptions become Lua errors through toluaL_exception.
 */
using System;
using LuaInterface;

public class SDKInterfaceAndroidWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SDKInterfaceAndroid), typeof(SDKInterface), null);
		L.RegFunction("Init", new LuaCSFunction(Init));
		L.RegFunction("Login", new LuaCSFunction(Login));
		L.RegFunction("LoginCustom", new LuaCSFunction(LoginCustom));
		L.RegFunction("SwitchLogin", new LuaCSFunction(SwitchLogin));
		L.RegFunction("Logout", new LuaCSFunction(Logout));
		L.RegFunction("ShowAccountCenter", new LuaCSFunction(ShowAccountCenter));
		L.RegFunction("SubmitGameData", new LuaCSFunction(SubmitGameData));
		L.RegFunction("SDKExit", new LuaCSFunction(SDKExit));
		L.RegFunction("Pay", new LuaCSFunction(Pay));
		L.RegFunction("IsSupportExit", new LuaCSFunction(IsSupportExit));
		L.RegFunction("IsSupportAccountCenter", new LuaCSFunction(IsSupportAccountCenter));
		L.RegFunction("IsSupportLogout", new LuaCSFunction(IsSupportLogout));
		L.RegFunction("shareImageToWX", new LuaCSFunction(shareImageToWX));
		L.RegFunction("InvitationByWX", new LuaCSFunction(InvitationByWX));
		L.RegFunction("shareImageToWXByPath", new LuaCSFunction(shareImageToWXByPath));
		// New maps to the constructor wrapper, so Lua creates instances with
		// SDKInterfaceAndroid.New() rather than through a C# constructor.
		L.RegFunction("New", new LuaCSFunction(_CreateSDKInterfaceAndroid));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback lets AOT builds marshal this static method as a native callback that the
	/// Lua runtime can invoke.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSDKInterfaceAndroid(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments, and only the zero-argument form is
			// supported, so New(x) raises a Lua error instead of ignoring x.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				SDKInterfaceAndroid obj = new SDKInterfaceAndroid();
				ToLua.PushObject(L, obj);
				return 1;
			}			
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SDKInterfaceAndroid.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// A count of 1 is just the instance itself; CheckObject raises a Lua error if slot 1
			// is not an SDKInterfaceAndroid.
			ToLua.CheckArgsCount(L, 1);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			obj.Init();
			// Returning 0 tells Lua the call has no results, so a caller that reads one gets nil.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Login(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			obj.Login();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoginCustom(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			string arg0 = ToLua.CheckString(L, 2);
			obj.LoginCustom(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchLogin(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			obj.SwitchLogin();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Logout(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			bool o = obj.Logout();
			// The boolean from Logout becomes the single Lua return value, and the returned 1 is
			// the count of pushed results.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAccountCenter(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			bool o = obj.ShowAccountCenter();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SubmitGameData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			// Slot 2 must hold a U8ExtraGameData instance pushed to Lua; otherwise CheckObject
			// raises a Lua error before SubmitGameData runs.
			U8ExtraGameData arg0 = (U8ExtraGameData)ToLua.CheckObject(L, 2, typeof(U8ExtraGameData));
			obj.SubmitGameData(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SDKExit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			bool o = obj.SDKExit();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pay(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			// The same rule applies here: slot 2 must hold a U8PayParams instance, or a Lua error
			// is raised before Pay is called.
			U8PayParams arg0 = (U8PayParams)ToLua.CheckObject(L, 2, typeof(U8PayParams));
			obj.Pay(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSupportExit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			bool o = obj.IsSupportExit();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSupportAccountCenter(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			bool o = obj.IsSupportAccountCenter();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSupportLogout(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			bool o = obj.IsSupportLogout();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int shareImageToWX(IntPtr L)
	{
		try
		{
			// Two overloads are chosen by argument count and types: three slots (object, byte
			// buffer, int) or four slots (object, two byte buffers, int); any other shape raises
			// the error below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(SDKInterfaceAndroid), typeof(byte[]), typeof(int)))
			{
				// CheckTypes has already verified the types, so the unchecked ToObject and
				// lua_tonumber reads are enough; the number is truncated to int, so 1.8 becomes 1.
				SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.ToObject(L, 1);
				byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
				int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
				obj.shareImageToWX(arg0, arg1);
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(SDKInterfaceAndroid), typeof(byte[]), typeof(byte[]), typeof(int)))
			{
				SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.ToObject(L, 1);
				byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
				byte[] arg1 = ToLua.CheckByteBuffer(L, 3);
				int arg2 = (int)LuaDLL.lua_tonumber(L, 4);
				obj.shareImageToWX(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// luaL_throw raises this message as a Lua error, which happens for example on a
				// call with two or five arguments.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: SDKInterfaceAndroid.shareImageToWX");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InvitationByWX(IntPtr L)
	{
		try
		{
			// The six slots are the instance, a byte buffer, three strings and a number.
			ToLua.CheckArgsCount(L, 6);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			string arg2 = ToLua.CheckString(L, 4);
			string arg3 = ToLua.CheckString(L, 5);
			// luaL_checknumber raises a Lua error for a non-number, unlike lua_tonumber, and the
			// result is truncated toward zero before the call, so 3.9 becomes 3.
			int arg4 = (int)LuaDLL.luaL_checknumber(L, 6);
			obj.InvitationByWX(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int shareImageToWXByPath(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SDKInterfaceAndroid obj = (SDKInterfaceAndroid)ToLua.CheckObject(L, 1, typeof(SDKInterfaceAndroid));
			string arg0 = ToLua.CheckString(L, 2);
			// As in InvitationByWX, the number is checked and then truncated to int, and the path
			// string is passed on as received.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.shareImageToWXByPath(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// For a nil value ToObject returns null, so nil is pushed instead of calling ToString on
		// it.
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
