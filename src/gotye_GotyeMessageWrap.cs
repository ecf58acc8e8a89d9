/*
 * Exposes gotye.GotyeMessage to Lua through the ToLua runtime. Register declares the class on a
 * LuaState and maps each Lua-visible name to a static callback that receives the raw Lua state
 * pointer. Every callback reads its arguments from the Lua stack, calls the matching member or
 * static factory of the message type, pushes any result and returns how many values it pushed.
 * Instance methods and property accessors expect the message itself at stack index 1, as a colon
 * call or field access supplies it, while the static factories pick an overload by argument count
 * and types. Managed exceptions are caught and turned into Lua errors so they do not unwind
 * through native Lua frames.
 */
using LuaInterface;

public class gotye_GotyeMessageWrap {
	/// <summary>
	/// Every RegFunction and RegVar call sits between BeginClass and EndClass, so anything added to
	/// this class's Lua surface belongs inside that pair.
	/// </summary>
	public static void Register(LuaInterface.LuaState L) {
		// Registers GotyeMessage in the Lua class table with System.Object given as its base type.
		L.BeginClass(typeof(gotye.GotyeMessage), typeof(System.Object));
		// RegFunction binds a Lua-visible name to a static callback. Instance methods such as this
		// one are meant to be called with a colon, for example msg:PutExtraData(buf).
		L.RegFunction("PutExtraData", PutExtraData);
		L.RegFunction("GetExtraData", GetExtraData);
		L.RegFunction("GetExtraString", GetExtraString);
		L.RegFunction("GetUserData", GetUserData);
		L.RegFunction("CreateTextMessage", CreateTextMessage);
		L.RegFunction("CreateImageMessage", CreateImageMessage);
		L.RegFunction("CreateUserDataMessage", CreateUserDataMessage);
		L.RegFunction("jsonToMessage", jsonToMessage);
		L.RegFunction("equals", equals);
		// __tostring is a Lua metamethod name, so tostring(msg) and print(msg) call Lua_ToString
		// instead of exposing it as an ordinary field.
		L.RegFunction("__tostring", Lua_ToString);
		// Each RegVar pairs a getter with a setter. Reading msg.Date in Lua calls get_Date, and
		// assigning msg.Date = v calls set_Date with the message at index 1 and v at index 2.
		L.RegVar("Date", get_Date, set_Date);
		L.RegVar("DbId", get_DbId, set_DbId);
		L.RegVar("Id", get_Id, set_Id);
		L.RegVar("Media", get_Media, set_Media);
		L.RegVar("Extra", get_Extra, set_Extra);
		L.RegVar("UserData", get_UserData, set_UserData);
		L.RegVar("ExtraData", get_ExtraData, set_ExtraData);
		L.RegVar("Receiver", get_Receiver, set_Receiver);
		L.RegVar("ReceiverType", get_ReceiverType, set_ReceiverType);
		L.RegVar("Sender", get_Sender, set_Sender);
		L.RegVar("SenderType", get_SenderType, set_SenderType);
		L.RegVar("Text", get_Text, set_Text);
		L.RegVar("Type", get_Type, set_Type);
		L.RegVar("Status", get_Status, set_Status);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback that native Lua code invokes through a
	/// delegate, which ahead-of-time compiled Mono builds require. Returns 0 because nothing is
	/// pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PutExtraData(System.IntPtr L) {
		try {
			// Exactly two stack values are required, the message and the buffer. Any other count
			// raises a Lua error before the object is touched.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// CheckObject raises a Lua error unless index 1 holds a GotyeMessage, so obj is never
			// null past this line.
			gotye.GotyeMessage obj = (gotye.GotyeMessage)LuaInterface.ToLua.CheckObject(L, 1, typeof(gotye.GotyeMessage));
			// Raises a Lua error if index 2 cannot be read as a byte buffer; otherwise the bytes
			// are passed on to the message.
			byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
			obj.PutExtraData(arg0);
			return 0;
		}
		catch(System.Exception e) {
			// toluaL_exception turns the managed exception into a Lua error, so script code sees
			// an ordinary error and can catch it with pcall.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetExtraData(System.IntPtr L) {
		try {
			// Only the message itself is expected. Extra arguments are an error rather than being
			// ignored.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)LuaInterface.ToLua.CheckObject(L, 1, typeof(gotye.GotyeMessage));
			byte[] o = obj.GetExtraData();
			// Pushes the byte array through ToLua.Push's byte[] overload as the method's single
			// result.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetExtraString(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)LuaInterface.ToLua.CheckObject(L, 1, typeof(gotye.GotyeMessage));
			string o = obj.GetExtraString();
			// The C# string is pushed as a Lua string, and 1 tells Lua that one result was
			// produced.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetUserData(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)LuaInterface.ToLua.CheckObject(L, 1, typeof(gotye.GotyeMessage));
			byte[] o = obj.GetUserData();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateTextMessage(System.IntPtr L) {
		try {
			// Overload resolution: lua_gettop gives the argument count, and CheckTypes tests the
			// types from index 1 onward. The first branch where both the count and the types match
			// wins.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Calling with (target, "hello") matches here and uses the two-argument factory.
			// Calling with (sender, receiver, "hello") fails the count test and falls through to
			// the next branch.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(gotye.GotyeChatTarget), typeof(string))) {
				// ToObject is used without a further check because CheckTypes has already
				// confirmed the type at this index.
				gotye.GotyeChatTarget arg0 = (gotye.GotyeChatTarget)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				gotye.GotyeMessage o = gotye.GotyeMessage.CreateTextMessage(arg0,arg1);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(gotye.GotyeChatTarget), typeof(gotye.GotyeChatTarget), typeof(string))) {
				gotye.GotyeChatTarget arg0 = (gotye.GotyeChatTarget)LuaInterface.ToLua.ToObject(L, 1);
				gotye.GotyeChatTarget arg1 = (gotye.GotyeChatTarget)LuaInterface.ToLua.ToObject(L, 2);
				string arg2 = LuaInterface.ToLua.ToString(L, 3);
				gotye.GotyeMessage o = gotye.GotyeMessage.CreateTextMessage(arg0,arg1,arg2);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			// Reached only when no branch matched, for example two arguments whose second is a
			// number. luaL_throw raises a Lua error naming the method.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: gotye.GotyeMessage.CreateTextMessage");
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateImageMessage(System.IntPtr L) {
		try {
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Uses the same dispatch as CreateTextMessage. Two arguments select the single-target
			// overload, and three select the overload with two chat targets before the string.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(gotye.GotyeChatTarget), typeof(string))) {
				gotye.GotyeChatTarget arg0 = (gotye.GotyeChatTarget)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				gotye.GotyeMessage o = gotye.GotyeMessage.CreateImageMessage(arg0,arg1);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(gotye.GotyeChatTarget), typeof(gotye.GotyeChatTarget), typeof(string))) {
				gotye.GotyeChatTarget arg0 = (gotye.GotyeChatTarget)LuaInterface.ToLua.ToObject(L, 1);
				gotye.GotyeChatTarget arg1 = (gotye.GotyeChatTarget)LuaInterface.ToLua.ToObject(L, 2);
				string arg2 = LuaInterface.ToLua.ToString(L, 3);
				gotye.GotyeMessage o = gotye.GotyeMessage.CreateImageMessage(arg0,arg1,arg2);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			// Any other count or combination of types ends here with a Lua error.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: gotye.GotyeMessage.CreateImageMessage");
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CreateUserDataMessage(System.IntPtr L) {
		try {
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Four overloads are tried in order, and two of them take three arguments.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(gotye.GotyeChatTarget), typeof(string))) {
				gotye.GotyeChatTarget arg0 = (gotye.GotyeChatTarget)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				gotye.GotyeMessage o = gotye.GotyeMessage.CreateUserDataMessage(arg0,arg1);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(gotye.GotyeChatTarget), typeof(byte[]), typeof(int))) {
				gotye.GotyeChatTarget arg0 = (gotye.GotyeChatTarget)LuaInterface.ToLua.ToObject(L, 1);
				byte[] arg1 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
				// lua_tonumber yields a double, and the cast to int truncates toward zero, so 4.9
				// becomes 4.
				int arg2 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				gotye.GotyeMessage o = gotye.GotyeMessage.CreateUserDataMessage(arg0,arg1,arg2);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(gotye.GotyeChatTarget), typeof(gotye.GotyeChatTarget), typeof(string))) {
				gotye.GotyeChatTarget arg0 = (gotye.GotyeChatTarget)LuaInterface.ToLua.ToObject(L, 1);
				gotye.GotyeChatTarget arg1 = (gotye.GotyeChatTarget)LuaInterface.ToLua.ToObject(L, 2);
				string arg2 = LuaInterface.ToLua.ToString(L, 3);
				gotye.GotyeMessage o = gotye.GotyeMessage.CreateUserDataMessage(arg0,arg1,arg2);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(gotye.GotyeChatTarget), typeof(gotye.GotyeChatTarget), typeof(byte[]), typeof(int))) {
				gotye.GotyeChatTarget arg0 = (gotye.GotyeChatTarget)LuaInterface.ToLua.ToObject(L, 1);
				gotye.GotyeChatTarget arg1 = (gotye.GotyeChatTarget)LuaInterface.ToLua.ToObject(L, 2);
				byte[] arg2 = LuaInterface.ToLua.CheckByteBuffer(L, 3);
				// Truncated toward zero in the same way as the three-argument byte branch.
				int arg3 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				gotye.GotyeMessage o = gotye.GotyeMessage.CreateUserDataMessage(arg0,arg1,arg2,arg3);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: gotye.GotyeMessage.CreateUserDataMessage");
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int jsonToMessage(System.IntPtr L) {
		try {
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// The GotyeJsonData test comes first. A plain Lua string at index 1 fails it and is
			// handled by the string branch below.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(gotyejson.GotyeJsonData))) {
				gotyejson.GotyeJsonData arg0 = (gotyejson.GotyeJsonData)LuaInterface.ToLua.ToObject(L, 1);
				gotye.GotyeMessage o = gotye.GotyeMessage.jsonToMessage(arg0);
				LuaInterface.ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(string))) {
				string arg0 = ToLua.ToString(L, 1);
				gotye.GotyeMessage o = gotye.GotyeMessage.jsonToMessage(arg0);
				ToLua.PushObject(L, o);
				return 1;
			}
			// A single argument of any other type, or any other count, raises a Lua error.
			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: gotye.GotyeMessage.jsonToMessage");
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int equals(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)LuaInterface.ToLua.CheckObject(L, 1, typeof(gotye.GotyeMessage));
			// ToVarObject takes whatever Lua value sits at index 2 and converts it to a managed
			// object, so nil, numbers or other userdata still reach obj.equals.
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			bool o = obj.equals(arg0);
			// The comparison result is pushed as a Lua boolean.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L) {
		// Unlike the other callbacks there is no try/catch. A nil or missing value at index 1
		// yields nil instead of raising an error.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null) {
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else {
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Date(System.IntPtr L) {
		// o is declared outside the try so the catch can tell the failure apart. When o is null,
		// the cast succeeds but reading Date throws, and the error is reported as indexing a nil
		// value. When o is some other object, the cast throws and its own message is kept.
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			long ret = obj.Date;
			// Lua receives the long as a double, which is exact only for magnitudes up to 2^53.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Date on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DbId(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			long ret = obj.DbId;
			// Converted to a double in the same way as Date, so exactness is limited to magnitudes
			// up to 2^53.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DbId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Id(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			long ret = obj.Id;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Id on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Media(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			gotye.GotyeMedia ret = obj.Media;
			// Media is pushed as a managed object reference through PushObject, so Lua holds a
			// handle to the same GotyeMedia instance.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Media on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Extra(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// Extra is typed as GotyeMedia, like Media, and is unrelated to the ExtraData string
			// or the byte arrays.
			gotye.GotyeMedia ret = obj.Extra;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Extra on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UserData(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			byte[] ret = obj.UserData;
			// UserData goes out through the byte[] overload of Push, the same path GetUserData
			// uses.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UserData on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ExtraData(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// ExtraData is a string property, distinct from the byte array that GetExtraData
			// returns.
			string ret = obj.ExtraData;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ExtraData on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Receiver(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// The receiver chat target is returned as an object reference. Its kind is read
			// separately through ReceiverType.
			gotye.GotyeChatTarget ret = obj.Receiver;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Receiver on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ReceiverType(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			gotye.GotyeChatTargetType ret = obj.ReceiverType;
			// Enum values go through ToLua.Push's enum overload and reach Lua as managed enum
			// values, not raw numbers.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ReceiverType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Sender(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			gotye.GotyeChatTarget ret = obj.Sender;
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Sender on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SenderType(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			gotye.GotyeChatTargetType ret = obj.SenderType;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SenderType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Text(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			string ret = obj.Text;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Text on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Type(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			gotye.GotyeMessageType ret = obj.Type;
			// Type is pushed as a GotyeMessageType enum in the same way as the target types.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Type on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Status(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			gotye.GotyeMessageStatus ret = obj.Status;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Status on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Date(System.IntPtr L) {
		// Setters reuse the getter pattern for the message at index 1 and for the nil-value error.
		// The new value is read from index 2, and nothing is returned to Lua.
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// luaL_checknumber raises a Lua error for a non-number. The double is then truncated
			// toward zero, so 1700.9 becomes 1700.
			long arg0 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.Date = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Date on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_DbId(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// The value is truncated to a long in the same way as in set_Date.
			long arg0 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.DbId = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index DbId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Id(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// Fractional input is dropped by the cast, so 42.5 is stored as 42.
			long arg0 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.Id = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Id on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Media(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// CheckObject raises a Lua error unless index 2 is a GotyeMedia, so the property is
			// left unchanged on bad input.
			gotye.GotyeMedia arg0 = (gotye.GotyeMedia)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeMedia));
			obj.Media = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Media on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Extra(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// Requires a GotyeMedia at index 2, matching the type that get_Extra returns.
			gotye.GotyeMedia arg0 = (gotye.GotyeMedia)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeMedia));
			obj.Extra = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Extra on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_UserData(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// Raises a Lua error if index 2 cannot be converted to a byte array; otherwise the
			// bytes replace UserData.
			byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
			obj.UserData = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UserData on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ExtraData(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// CheckString reads index 2 as a string and raises a Lua error on incompatible types.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.ExtraData = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ExtraData on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Receiver(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// The receiver must be a GotyeChatTarget object. ReceiverType is a separate property
			// and is not updated here.
			gotye.GotyeChatTarget arg0 = (gotye.GotyeChatTarget)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeChatTarget));
			obj.Receiver = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Receiver on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ReceiverType(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// Enums arrive as managed objects, so CheckObject with the enum type validates the
			// value and the cast unboxes it.
			gotye.GotyeChatTargetType arg0 = (gotye.GotyeChatTargetType)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeChatTargetType));
			obj.ReceiverType = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ReceiverType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Sender(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// Validated in the same way as set_Receiver, and SenderType is left as it was.
			gotye.GotyeChatTarget arg0 = (gotye.GotyeChatTarget)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeChatTarget));
			obj.Sender = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Sender on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SenderType(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			gotye.GotyeChatTargetType arg0 = (gotye.GotyeChatTargetType)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeChatTargetType));
			obj.SenderType = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SenderType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Text(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// The Text property is replaced with the string from index 2.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.Text = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Text on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Type(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// A GotyeMessageType value pushed by get_Type can be passed straight back here.
			gotye.GotyeMessageType arg0 = (gotye.GotyeMessageType)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeMessageType));
			obj.Type = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Type on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Status(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			gotye.GotyeMessage obj = (gotye.GotyeMessage)o;
			// The status enum is validated by CheckObject and unboxed before assignment.
			gotye.GotyeMessageStatus arg0 = (gotye.GotyeMessageStatus)LuaInterface.ToLua.CheckObject(L, 2, typeof(gotye.GotyeMessageStatus));
			obj.Status = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Status on a nil value" : e.Message);
		}
	}
}
