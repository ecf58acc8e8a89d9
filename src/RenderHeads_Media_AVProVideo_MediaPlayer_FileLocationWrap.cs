/*
 * Exposes the values of the MediaPlayer.FileLocation enum to Lua as read-only fields, plus an
 * IntToEnum converter. Register must run once against a LuaState to build the enum table. Each
 * entry points at a getter that pushes one enum value and returns 1, which is the number of Lua
 * results.
 */
using System;
using LuaInterface;

public class RenderHeads_Media_AVProVideo_MediaPlayer_FileLocationWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(RenderHeads.Media.AVProVideo.MediaPlayer.FileLocation));
		// Passing null as the setter registers each name with no setter, so Lua scripts can read
		// these values but cannot assign them.
		L.RegVar("AbsolutePathOrURL", new LuaCSFunction(get_AbsolutePathOrURL), null);
		L.RegVar("RelativeToProjectFolder", new LuaCSFunction(get_RelativeToProjectFolder), null);
		L.RegVar("RelativeToStreamingAssetsFolder", new LuaCSFunction(get_RelativeToStreamingAssetsFolder), null);
		L.RegVar("RelativeToDataFolder", new LuaCSFunction(get_RelativeToDataFolder), null);
		L.RegVar("RelativeToPeristentDataFolder", new LuaCSFunction(get_RelativeToPeristentDataFolder), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(IntToEnum));
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AbsolutePathOrURL(IntPtr L)
	{
		ToLua.Push(L, RenderHeads.Media.AVProVideo.MediaPlayer.FileLocation.AbsolutePathOrURL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RelativeToProjectFolder(IntPtr L)
	{
		ToLua.Push(L, RenderHeads.Media.AVProVideo.MediaPlayer.FileLocation.RelativeToProjectFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RelativeToStreamingAssetsFolder(IntPtr L)
	{
		ToLua.Push(L, RenderHeads.Media.AVProVideo.MediaPlayer.FileLocation.RelativeToStreamingAssetsFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RelativeToDataFolder(IntPtr L)
	{
		ToLua.Push(L, RenderHeads.Media.AVProVideo.MediaPlayer.FileLocation.RelativeToDataFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RelativeToPeristentDataFolder(IntPtr L)
	{
		ToLua.Push(L, RenderHeads.Media.AVProVideo.MediaPlayer.FileLocation.RelativeToPeristentDataFolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields 0 for a non-number argument, and the cast to int truncates toward
		// zero, so 2.9 becomes 2; C# allows any int to be cast to the enum even when no named
		// member matches it.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		RenderHeads.Media.AVProVideo.MediaPlayer.FileLocation o = (RenderHeads.Media.AVProVideo.MediaPlayer.FileLocation)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
