/// <summary>
/// Publishes the UIButtonColor.State enum to Lua as a table of four read-only constants plus an
/// IntToEnum converter. Each constant getter pushes its enum value through tolua, so Lua code
/// compares these against values returned by UIButtonColorWrap's state getter.
/// </summary>
public class UIButtonColor_StateWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UIButtonColor.State));
		// A null setter makes the constant read-only from Lua.
		L.RegVar("Normal", new LuaInterface.LuaCSFunction(get_Normal), null);
		L.RegVar("Hover", new LuaInterface.LuaCSFunction(get_Hover), null);
		L.RegVar("Pressed", new LuaInterface.LuaCSFunction(get_Pressed), null);
		L.RegVar("Disabled", new LuaInterface.LuaCSFunction(get_Disabled), null);
		L.RegFunction("IntToEnum", new LuaInterface.LuaCSFunction(IntToEnum));
		L.EndEnum();
	}
	

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Normal(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UIButtonColor.State.Normal);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Hover(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UIButtonColor.State.Hover);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Pressed(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UIButtonColor.State.Pressed);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Disabled(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, UIButtonColor.State.Disabled);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber gives a double that is truncated, so 1.7 becomes 1 before the enum cast.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		UIButtonColor.State o = (UIButtonColor.State)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
