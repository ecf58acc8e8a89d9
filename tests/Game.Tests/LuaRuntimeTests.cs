/*
 * Exercises the Lua runtime from C#. Each test gets a fresh LuaState with every wrapped type
 * bound, plus a temporary folder that Dispose deletes. The tests load scripts from a search path
 * and from a zipped bundle, see Lua errors surface as LuaException, read and write wrapped C#
 * members and enums, map objects to userdata, check that pcall catches bad arguments, open native
 * modules, and drive Update and coroutines frame by frame through a looper. MyDateTime.a is shared
 * static state, and the test that writes it restores it.
 */
using System;
using System.IO;
using System.IO.Compression;
using LuaInterface;
using RenderHeads.Media.AVProVideo;
using UnityEngine;
using Xunit;

public class LuaRuntimeTests : IDisposable
{
	/// <summary>
	/// A unique folder per instance keeps tests from sharing script files; Logic is created inside
	/// it because the Logic.Twice module is written there.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "lua-" + Guid.NewGuid().ToString("N"));
	readonly LuaState lua;

	/// <summary>
	/// A subclass with no wrap of its own, used to see how Lua treats an object whose exact type
	/// was never registered.
	/// </summary>
	class LateClock : MyDateTime { }

	class Thing { }

	public LuaRuntimeTests()
	{
		Directory.CreateDirectory(Path.Combine(dir, "Logic"));
		new LuaFileUtils();
		lua = new LuaState();
		// Binding exposes the wrapped types under their full names, such as UnityEngine.QueueMode,
		// so scripts can reach them.
		LuaBinder.Bind(lua);
	}

	public void Dispose()
	{
		lua.Dispose();
		Directory.Delete(dir, true);
	}

	object[] Run(string code) { return lua.DoString(code); }

	[Fact]
	public void RunsAScriptFromTheSearchPathAndCallsItsFunctions()
	{
		File.WriteAllText(Path.Combine(dir, "Logic/Twice.lua"), "return function(x) return x * 2 end");
		File.WriteAllText(Path.Combine(dir, "Main.lua"),
			"local twice = require 'Logic.Twice'\nGame = {}\nfunction Game.Add(a, b, s) return twice(a + b), s .. '!', b == nil end\nreturn 'loaded'");
		lua.AddSearchPath(dir);
		Assert.Equal(new object[] { "loaded" }, lua.DoFile("Main.lua"));
		LuaFunction add = lua.GetFunction("Game.Add");
		// The required module doubles 2 + 3 to 10, which comes back as a double; b == nil is false
		// because all three arguments were passed.
		Assert.Equal(new object[] { 10.0, "hi!", false }, add.Call(2, 3, "hi"));
		add.Dispose();
		// GetFunction returns null when the global path does not exist; it does not throw.
		Assert.Null(lua.GetFunction("Game.Missing"));
	}

	[Fact]
	public void LuaErrorsReachCSharpAsLuaExceptions()
	{
		LuaException e = Assert.Throws<LuaException>(() => Run("local function f() error('boom') end\nf()"));
		Assert.Contains("boom", e.Message);
		// The message holds both the error text and a Lua stack traceback.
		Assert.Contains("stack traceback", e.Message);
		Assert.Throws<LuaException>(() => lua.DoFile("Nowhere"));
		Assert.Throws<LuaException>(() => Run("return +"));
		// After three failed runs the state still runs code, so an error does not leave it
		// unusable.
		Assert.Equal(new object[] { 1.0 }, Run("return 1"));
	}

	[Fact]
	public void BundledScriptsLoadWhenZipped()
	{
		string path = Path.Combine(dir, "lua_logic.unity3d");
		using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
		using (StreamWriter w = new StreamWriter(zip.CreateEntry("Game.lua.bytes").Open()))
			w.Write("return 'zipped'");
		LuaFileUtils files = new LuaFileUtils();
		// With beZip set, scripts are read from registered bundles: the entry Game.lua.bytes in
		// bundle lua_logic is found both as file Logic/Game and as module Logic.Game.
		files.beZip = true;
		files.AddSearchBundle("lua_logic", AssetBundle.LoadFromFile(path));
		Assert.Equal(new object[] { "zipped" }, lua.DoFile("Logic/Game"));
		Assert.Equal(new object[] { "zipped" }, Run("return require 'Logic.Game'"));
	}

