/// <summary>
/// Exposes the UIKeyNavigation component to a Lua state, following the same pattern as the other
/// wrapper: Register binds __eq, __tostring and eight properties, each with a getter and a setter
/// callback. Seven properties are per-instance: their callbacks cast Lua stack slot 1 to the
/// component, then push the field or assign slot 2 to it, and report a nil receiver with an
/// "attempt to index" message. The list property is different: its callbacks touch the static
/// UIKeyNavigation.list and never read slot 1, so they work the same whatever receiver Lua passes.
/// GameObject values are checked with CheckUnityObject, booleans with luaL_checkboolean, and the
/// enum with CheckObject.
/// </summary>
public class UIKeyNavigationWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Base type is MonoBehaviour, matching the other component wrappers.
		L.BeginClass(typeof(UIKeyNavigation), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		// Registered like the instance properties, yet both callbacks read and write one static
		// field shared by every instance.
		L.RegVar("list", get_list, set_list);
		L.RegVar("constraint", get_constraint, set_constraint);
		L.RegVar("onUp", get_onUp, set_onUp);
		L.RegVar("onDown", get_onDown, set_onDown);
		L.RegVar("onLeft", get_onLeft, set_onLeft);
		L.RegVar("onRight", get_onRight, set_onRight);
		L.RegVar("onClick", get_onClick, set_onClick);
		L.RegVar("startsSelected", get_startsSelected, set_startsSelected);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			// Exactly two arguments are required; any other count raises a Lua error before either
			// slot is read.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == is chosen because both sides are typed UnityEngine.Object, so
			// a destroyed component equals nil here.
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
		// A nil receiver pushes nil instead of raising, keeping the one-result contract.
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
	static int get_list(System.IntPtr L)
	{
		// Has no try block and ignores slot 1 because the field is static; the current list is
		// pushed as an object reference.
		LuaInterface.ToLua.PushObject(L, UIKeyNavigation.list);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_constraint(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Stored before the cast so the catch can choose the message: nil in slot 1 means the
			// field access throws and the nil-index text is used, any other failure keeps
			// e.Message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			UIKeyNavigation.Constraint ret = obj.constraint;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// For a nil receiver this yields "attempt to index constraint on a nil value"; for a
			// wrong-typed receiver the cast's own exception message is shown.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index constraint on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_onUp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			// A GameObject field may hold null or a destroyed object; it is pushed as it is
			// without a check.
			UnityEngine.GameObject ret = obj.onUp;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onUp on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_onDown(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			UnityEngine.GameObject ret = obj.onDown;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onDown on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_onLeft(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			UnityEngine.GameObject ret = obj.onLeft;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onLeft on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_onRight(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			UnityEngine.GameObject ret = obj.onRight;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onRight on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_onClick(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			UnityEngine.GameObject ret = obj.onClick;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onClick on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_startsSelected(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			bool ret = obj.startsSelected;
			// The bool is pushed directly as a Lua boolean rather than through the generic Push
			// used by the other getters.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index startsSelected on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_list(System.IntPtr L)
	{
		try
		{
			// The value is in slot 2 because slot 1 holds the receiver of the assignment, which
			// this static setter never reads. CheckObject raises unless slot 2 holds a BetterList
			// of UIKeyNavigation.
			BetterList<UIKeyNavigation> arg0 = (BetterList<UIKeyNavigation>)LuaInterface.ToLua.CheckObject(L, 2, typeof(BetterList<UIKeyNavigation>));
			// Replaces the shared list reference for all instances rather than changing the
			// existing list's contents.
			UIKeyNavigation.list = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			// No receiver is read here, so there is no nil-index case and the plain exception
			// message is reported.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_constraint(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			// Slot 2 must hold a Constraint value, or CheckObject raises before the field is
			// touched.
			UIKeyNavigation.Constraint arg0 = (UIKeyNavigation.Constraint)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIKeyNavigation.Constraint));
			obj.constraint = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index constraint on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_onUp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			// CheckUnityObject raises unless slot 2 holds a GameObject; the cast then gives the
			// typed reference to store.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// Only the reference is stored; the target GameObject is not validated or activated.
			obj.onUp = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onUp on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_onDown(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.onDown = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onDown on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_onLeft(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.onLeft = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onLeft on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_onRight(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.onRight = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onRight on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_onClick(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.onClick = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onClick on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_startsSelected(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			UIKeyNavigation obj = (UIKeyNavigation)o;
			// luaL_checkboolean raises unless slot 2 is a Lua boolean, so the field only ever
			// receives a real bool.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.startsSelected = arg0;
			return 0;
		}
		catch(System.Exception e)
		{
			// A nil receiver gives "attempt to index startsSelected on a nil value"; a non-boolean
			// value in slot 2 is reported with its own message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index startsSelected on a nil value" : e.Message);
		}
	}
}
