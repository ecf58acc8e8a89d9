/*
 * Exposes ByteBuffer to Lua. Register binds each Lua name to a static callback. Each callback
 * checks its arguments on the Lua stack, calls the matching ByteBuffer member and pushes any
 * result. An exception is caught and handed to toluaL_exception, so a C# error reaches Lua as a
 * Lua error.
 */
using System;
using LuaInterface;

public class LuaFramework_ByteBufferWrap
{
	public static void Register(LuaState L)
	{
		// The class is registered with System.Object as its base.
		L.BeginClass(typeof(LuaFramework.ByteBuffer), typeof(System.Object));
		L.RegFunction("New", new LuaCSFunction(_CreateLuaFramework_ByteBuffer));
		L.RegFunction("WriteShort", new LuaCSFunction(WriteShort));
		L.RegFunction("WriteLong", new LuaCSFunction(WriteLong));
		L.RegFunction("ReadShort", new LuaCSFunction(ReadShort));
		L.RegFunction("ToBytes", new LuaCSFunction(ToBytes));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaFramework_ByteBuffer(IntPtr L)
	{
		try
		{
			// The number of arguments picks the constructor: none gives a writable buffer, and one
			// byte array gives a readable one.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				LuaFramework.ByteBuffer obj = new LuaFramework.ByteBuffer();
				ToLua.PushObject(L, obj);
				return 1;
			}

			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(byte[])))
			{
				byte[] arg0 = ToLua.CheckByteBuffer(L, 1);
				LuaFramework.ByteBuffer obj = new LuaFramework.ByteBuffer(arg0);
				ToLua.PushObject(L, obj);
				return 1;
			}

			// Any other mix of arguments raises a Lua error that names the constructor.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaFramework.ByteBuffer.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteShort(IntPtr L)
	{
		try
		{
			// Argument 1 is the buffer itself, as with a colon call, so the value to write is
			// argument 2.
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.ByteBuffer obj = (LuaFramework.ByteBuffer)ToLua.CheckObject(L, 1, typeof(LuaFramework.ByteBuffer));
			// Lua passes numbers as doubles, and the cast to short drops any fractional part.
			short arg0 = (short)LuaDLL.luaL_checknumber(L, 2);
			obj.WriteShort(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteLong(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.ByteBuffer obj = (LuaFramework.ByteBuffer)ToLua.CheckObject(L, 1, typeof(LuaFramework.ByteBuffer));
			// Takes the same double-to-integer path as WriteShort, but casts to long.
			long arg0 = (long)LuaDLL.luaL_checknumber(L, 2);
			obj.WriteLong(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadShort(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.ByteBuffer obj = (LuaFramework.ByteBuffer)ToLua.CheckObject(L, 1, typeof(LuaFramework.ByteBuffer));
			short o = obj.ReadShort();
			// The short is pushed as a Lua number, and returning 1 tells Lua that one value was
			// pushed.
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToBytes(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.ByteBuffer obj = (LuaFramework.ByteBuffer)ToLua.CheckObject(L, 1, typeof(LuaFramework.ByteBuffer));
			byte[] o = obj.ToBytes();
			// The message bytes go back to Lua as one pushed value, with the writer flushed first
			// inside ToBytes.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
