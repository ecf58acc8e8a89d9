/// <summary>
/// Lua binding for SydaVelChatListener: each static wrapper reads its arguments from the Lua stack,
/// calls the matching instance method and returns how many values it pushed back.
/// </summary>
public class SydaVelChatListenerWrap
{
	/// <summary>
	/// Registers the class table with the Lua state. Every RegFunction call has to sit between
	/// BeginClass and EndClass so that the function lands on this class. Each string is the name
	/// Lua code calls, so renaming one breaks Lua callers without any compile error on the C# side.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Declares System.Object as the Lua-side base, so the class inherits no members from
		// another wrapped type; null is passed as the third argument.
		L.BeginClass(typeof(SydaVelChatListener), typeof(System.Object), null);
		L.RegFunction("onSendMessage", new LuaInterface.LuaCSFunction(onSendMessage));
		L.RegFunction("onReceiveMessage", new LuaInterface.LuaCSFunction(onReceiveMessage));
		L.RegFunction("onDownloadMediaInMessage", new LuaInterface.LuaCSFunction(onDownloadMediaInMessage));
		L.RegFunction("onReport", new LuaInterface.LuaCSFunction(onReport));
		L.RegFunction("onStartTalk", new LuaInterface.LuaCSFunction(onStartTalk));
		L.RegFunction("onStopTalk", new LuaInterface.LuaCSFunction(onStopTalk));
		L.RegFunction("onDecodeMessage", new LuaInterface.LuaCSFunction(onDecodeMessage));
		L.RegFunction("onGetMessageList", new LuaInterface.LuaCSFunction(onGetMessageList));
		L.RegFunction("onSetGroupMsgConfig", new LuaInterface.LuaCSFunction(onSetGroupMsgConfig));
		L.RegFunction("onGetGroupMsgConfig", new LuaInterface.LuaCSFunction(onGetGroupMsgConfig));
		L.RegFunction("onGetOfflineMessageList", new LuaInterface.LuaCSFunction(onGetOfflineMessageList));
		L.RegFunction("onGetHistoryMessageList", new LuaInterface.LuaCSFunction(onGetHistoryMessageList));
		L.RegFunction("onStartAPNS", new LuaInterface.LuaCSFunction(onStartAPNS));
		L.RegFunction("onStopAPNS", new LuaInterface.LuaCSFunction(onStopAPNS));
		L.RegFunction("onUpdateUnreadMessageCount", new LuaInterface.LuaCSFunction(onUpdateUnreadMessageCount));
		L.RegFunction("onGetLastMessage", new LuaInterface.LuaCSFunction(onGetLastMessage));
		L.RegFunction("onGetSessionList", new LuaInterface.LuaCSFunction(onGetSessionList));
		L.RegFunction("onGetUnreadMessageCount", new LuaInterface.LuaCSFunction(onGetUnreadMessageCount));
		L.RegFunction("onGetTotalUnreadMessageCount", new LuaInterface.LuaCSFunction(onGetTotalUnreadMessageCount));
		L.RegFunction("onGetTotalUnreadMessageCountOfTypes", new LuaInterface.LuaCSFunction(onGetTotalUnreadMessageCountOfTypes));
		// BackTalkState is exposed under its C# name, alongside the on* handlers, and goes through
		// the same stack-reading pattern.
		L.RegFunction("BackTalkState", new LuaInterface.LuaCSFunction(BackTalkState));
		// "New" is bound to the factory method below, not to a C# member of that name; Lua code
		// creates instances with SydaVelChatListener.New().
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateSydaVelChatListener));
		// __tostring is the Lua metamethod that tostring() and print use on instances of this
		// class.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}
	
	/// <summary>
	/// The attribute marks this static method as a native callback, which ahead-of-time compiled
	/// Mono builds need before the Lua runtime can call it; every wrapper in the class carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateSydaVelChatListener(System.IntPtr L)
	{
		try 
		{
			// lua_gettop returns how many values are on the Lua stack, which for this entry point
			// is the argument count.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only a call with no arguments builds an object. Any argument, including the class
			// table that colon syntax (SydaVelChatListener:New()) would pass, goes to the error
			// branch.
			if (count == 0)
			{
				SydaVelChatListener obj = new SydaVelChatListener();
				// Pushes the new instance onto the stack, and returning 1 tells Lua that one
				// result is waiting there.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error carrying this message; its return value is handed
				// back only to fit the int signature.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SydaVelChatListener.New");
			}
		}
		catch(System.Exception e)
		{
			// Any C# exception thrown while constructing is turned into a Lua error here instead
			// of crossing the native boundary.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// All instance wrappers read the receiver from stack index 1, because Lua calls them as
	/// obj:onSendMessage(code, msg). Here that makes three values: the instance plus two arguments.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onSendMessage(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount raises an error unless exactly 3 values are on the stack, so a
			// missing or extra argument is rejected rather than defaulted.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			// CheckObject raises an error when the value at the index is not of the requested
			// type, so the cast that follows only sees a compatible object.
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			// Enum arguments come back boxed. Unboxing with (int) requires that GotyeStatusCode's
			// underlying type is int before the value is cast back to the enum; otherwise the
			// unbox throws and the catch below reports it.
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeMessage arg1 = (gotye.GotyeMessage)LuaInterface.ToLua.CheckObject(L, 3, typeof(gotye.GotyeMessage));
			obj.onSendMessage(arg0,arg1);
			// Nothing is pushed, so Lua sees no return values from this call.
			return 0;
		}
		catch(System.Exception e)
		{
			// An exception from argument checking or from the handler is converted here into a Lua
			// error, which the Lua caller sees as a failed call.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onReceiveMessage(System.IntPtr L)
	{
		try
		{
			// Two values are expected: the instance at 1 and the message at 2, with no status
			// code.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeMessage arg0 = (gotye.GotyeMessage)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeMessage));
			obj.onReceiveMessage(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int onDownloadMediaInMessage(System.IntPtr L)
    {
        try
        {
            // Same three-slot layout as onSendMessage: the instance, a status code at 2 and a
            // message at 3.
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
            gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
            gotye.GotyeMessage arg1 = (gotye.GotyeMessage)LuaInterface.ToLua.CheckObject(L, 3, typeof(gotye.GotyeMessage));
            obj.onDownloadMediaInMessage(arg0, arg1);
            return 0;
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onReport(System.IntPtr L)
	{
		try
		{
			// Also three slots, ordered instance, status code, message; the order here must match
			// onReport's parameter order.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeMessage arg1 = (gotye.GotyeMessage)LuaInterface.ToLua.CheckObject(L, 3, typeof(gotye.GotyeMessage));
			obj.onReport(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onStartTalk(System.IntPtr L)
	{
		try
		{
			// Four values: the instance, a status code, a chat target and a flag, read in that
			// order and passed straight through.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeChatTarget arg1 = (gotye.GotyeChatTarget)LuaInterface.ToLua.CheckObject(L, 3, typeof(gotye.GotyeChatTarget));
			// luaL_checkboolean raises an error unless slot 4 holds a Lua boolean.
			System.Boolean arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 4);
			obj.onStartTalk(arg0,arg1,arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onStopTalk(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			// onStopTalk reads its boolean at slot 3, before the message at slot 4, so Lua callers
			// pass (code, flag, message). This differs from onStartTalk, where the flag comes
			// last.
			System.Boolean arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			gotye.GotyeMessage arg2 = (gotye.GotyeMessage)LuaInterface.ToLua.CheckObject(L, 4, typeof(gotye.GotyeMessage));
			obj.onStopTalk(arg0,arg1,arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onDecodeMessage(System.IntPtr L)
	{
		try
		{
			// Status code at 2 and message at 3, the same layout as the send and download
			// wrappers.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeMessage arg1 = (gotye.GotyeMessage)LuaInterface.ToLua.CheckObject(L, 3, typeof(gotye.GotyeMessage));
			obj.onDecodeMessage(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onGetMessageList(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			// The type handed to CheckObject is the closed generic List<GotyeMessage>, so slot 3
			// must hold a list object of that exact element type.
			System.Collections.Generic.List<gotye.GotyeMessage> arg1 = (System.Collections.Generic.List<gotye.GotyeMessage>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.List<gotye.GotyeMessage>));
			obj.onGetMessageList(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onSetGroupMsgConfig(System.IntPtr L)
	{
		try
		{
			// Four values: the instance, a status code, a group and a group message config.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeGroup arg1 = (gotye.GotyeGroup)LuaInterface.ToLua.CheckObject(L, 3, typeof(gotye.GotyeGroup));
			// GotyeGroupMsgConfig is read with the same int-unboxing pattern as the status code,
			// so its underlying type must also be int.
			GotyeGroupMsgConfig arg2 = (GotyeGroupMsgConfig)(int)LuaInterface.ToLua.CheckObject(L, 4, typeof(GotyeGroupMsgConfig));
			obj.onSetGroupMsgConfig(arg0,arg1,arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onGetGroupMsgConfig(System.IntPtr L)
	{
		try
		{
			// The getter reads the same four slots as onSetGroupMsgConfig, and it takes the config
			// value as an input argument.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			gotye.GotyeGroup arg1 = (gotye.GotyeGroup)LuaInterface.ToLua.CheckObject(L, 3, typeof(gotye.GotyeGroup));
			GotyeGroupMsgConfig arg2 = (GotyeGroupMsgConfig)(int)LuaInterface.ToLua.CheckObject(L, 4, typeof(GotyeGroupMsgConfig));
			obj.onGetGroupMsgConfig(arg0,arg1,arg2);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onGetOfflineMessageList(System.IntPtr L)
	{
		try
		{
			// Same status-code-plus-message-list layout as onGetMessageList.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			System.Collections.Generic.List<gotye.GotyeMessage> arg1 = (System.Collections.Generic.List<gotye.GotyeMessage>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.List<gotye.GotyeMessage>));
			obj.onGetOfflineMessageList(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onGetHistoryMessageList(System.IntPtr L)
	{
		try
		{
			// Same layout again; only the instance method called differs.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			System.Collections.Generic.List<gotye.GotyeMessage> arg1 = (System.Collections.Generic.List<gotye.GotyeMessage>)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.List<gotye.GotyeMessage>));
			obj.onGetHistoryMessageList(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onStartAPNS(System.IntPtr L)
	{
		try
		{
			// Just the instance and a status code, so exactly two stack values.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			obj.onStartAPNS(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onStopAPNS(System.IntPtr L)
	{
		try
		{
			// Mirrors onStartAPNS: two values, with the status code at slot 2.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			obj.onStopAPNS(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onUpdateUnreadMessageCount(System.IntPtr L)
	{
		try
		{
			// Two values, the instance and a status code; no count is passed in from Lua here.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeStatusCode arg0 = (gotye.GotyeStatusCode)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeStatusCode));
			obj.onUpdateUnreadMessageCount(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onGetLastMessage(System.IntPtr L)
	{
		try
		{
			// There is no status code here: slot 2 is a chat target and slot 3 is a message.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeChatTarget arg0 = (gotye.GotyeChatTarget)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeChatTarget));
			gotye.GotyeMessage arg1 = (gotye.GotyeMessage)LuaInterface.ToLua.CheckObject(L, 3, typeof(gotye.GotyeMessage));
			obj.onGetLastMessage(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onGetSessionList(System.IntPtr L)
	{
		try
		{
			// A single argument at slot 2, which must be a List<GotyeChatTarget> object.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			System.Collections.Generic.List<gotye.GotyeChatTarget> arg0 = (System.Collections.Generic.List<gotye.GotyeChatTarget>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<gotye.GotyeChatTarget>));
			obj.onGetSessionList(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onGetUnreadMessageCount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			gotye.GotyeChatTarget arg0 = (gotye.GotyeChatTarget)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeChatTarget));
			// luaL_checknumber returns a double, and the (int) cast truncates toward zero, so 4.9
			// becomes 4 and -2.5 becomes -2. A non-number raises an error.
			System.Int32 arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.onGetUnreadMessageCount(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onGetTotalUnreadMessageCount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			// The count is read the same truncating way, so fractional values lose their fraction
			// before reaching the handler.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.onGetTotalUnreadMessageCount(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int onGetTotalUnreadMessageCountOfTypes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			// Slot 2 must be a List of GotyeChatTargetType values, and the truncated count follows
			// at slot 3.
			System.Collections.Generic.List<gotye.GotyeChatTargetType> arg0 = (System.Collections.Generic.List<gotye.GotyeChatTargetType>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<gotye.GotyeChatTargetType>));
			System.Int32 arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.onGetTotalUnreadMessageCountOfTypes(arg0,arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int BackTalkState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SydaVelChatListener obj = (SydaVelChatListener)LuaInterface.ToLua.CheckObject(L, 1, typeof(SydaVelChatListener));
			// The single argument must be a Lua boolean, checked the same way as the talk flags.
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.BackTalkState(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// ToObject reads slot 1 without a type check, since the metamethod receives whatever value
		// Lua is converting to a string.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		// A null object pushes nil instead of calling ToString.
		if(obj != null) 
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else 
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		// Exactly one value is pushed on either branch, so tostring always gets a result.
		return 1;
	}
}
