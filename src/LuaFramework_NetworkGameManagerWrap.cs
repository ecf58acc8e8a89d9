/*
 * Exposes a NetworkGameManager to Lua as four instance methods that take the object at stack slot
 * 1. Each callback checks the argument count, then fetches and type-checks the object, then calls
 * the C# method. It returns how many results it pushed: 1 for IsConnected's boolean and 0 for the
 * others. Exceptions reach Lua as errors through toluaL_exception.
 */
using System;
using LuaInterface;

public class LuaFramework_NetworkGameManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.NetworkGameManager), typeof(LuaFramework.Manager));
		L.RegFunction("SendConnect", new LuaCSFunction(SendConnect));
		L.RegFunction("SendMessage", new LuaCSFunction(SendMessage));
		L.RegFunction("DeleteConect", new LuaCSFunction(DeleteConect));
		L.RegFunction("IsConnected", new LuaCSFunction(IsConnected));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendConnect(IntPtr L)
	{
		try
		{
			// The count of 1 is the object alone, so Lua must write obj:SendConnect().
			// obj.SendConnect() passes nothing and fails the count.
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkGameManager obj = (LuaFramework.NetworkGameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkGameManager));
			obj.SendConnect();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendMessage(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.NetworkGameManager obj = (LuaFramework.NetworkGameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkGameManager));
			// Slot 2 must hold a ByteBuffer object; any other value fails CheckObject before
			// SendMessage runs.
			LuaFramework.ByteBuffer arg0 = (LuaFramework.ByteBuffer)ToLua.CheckObject(L, 2, typeof(LuaFramework.ByteBuffer));
			obj.SendMessage(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteConect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkGameManager obj = (LuaFramework.NetworkGameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkGameManager));
			obj.DeleteConect();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsConnected(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.NetworkGameManager obj = (LuaFramework.NetworkGameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.NetworkGameManager));
			bool o = obj.IsConnected();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
