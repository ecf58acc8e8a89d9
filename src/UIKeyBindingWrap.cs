/// <summary>
/// Exposes the UIKeyBinding component to a Lua state so scripts can compare instances, turn them
/// into strings, and read or write keyCode, modifier and action. Register opens a class entry with
/// MonoBehaviour as its base, binds the __eq and __tostring metamethods, and pairs each property
/// with a getter and a setter callback, then closes the entry. Every property callback takes the
/// component from Lua stack slot 1 and casts it. A getter pushes one value and returns 1; a setter
/// reads slot 2, assigns it and returns 0. Exceptions become Lua errors through toluaL_exception,
/// with a nil-index message when slot 1 held nil.
/// </summary>
public class UIKeyBindingWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIKeyBinding), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("keyCode", get_keyCode, set_keyCode);
		L.RegVar("modifier", get_modifier, set_modifier);
		L.RegVar("action", get_action, set_action);
		// Every RegFunction and RegVar call above must sit between BeginClass and EndClass to be
		// attached to this class entry.
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			// Raises a Lua error unless exactly two arguments were passed, so the two reads below
			// always have a slot to look at.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// A value that is not a UnityEngine.Object makes this cast throw, and the catch
			// reports it as a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Both operands are typed as UnityEngine.Object, so Unity's overloaded == is used and
			// a destroyed component compares equal to nil.
			bool o = obj == arg0;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// No try block here; a nil receiver becomes a pushed nil rather than an error, so exactly
		// one value is returned either way.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_keyCode(System.IntPtr L)
	{
		object o = null;

		try
		{
			// o is stored before the cast so the catch can tell a nil receiver apart from other
			// failures. With nil in slot 1 the cast yields null, obj.keyCode throws, and the user
			// sees "attempt to index keyCode on a nil value"; with a wrong type the cast throws
			// and e.Message is passed on instead.
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyBinding obj = (UIKeyBinding)o;
			UnityEngine.KeyCode ret = obj.keyCode;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index keyCode on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_modifier(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyBinding obj = (UIKeyBinding)o;
			UIKeyBinding.Modifier ret = obj.modifier;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index modifier on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_action(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyBinding obj = (UIKeyBinding)o;
			UIKeyBinding.Action ret = obj.action;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index action on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_keyCode(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyBinding obj = (UIKeyBinding)o;
			// CheckObject raises an error unless slot 2 holds a KeyCode, so a bad value never
			// reaches the component.
			UnityEngine.KeyCode arg0 = (UnityEngine.KeyCode)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.KeyCode));
			obj.keyCode = arg0;
			// Zero return values tell Lua the assignment produced nothing to push.
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index keyCode on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_modifier(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyBinding obj = (UIKeyBinding)o;
			UIKeyBinding.Modifier arg0 = (UIKeyBinding.Modifier)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIKeyBinding.Modifier));
			obj.modifier = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index modifier on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_action(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyBinding obj = (UIKeyBinding)o;
			UIKeyBinding.Action arg0 = (UIKeyBinding.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIKeyBinding.Action));
			obj.action = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index action on a nil value" : e.Message);
		}
	}
}