	[Fact]
	public void WrapsReadSetAndCallFromLua()
	{
		string logged = null;
		// Keeps the last log text so the test can see that PrintTime wrote to Unity's log.
		Application.LogCallback log = (text, stack, type) => logged = text;
		Application.logMessageReceived += log;
		try
		{
			object[] r = Run(@"local a = MyDateTime.a
				MyDateTime.a = 3.7
				MyDateTime.PrintTime()
				local Q, F = UnityEngine.QueueMode, RenderHeads.Media.AVProVideo.MediaPlayer.FileLocation
				return a, Q.PlayNow, Q.CompleteOthers, F.RelativeToDataFolder, Q.IntToEnum(2) == Q.PlayNow, F.IntToEnum(4)");
			// MyDateTime.a starts at 11; writing 3.7 from Lua leaves 3 in the C# field, and
			// IntToEnum(4) gives RelativeToPeristentDataFolder.
			Assert.Equal(new object[] { 11.0, QueueMode.PlayNow, QueueMode.CompleteOthers, MediaPlayer.FileLocation.RelativeToDataFolder,
				true, MediaPlayer.FileLocation.RelativeToPeristentDataFolder }, r);
			Assert.Equal(3, MyDateTime.a);
			Assert.Contains("PrintTime", logged);
		}
		finally
		{
			Application.logMessageReceived -= log;
			// The field is static and shared by every test, so it goes back to 11, the value other
			// tests expect.
			MyDateTime.a = 11;
		}
	}

	[Fact]
	public void ObjectsAreUserdataWithTheirNearestRegisteredClass()
	{
		Frames.Reset();
		MyDateTime clock = new GameObject("clock").AddComponent<MyDateTime>();
		LateClock late = new GameObject("late").AddComponent<LateClock>();
		LuaFunction f = (LuaFunction)Run("return function(o, p) return o.a, tostring(p), o == p, rawequal(o, p), o end")[0];
		// Distinct objects compare unequal; passing clock twice yields the same userdata, so ==
		// and rawequal are both true, and the C# object comes back as itself.
		Assert.Equal(new object[] { 11.0, "late (LuaRuntimeTests+LateClock)", false, false, clock }, f.Call(clock, late));
		Assert.Equal(new object[] { 11.0, "clock (MyDateTime)", true, true, clock }, f.Call(clock, clock));
		UnityEngine.Object.Destroy(clock);
		Frames.Step();
		// After Destroy and one frame, reading o.a from Lua raises an error.
		Assert.Throws<LuaException>(() => f.Call(clock, late));
	}

	[Fact]
	public void WrongCallsAreLuaErrorsThatPcallCatches()
	{
		// Registers Thing with a single member, a constructor that accepts no arguments, so the
		// script can call it both correctly and wrongly.
		lua.BeginModule(null);
		lua.BeginClass(typeof(Thing), typeof(object));
		lua.RegFunction("New", NewThing);
		lua.EndClass();
		lua.EndModule();
		object[] r = Run(@"local function fails(f, ...) local ok, e = pcall(f, ...) assert(not ok) return e end
			return fails(MyDateTime.PrintTime, 1),
				fails(function() MyDateTime.a = 'x' end),
				fails(function() UnityEngine.QueueMode.PlayNow = 1 end),
				fails(Thing.New, 1),
				type(Thing.New()), MyDateTime.a");
		// Each pcall message names its fault: an extra argument, a string for a number field, a
		// write to an enum value, and the custom constructor error. MyDateTime.a stays 11 after
		// the rejected write.
		Assert.Contains("no overload for method takes '1' arguments", (string)r[0]);
		Assert.Contains("DoString\"]:3: bad argument #2 (number expected, got string)", (string)r[1]);
		Assert.Contains("QueueMode.PlayNow is read-only", (string)r[2]);
		Assert.Contains("invalid arguments to ctor method: Thing.New", (string)r[3]);
		Assert.Equal(new object[] { "userdata", 11.0 }, new object[] { r[4], r[5] });
	}

	static int NewThing(IntPtr L)
	{
		// Any argument at all is rejected with a Lua error; with none, one new Thing is pushed as
		// the single result.
		if (LuaDLL.lua_gettop(L) != 0) return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Thing.New");
		ToLua.PushObject(L, new Thing());
		return 1;
	}

	[Fact]
	public void DebianLuaModulesOpenAndWork()
	{
		// Each native module has to be opened into the state before require can find it.
		foreach (LuaCSFunction open in new LuaCSFunction[] { LuaDLL.luaopen_pb, LuaDLL.luaopen_sproto_core, LuaDLL.luaopen_protobuf_c,
			LuaDLL.luaopen_lpeg, LuaDLL.luaopen_cjson, LuaDLL.luaopen_cjson_safe, LuaDLL.luaopen_bit, LuaDLL.luaopen_socket_core })
			lua.OpenLibs(open);
		object[] r = Run(@"local cjson, safe, lpeg, bit, socket = require 'cjson', require 'cjson.safe', require 'lpeg', require 'bit', require 'socket.core'
			return cjson.decode('{""a"":[1,2,3]}').a[3], cjson.encode({ 5 }), safe.decode('{'), lpeg.match(lpeg.C(lpeg.R('09') ^ 1), '123abc'),
				bit.band(12, 10), bit.lshift(1, 4), socket.gettime() > 0, type(require 'sproto.core')");
		// safe.decode returns nil on the malformed '{' instead of raising; lpeg captures the
		// leading digits '123'; 12 AND 10 is 8, and 1 shifted left by 4 is 16.
		Assert.Equal(new object[] { 3.0, "[5]", null, "123", 8.0, 16.0, true, "table" }, r);
	}

	[Fact]
	public void LooperUpdatesLuaEachFrameAndCoroutinesWait()
	{
		Frames.Reset();
		LuaLooper loop = new GameObject("lua").AddComponent<LuaLooper>();
		// Ties coroutine support to the looper, so Yield and WaitForSeconds resume on the looper's
		// frames.
		LuaCoroutine.Register(lua, loop);
		loop.luaState = lua;
		Run(@"frames, steps = 0, {}
			function Update(dt) frames = frames + 1 end
			StartCoroutine(function() Yield() steps[1] = frames WaitForSeconds(0.5) steps[2] = frames end)");
		Frames.Step(3);
		// Update ran once per frame, giving 3; the coroutine yielded once and recorded frames = 1
		// on the next frame, and it is still inside its half-second wait.
		Assert.Equal(new object[] { 3.0, 1.0, null }, Run("return frames, steps[1], steps[2]"));
		Frames.RunFor(0.4f);
		Assert.Null(Run("return steps[2]")[0]);
		Frames.RunFor(0.2f);
		// After 0.4 s the wait had not ended; by 0.6 s it had, and steps[2] holds the frame count
		// at the moment it resumed.
		Assert.Equal(new object[] { 31.0 }, Run("return steps[2]"));
		loop.Destroy();
		Frames.Step(2);
		Assert.Equal(new object[] { 39.0 }, Run("return frames"));
	}
}
