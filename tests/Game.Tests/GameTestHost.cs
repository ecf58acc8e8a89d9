using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using LuaFramework;
using UnityEngine;

/// <summary>
/// Serves a folder over HTTP on 127.0.0.1, recording the paths asked for. The first FailCount
/// requests answer 500; SlowPath's body comes in two halves with a pause between.
/// </summary>
public class WebFolder : IDisposable
{
	HttpListener listener = new HttpListener();
	public string Root, Url, SlowPath;
	public int FailCount;
	public List<string> Requests = new List<string>();

	public WebFolder(string root)
	{
		Root = root;
		Url = "http://127.0.0.1:" + GameTestHost.FreePort() + "/";
		listener.Prefixes.Add(Url);
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	void Serve()
	{
		while (true)
		{
			HttpListenerContext ctx;
			try { ctx = listener.GetContext(); } catch (Exception) { return; }
			new Thread(delegate () { Answer(ctx); }).Start();
		}
	}

	void Answer(HttpListenerContext ctx)
	{
		string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath.TrimStart('/'));
		lock (Requests) Requests.Add(path);
		string file = Path.Combine(Root, path);
		try
		{
			if (Interlocked.Decrement(ref FailCount) >= 0 || !File.Exists(file))
			{
				ctx.Response.StatusCode = File.Exists(file) ? 500 : 404;
				ctx.Response.Close();
				return;
			}
			byte[] body = File.ReadAllBytes(file);
			ctx.Response.ContentLength64 = body.Length;
			int half = path == SlowPath ? body.Length / 2 : 0;
			ctx.Response.OutputStream.Write(body, 0, half);
			ctx.Response.OutputStream.Flush();
			if (half > 0) Thread.Sleep(600);
			ctx.Response.OutputStream.Write(body, half, body.Length - half);
			ctx.Response.Close();
		}
		catch (Exception)
		{
		}
	}

	public int Count(string path)
	{
		lock (Requests) return Requests.FindAll(p => p == path).Count;
	}

	/// <summary>Stops the server, ends the scene (the game unloads) and removes the test's folders.</summary>
	public void Dispose()
	{
		listener.Close();
		Frames.Reset();
		try { Directory.Delete(GameTestHost.Root, true); } catch (Exception) { }
	}
}

/// <summary>
/// A test game: packaged files and an update-server folder holding the same Lua bundles, whose
/// scripts record every call from C# in a file; the startup object runs through Frames.
/// </summary>
public static class GameTestHost
{
	public static string Root, Packaged, Web, CallsFile;

	const string Recorder = "function Rec(...) local t = {...} for i = 1, select('#', ...) do t[i] = tostring(t[i]) end " +
		"local f = io.open(CALLS, 'a') f:write(table.concat(t, ' '), '\\n') f:close() end\n" +
		"function Main() Rec('Main') end\n";

	const string GameLua = "Game = {}\n" +
		"for _, n in ipairs({'OnInitOK', 'OnApplicationPause', 'OnApplicationFocus', 'GameDownLoadEvent', 'OnHandleLog'}) do " +
		"Game[n] = function(...) Rec('Game.' .. n, ...) end end\n" +
		"function Game.Eval(code) return assert(loadstring(code))() end\n";

	const string NetworkLua = "Network = {}\n" +
		"function Network.Start() Rec('Network.Start') end\nfunction Network.Unload() Rec('Network.Unload') end\nreturn 'net'\n";

	const string NetworkGameLua = "NetworkGame = {}\n" +
		"function NetworkGame.Start() Rec('NetworkGame.Start') end\nfunction NetworkGame.Unload() Rec('NetworkGame.Unload') end\n" +
		"function NetworkGame.OnSocket(id, buffer) Rec('NetworkGame.OnSocket', id) end\n";

	public static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public static string Md5(byte[] data)
	{
		return Convert.ToHexString(MD5.HashData(data)).ToLower();
	}

	/// <summary>Writes a file under dir and gives its files.dat line.</summary>
	public static string Put(string dir, string name, byte[] data)
	{
		string file = Path.Combine(dir, name);
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllBytes(file, data);
		return name + "|" + Md5(data);
	}

	public static byte[] Gzip(byte[] data)
	{
		MemoryStream ms = new MemoryStream();
		using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress)) gz.Write(data, 0, data.Length);
		return ms.ToArray();
	}

	static byte[] Bundle(params string[] entries)
	{
		MemoryStream ms = new MemoryStream();
		using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create))
			for (int i = 0; i < entries.Length; i += 2)
				using (Stream s = zip.CreateEntry(entries[i]).Open())
				{
					byte[] b = Encoding.UTF8.GetBytes(entries[i + 1]);
					s.Write(b, 0, b.Length);
				}
		return ms.ToArray();
	}

	/// <summary>
	/// A new scene and folders; the packaged files (listed in files.dat) are copied to the web
	/// folder, whose files.dat also lists extra (lines after "[" included).
	/// </summary>
	public static WebFolder Setup(params string[] extra)
	{
		Frames.Reset();
		Root = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));
		Packaged = Path.Combine(Root, "StreamingAssets");
		Web = Path.Combine(Root, "web");
		CallsFile = Path.Combine(Root, "calls.txt");
		Application.streamingAssetsPath = Packaged;
		Application.persistentDataPath = Path.Combine(Root, "Persistent");
		List<string> list = new List<string>();
		list.Add(Put(Packaged, "luaFiles.dat", Encoding.UTF8.GetBytes("lua/lua.unity3d\nlua/lua_logic.unity3d\n")));
		list.Add(Put(Packaged, "lua/lua.unity3d", Bundle("Main.lua.bytes", "CALLS = [[" + CallsFile + "]]\n" + Recorder)));
		list.Add(Put(Packaged, "lua/lua_logic.unity3d", Bundle("Game.lua.bytes", GameLua, "Network.lua.bytes", NetworkLua, "NetworkGame.lua.bytes", NetworkGameLua)));
		File.WriteAllText(Path.Combine(Packaged, "files.dat"), string.Join("\n", list) + "\n");
		foreach (string line in list) Put(Web, line.Split('|')[0], File.ReadAllBytes(Path.Combine(Packaged, line.Split('|')[0])));
		list.AddRange(extra);
		File.WriteAllText(Path.Combine(Web, "files.dat"), string.Join("\n", list) + "\n");
		WebFolder web = new WebFolder(Web);
		AppConst.WebUrl = web.Url;
		return web;
	}

	/// <summary>Creates the startup object and runs frames until Lua's Game.OnInitOK was called.</summary>
	public static GameObject StartGame()
	{
		GameObject go = new GameObject("GameManager");
		go.AddComponent<Main>();
		if (!RunUntil(delegate { return Called("Game.OnInitOK"); })) throw new TimeoutException("the game did not start");
		return go;
	}

	/// <summary>Steps frames, a little slower than real time, until done or the timeout.</summary>
	public static bool RunUntil(Func<bool> done, double seconds = 15)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (!done())
		{
			if (clock.Elapsed.TotalSeconds > seconds) return false;
			Frames.Step();
			Thread.Sleep(5);
		}
		return true;
	}

	public static string[] Calls()
	{
		return File.Exists(CallsFile) ? File.ReadAllLines(CallsFile) : new string[0];
	}

	public static bool Called(string line)
	{
		return Array.IndexOf(Calls(), line) >= 0;
	}

	public static object Eval(string code)
	{
		object[] r = LuaManager.GetInstance().CallFunction("Game.Eval", code);
		return r == null || r.Length == 0 ? null : r[0];
	}
}
