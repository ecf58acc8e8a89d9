/// <summary>
/// Exposes UIButtonColor to Lua through tolua. Register declares the class under its
/// UIWidgetContainer base and binds four methods, the __eq and __tostring metamethods, and nine
/// read/write fields to the static callbacks below. Each callback reads its arguments from the Lua
/// stack behind the IntPtr, with the component itself at index 1, and returns the number of values
/// it pushed. Method wrappers check the exact argument count before touching the stack, while field
/// accessors rely on a nil receiver throwing inside their try block.
/// </summary>
public class UIButtonColorWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing UIWidgetContainer as the base lets Lua lookups of members not registered here
		// fall through to the base type's wrapper; every RegFunction and RegVar call must come
		// between this and EndClass.
		L.BeginClass(typeof(UIButtonColor), typeof(UIWidgetContainer));
		L.RegFunction("aa", new LuaInterface.LuaCSFunction(aa));
		L.RegFunction("ResetDefaultColor", new LuaInterface.LuaCSFunction(ResetDefaultColor));
		L.RegFunction("SetState", new LuaInterface.LuaCSFunction(SetState));
		L.RegFunction("UpdateColor", new LuaInterface.LuaCSFunction(UpdateColor));
		// Lua compares two userdata with __eq, so mapping it to op_Equality gives Lua the same ==
		// semantics C# code sees for Unity objects.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// Each RegVar pairs a getter with a setter, so the field is both readable and assignable
		// from Lua.
		L.RegVar("a", new LuaInterface.LuaCSFunction(get_a), new LuaInterface.LuaCSFunction(set_a));
		L.RegVar("tweenTarget", new LuaInterface.LuaCSFunction(get_tweenTarget), new LuaInterface.LuaCSFunction(set_tweenTarget));
		L.RegVar("hover", new LuaInterface.LuaCSFunction(get_hover), new LuaInterface.LuaCSFunction(set_hover));
		L.RegVar("pressed", new LuaInterface.LuaCSFunction(get_pressed), new LuaInterface.LuaCSFunction(set_pressed));
		L.RegVar("disabledColor", new LuaInterface.LuaCSFunction(get_disabledColor), new LuaInterface.LuaCSFunction(set_disabledColor));
		L.RegVar("duration", new LuaInterface.LuaCSFunction(get_duration), new LuaInterface.LuaCSFunction(set_duration));
		L.RegVar("state", new LuaInterface.LuaCSFunction(get_state), new LuaInterface.LuaCSFunction(set_state));
		L.RegVar("defaultColor", new LuaInterface.LuaCSFunction(get_defaultColor), new LuaInterface.LuaCSFunction(set_defaultColor));
		L.RegVar("isEnabled", new LuaInterface.LuaCSFunction(get_isEnabled), new LuaInterface.LuaCSFunction(set_isEnabled));
		// Closes the class table opened by BeginClass; registrations after this point would not
		// attach to UIButtonColor.
		L.EndClass();
	}
	
	/// <summary>
	/// The attribute marks the method as a native callback, which ahead-of-time compiled builds
	/// need before Lua can call a static C# method through a function pointer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int aa(System.IntPtr L)
	{
		try
		{
			// Lua passes the receiver as argument 1, so a colon call obj:aa() arrives with exactly
			// one argument; any other count raises an error before the object is read.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			
			UIButtonColor obj = (UIButtonColor)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIButtonColor));
			obj.aa();
			// Returning 0 tells Lua the call produced no results.
			return 0;
		}
		catch(System.Exception e)
		{
			// Catching here keeps a managed exception from unwinding into the native Lua code, and
			// toluaL_exception reports it on the Lua side instead.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ResetDefaultColor(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			
			UIButtonColor obj = (UIButtonColor)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIButtonColor));
			obj.ResetDefaultColor();
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetState(System.IntPtr L)
	{
		try
		{
			// Three stack slots are expected: the component, a State value and a boolean, so
			// obj:SetState(state, flag) from Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			
			UIButtonColor obj = (UIButtonColor)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIButtonColor));
			// CheckObject yields the enum boxed as object; unboxing through int and then casting
			// gives the State value, which works because State is unboxed from its underlying int.
			UIButtonColor.State arg0 = (UIButtonColor.State)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIButtonColor.State));
			// luaL_checkboolean raises a Lua error for a non-boolean value rather than coercing
			// it.
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			obj.SetState(arg0, arg1);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int UpdateColor(System.IntPtr L)
	{
		try
		{
			// Two slots: the component and the boolean passed to UpdateColor.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			
			UIButtonColor obj = (UIButtonColor)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIButtonColor));
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.UpdateColor(arg0);
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Arguments are read with ToObject rather than checked by type, so a non-Unity value
			// fails the cast below and is reported through the catch.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, which also treats a destroyed object
			// as equal to null, not plain reference equality.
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
		// This handler has no try block: a nil or absent argument yields null here and Lua gets
		// nil back instead of an error.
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
	static int get_a(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver apart from a failure
		// inside the field access.
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			// Casting null succeeds, so a nil receiver only fails at the field read below with a
			// NullReferenceException, which the catch rewrites as the "attempt to index" message.
			UIButtonColor obj = (UIButtonColor)arg0;
			int ret = obj.a;
			// Lua numbers are doubles, so the int is widened to a number and arrives in Lua as,
			// say, 3.0-valued 3.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			// When arg0 is non-null the exception's own message is kept, for example an
			// InvalidCastException when index 1 is some other object type.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index a on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_tweenTarget(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			UnityEngine.GameObject ret = obj.tweenTarget;
			// Push handles Unity objects, so a null or destroyed tweenTarget reaches Lua through
			// tolua's object path rather than as a raw reference.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index tweenTarget on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_hover(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			UnityEngine.Color ret = obj.hover;
			// Color is a value type, so Lua receives the colour's current components; changing
			// that Lua value does not alter the component until it is assigned back through
			// set_hover.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index hover on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_pressed(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			UnityEngine.Color ret = obj.pressed;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index pressed on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_disabledColor(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			UnityEngine.Color ret = obj.disabledColor;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index disabledColor on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_duration(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			float ret = obj.duration;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index duration on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_state(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			UIButtonColor.State ret = obj.state;
			// The enum is pushed through tolua's generic Push, so Lua sees a State value
			// comparable with the constants registered by UIButtonColor_StateWrap.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index state on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_defaultColor(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			UnityEngine.Color ret = obj.defaultColor;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index defaultColor on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_isEnabled(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			bool ret = obj.isEnabled;
			// Pushed as a Lua boolean, matching the luaL_checkboolean used by set_isEnabled.
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index isEnabled on a nil value" : e.Message);
		}
	}
	

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_a(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			// luaL_checknumber returns a double and the int cast truncates toward zero, so
			// assigning 2.9 from Lua stores 2 and -2.9 stores -2.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.a = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index a on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_tweenTarget(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			// CheckUnityObject type-checks argument 2 as a GameObject and raises an error for any
			// other type.
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.tweenTarget = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index tweenTarget on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_hover(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			// ToColor reads argument 2 as a Unity Color; setters return 0 because an assignment
			// pushes nothing.
			UnityEngine.Color arg1 = LuaInterface.ToLua.ToColor(L, 2);
			obj.hover = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index hover on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_pressed(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			UnityEngine.Color arg1 = LuaInterface.ToLua.ToColor(L, 2);
			obj.pressed = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index pressed on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_disabledColor(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			UnityEngine.Color arg1 = LuaInterface.ToLua.ToColor(L, 2);
			obj.disabledColor = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index disabledColor on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_duration(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			// The Lua double is narrowed to float, so values beyond float precision are rounded.
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.duration = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index duration on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_state(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			// Same unboxing path as SetState: the boxed State from CheckObject is unboxed as int
			// before the enum cast.
			UIButtonColor.State arg1 = (UIButtonColor.State)(int)LuaInterface.ToLua.CheckObject(L, 2, typeof(UIButtonColor.State));
			obj.state = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index state on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_defaultColor(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			UnityEngine.Color arg1 = LuaInterface.ToLua.ToColor(L, 2);
			obj.defaultColor = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index defaultColor on a nil value" : e.Message);
		}
	}
	
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_isEnabled(System.IntPtr L)
	{
		object arg0 = null;
		
		try
		{
			arg0 = LuaInterface.ToLua.ToObject(L, 1);
			UIButtonColor obj = (UIButtonColor)arg0;
			// A Lua number or nil here is rejected by luaL_checkboolean rather than being read as
			// true or false.
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isEnabled = arg1;
			return 0;
		}
		catch(System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, arg0 == null ? "attempt to index isEnabled on a nil value" : e.Message);
		}
	}
}
