/// <summary>
/// Exposes UIButtonKeys to Lua through tolua, declaring it under UIKeyNavigation and binding
/// Upgrade, the __eq and __tostring metamethods, and five read/write fields that each hold another
/// UIButtonKeys. Each callback reads the component from Lua stack index 1 and returns the number of
/// values pushed. Getters and setters let Lua read and rewire these five references between
/// buttons; a setter rejects any value that is not a UIButtonKeys, and a nil receiver is reported
/// as an "attempt to index" error.
/// </summary>
public class UIButtonKeysWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Members not registered here are looked up through the UIKeyNavigation base wrapper.
		L.BeginClass(typeof(UIButtonKeys), typeof(UIKeyNavigation));
		L.RegFunction("Upgrade", new LuaInterface.LuaCSFunction(Upgrade));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("selectOnClick", new LuaInterface.LuaCSFunction(get_selectOnClick), new LuaInterface.LuaCSFunction(set_selectOnClick));
		L.RegVar("selectOnUp", new LuaInterface.LuaCSFunction(get_selectOnUp), new LuaInterface.LuaCSFunction(set_selectOnUp));
		L.RegVar("selectOnDown", new LuaInterface.LuaCSFunction(get_selectOnDown), new LuaInterface.LuaCSFunction(set_selectOnDown));
		L.RegVar("selectOnLeft", new LuaInterface.LuaCSFunction(get_selectOnLeft), new LuaInterface.LuaCSFunction(set_selectOnLeft));
		L.RegVar("selectOnRight", new LuaInterface.LuaCSFunction(get_selectOnRight), new LuaInterface.LuaCSFunction(set_selectOnRight));
		L.EndClass();
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Upgrade(System.IntPtr L)
	{
		try
		{
			// Only the receiver is expected, matching a colon call obj:Upgrade() with no further
			// arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			
			UIButtonKeys obj = (UIButtonKeys)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIButtonKeys));
			obj.Upgrade();
			// Upgrade's effect happens on the C# side; nothing is returned to Lua.
			return 0;
		}
		catch(System.Exception e)
		{
			// Any exception from the argument check, the type check or Upgrade itself is reported
			// as a Lua error here.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			// Both operands must be present; a single argument fails the count check before either
			// is read.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// UnityEngine.Object's == is used, so a destroyed button compares equal to nil-backed
			// null rather than to its stale reference.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// No try here: a nil argument makes Lua receive nil instead of raising an error.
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

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_selectOnClick(System.IntPtr L)
	{
		// Kept outside the try so the catch can distinguish a nil receiver from other failures.
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			// A null receiver passes this cast and throws at the field read, which the catch turns
			// into the "attempt to index" message.
			UIButtonKeys obj = (UIButtonKeys)arg0;
			UIButtonKeys ret = obj.selectOnClick;
			// The field holds a Unity object, so Push hands Lua the tolua object for that
			// component.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// For a non-null receiver the original exception message, such as a failed cast, is
			// passed on unchanged.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index selectOnClick on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_selectOnUp(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonKeys obj = (UIButtonKeys)arg0;
			UIButtonKeys ret = obj.selectOnUp;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index selectOnUp on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_selectOnDown(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonKeys obj = (UIButtonKeys)arg0;
			UIButtonKeys ret = obj.selectOnDown;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index selectOnDown on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_selectOnLeft(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonKeys obj = (UIButtonKeys)arg0;
			UIButtonKeys ret = obj.selectOnLeft;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index selectOnLeft on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_selectOnRight(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonKeys obj = (UIButtonKeys)arg0;
			UIButtonKeys ret = obj.selectOnRight;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index selectOnRight on a nil value" : e.Message);
		}
	}
	

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_selectOnClick(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonKeys obj = (UIButtonKeys)arg0;
			// CheckUnityObject raises an error unless argument 2 is a UIButtonKeys, so a
			// GameObject or other component cannot be stored in the field.
			UIButtonKeys arg1 = (UIButtonKeys)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UIButtonKeys));
			// The assignment stores a reference, so later changes to the target component are seen
			// through this field.
			obj.selectOnClick = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index selectOnClick on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_selectOnUp(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonKeys obj = (UIButtonKeys)arg0;
			UIButtonKeys arg1 = (UIButtonKeys)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UIButtonKeys));
			obj.selectOnUp = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index selectOnUp on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_selectOnDown(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonKeys obj = (UIButtonKeys)arg0;
			UIButtonKeys arg1 = (UIButtonKeys)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UIButtonKeys));
			obj.selectOnDown = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index selectOnDown on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_selectOnLeft(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonKeys obj = (UIButtonKeys)arg0;
			UIButtonKeys arg1 = (UIButtonKeys)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UIButtonKeys));
			obj.selectOnLeft = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index selectOnLeft on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_selectOnRight(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonKeys obj = (UIButtonKeys)arg0;
			// Same type check as the other setters; each of the five setters differs only in which
			// field it writes.
			UIButtonKeys arg1 = (UIButtonKeys)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UIButtonKeys));
			obj.selectOnRight = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			// Every setter uses the same nil-receiver test as its getter, so Lua sees one message
			// per field for both reads and writes.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index selectOnRight on a nil value" : e.Message);
		}
	}
}
