/*
 * Publishes gotye.GotyeStatusCode to Lua as a read-only enum table. Register binds each member
 * name to a getter that pushes that constant, and it also adds IntToEnum for turning a plain
 * number back into the enum type. The getters read no arguments, and each pushes exactly one
 * value, which is why each returns 1. Every RegVar passes null as the setter, so Lua scripts can
 * read the constants but cannot assign them. IntToEnum handles status values that reach Lua only
 * as numbers.
 */
using System;
using LuaInterface;

public class gotye_GotyeStatusCodeWrap
{
	public static void Register(LuaState L)
	{
		// BeginEnum and EndEnum bracket the registration, and every name added between them
		// belongs to the enum's Lua table.
		L.BeginEnum(typeof(gotye.GotyeStatusCode));
		// A null setter makes the member read-only from Lua, and the string is the exact name Lua
		// scripts must use.
		L.RegVar("CodeWaitingCallback", get_CodeWaitingCallback, null);
		L.RegVar("CodeOK", get_CodeOK, null);
		L.RegVar("CodeSystemBusy", get_CodeSystemBusy, null);
		L.RegVar("CodeNotLoginYet", get_CodeNotLoginYet, null);
		L.RegVar("CodeCreateFileFailed", get_CodeCreateFileFailed, null);
		L.RegVar("CodeTargetIsSelf", get_CodeTargetIsSelf, null);
		L.RegVar("CodeReloginOK", get_CodeReloginOK, null);
		L.RegVar("CodeOfflineLoginOK", get_CodeOfflineLoginOK, null);
		// GroupCount is registered like every other member and appears in Lua alongside the names
		// that start with Code.
		L.RegVar("GroupCount", get_GroupCount, null);
		L.RegVar("CodeNoGroup", get_CodeNoGroup, null);
		L.RegVar("CodeTimeout", get_CodeTimeout, null);
		L.RegVar("CodeInexistenceGroup", get_CodeInexistenceGroup, null);
		L.RegVar("CodeVerifyFailed", get_CodeVerifyFailed, null);
		L.RegVar("CodeNoPermission", get_CodeNoPermission, null);
		L.RegVar("CodeRepeatOper", get_CodeRepeatOper, null);
		L.RegVar("CodeGroupNotFound", get_CodeGroupNotFound, null);
		L.RegVar("CodeUserNotFound", get_CodeUserNotFound, null);
		L.RegVar("CodeLoginFailed", get_CodeLoginFailed, null);
		L.RegVar("CodeForceLogout", get_CodeForceLogout, null);
		L.RegVar("CodeNetworkDisConnected", get_CodeNetworkDisConnected, null);
		L.RegVar("CodeRoomNotExist", get_CodeRoomNotExist, null);
		L.RegVar("CodeRoomIsFull", get_CodeRoomIsFull, null);
		L.RegVar("CodeNotInRoom", get_CodeNotInRoom, null);
		L.RegVar("CodeForbidden", get_CodeForbidden, null);
		L.RegVar("CodeAlreadyInRoom", get_CodeAlreadyInRoom, null);
		L.RegVar("CodeUserNotExist", get_CodeUserNotExist, null);
		L.RegVar("CodeRequestMicFailed", get_CodeRequestMicFailed, null);
		L.RegVar("CodeVoiceTimeOver", get_CodeVoiceTimeOver, null);
		L.RegVar("CodeRecorderBusy", get_CodeRecorderBusy, null);
		L.RegVar("CodeVoiceTooShort", get_CodeVoiceTooShort, null);
		L.RegVar("CodeInvalidArgument", get_CodeInvalidArgument, null);
		L.RegVar("CodeServerProcessError", get_CodeServerProcessError, null);
		L.RegVar("CodeDBError", get_CodeDBError, null);
		// Lua sees the name exactly as it is spelled in this string, so scripts must write
		// CodeUnkonwnError.
		L.RegVar("CodeUnkonwnError", get_CodeUnkonwnError, null);
		// IntToEnum is registered as a function rather than a variable, so Lua calls it with a
		// number argument.
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeWaitingCallback(IntPtr L)
	{
		// The constant is passed as the enum type itself, not cast to int, so ToLua uses its enum
		// or object push rather than a numeric push.
		ToLua.Push(L, gotye.GotyeStatusCode.CodeWaitingCallback);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeOK(IntPtr L)
	{
		// Nothing on the stack is read, so these getters behave the same whatever arguments Lua
		// passes.
		ToLua.Push(L, gotye.GotyeStatusCode.CodeOK);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeSystemBusy(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeSystemBusy);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeNotLoginYet(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeNotLoginYet);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeCreateFileFailed(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeCreateFileFailed);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeTargetIsSelf(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeTargetIsSelf);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeReloginOK(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeReloginOK);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeOfflineLoginOK(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeOfflineLoginOK);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GroupCount(IntPtr L)
	{
		// GroupCount is pushed through the same enum path as the status codes, so Lua cannot tell
		// it apart by type.
		ToLua.Push(L, gotye.GotyeStatusCode.GroupCount);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeNoGroup(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeNoGroup);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeTimeout(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeTimeout);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeInexistenceGroup(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeInexistenceGroup);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeVerifyFailed(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeVerifyFailed);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeNoPermission(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeNoPermission);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeRepeatOper(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeRepeatOper);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeGroupNotFound(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeGroupNotFound);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeUserNotFound(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeUserNotFound);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeLoginFailed(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeLoginFailed);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeForceLogout(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeForceLogout);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeNetworkDisConnected(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeNetworkDisConnected);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeRoomNotExist(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeRoomNotExist);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeRoomIsFull(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeRoomIsFull);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeNotInRoom(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeNotInRoom);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeForbidden(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeForbidden);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeAlreadyInRoom(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeAlreadyInRoom);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeUserNotExist(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeUserNotExist);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeRequestMicFailed(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeRequestMicFailed);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeVoiceTimeOver(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeVoiceTimeOver);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeRecorderBusy(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeRecorderBusy);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeVoiceTooShort(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeVoiceTooShort);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeInvalidArgument(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeInvalidArgument);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeServerProcessError(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeServerProcessError);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeDBError(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeDBError);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CodeUnkonwnError(IntPtr L)
	{
		ToLua.Push(L, gotye.GotyeStatusCode.CodeUnkonwnError);
		return 1;
	}
	/// <summary>
	/// Unlike the getters, this callback does read stack slot 1, and it has no try block or
	/// argument-count check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber does not raise on bad input: a non-numeric or missing argument reads as 0,
		// and the cast truncates fractions, so 4.9 becomes 4.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// C# allows any int in this cast; a number with no matching member still yields a
		// GotyeStatusCode, just one without a name, and no range check is made.
		gotye.GotyeStatusCode o = (gotye.GotyeStatusCode)arg0;
		// The value is pushed the same way the named getters push theirs, so results from
		// IntToEnum and from the constants have the same form in Lua.
		ToLua.Push(L, o);
		return 1;
	}
}
