/*
 * Starts the game against a test web folder and checks startup: first-run extraction of packaged
 * files, the update that compares file lists and downloads what changed, Lua's lifecycle calls,
 * and Lua access to AppConst. GameTestHost.Setup prepares the folders and server for each test,
 * and disposing it tears them down. Calls and Called read the Lua calls recorded so far.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LuaFramework;
using UnityEngine;
using Xunit;

public class StartupTests
{
	[Fact]
	public void FirstStartExtractsThePackagedFilesShowingEach()
	{
		using (WebFolder web = GameTestHost.Setup())
		{
			List<string> shown = new List<string>();
			new GameObject("GameManager").AddComponent<Main>();
			// Samples the loading text every frame until Lua's Game.OnInitOK runs, so every
			// message shown along the way is kept.
			Assert.True(GameTestHost.RunUntil(delegate
			{
				shown.Add(HZMJLoading.GetInstance().text);
				return GameTestHost.Called("Game.OnInitOK");
			}));
			foreach (string name in new string[] { "luaFiles.dat", "lua/lua.unity3d", "lua/lua_logic.unity3d" })
			{
				Assert.Contains("正在解包文件:>" + name, shown);
				// Each extracted file under Util.DataPath must match its packaged copy byte for
				// byte.
				Assert.Equal(File.ReadAllBytes(Path.Combine(GameTestHost.Packaged, name)), File.ReadAllBytes(Util.DataPath + name));
			}
			Assert.False(HZMJLoading.GetInstance().gameObject.activeSelf);
		}
	}

	[Fact]
	public void UpdateDownloadsChangedFilesOnceAndSkipsPathsOutside()
	{
		byte[] panel = Encoding.UTF8.GetBytes("panel bundle");
		byte[] newer = Encoding.UTF8.GetBytes("newer data");
		// Entries have the form path|md5; the last one points outside the data folder and must be
		// ignored.
		using (WebFolder web = GameTestHost.Setup("ui/panel.unity3d|" + GameTestHost.Md5(panel), "data.txt|" + GameTestHost.Md5(newer), "../escape.txt|0"))
		{
			GameTestHost.Put(GameTestHost.Web, "ui/panel.unity3d.cmp", GameTestHost.Gzip(panel));
			GameTestHost.Put(GameTestHost.Web, "data.txt", newer);
			GameTestHost.Put(GameTestHost.Web, "escape.txt", newer);
			string packagedList = File.ReadAllText(Path.Combine(GameTestHost.Packaged, "files.dat"));
			// The packaged list gains a data.txt entry for old content, so the served, newer
			// data.txt differs from it and is downloaded.
			File.WriteAllText(Path.Combine(GameTestHost.Packaged, "files.dat"), packagedList + GameTestHost.Put(GameTestHost.Packaged, "data.txt", Encoding.UTF8.GetBytes("old")) + "\n");
			// Two failed list requests before one success give three requests for files.dat.
			web.FailCount = 2;
			GameObject go = GameTestHost.StartGame();

			Assert.Equal(3, web.Count("files.dat"));
			// The panel is served gzipped as .cmp and stored unpacked.
			Assert.Equal(panel, File.ReadAllBytes(Util.DataPath + "ui/panel.unity3d"));
			Assert.Equal(newer, File.ReadAllBytes(Util.DataPath + "data.txt"));
			Assert.Equal(0, web.Count("lua/lua.unity3d") + web.Count("escape.txt"));
			Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "escape.txt")));
			// The first line of filesVersion.dat holds the md5 of the served file list.
			Assert.Equal(GameTestHost.Md5(File.ReadAllBytes(Path.Combine(GameTestHost.Web, "files.dat"))), File.ReadAllLines(Util.DataPath + "filesVersion.dat")[0]);

			UnityEngine.Object.Destroy(go);
			Frames.Step();
			File.Delete(GameTestHost.CallsFile);
			web.Requests.Clear();
			File.WriteAllText(Util.DataPath + "data.txt", "changed here");
			GameTestHost.StartGame();
			// On the next start only the list is fetched, even though data.txt was changed
			// locally.
			Assert.Equal(new string[] { "files.dat" }, web.Requests.ToArray());
		}
	}

	[Fact]
	public void LuaStartsAndHearsPauseFocusAndTheUnload()
	{
		using (WebFolder web = GameTestHost.Setup())
		{
			GameObject go = GameTestHost.StartGame();
			// Lua's startup calls, in order.
			Assert.Equal(new string[] { "Main", "Network.Start", "NetworkGame.Start", "Game.OnInitOK" }, GameTestHost.Calls());
			Frames.SendPause(true);
			Frames.SendFocus(false);
			Assert.True(GameTestHost.Called("Game.OnApplicationPause true"));
			Assert.True(GameTestHost.Called("Game.OnApplicationFocus false"));

			LuaManager lua = LuaManager.GetInstance();
			Assert.Equal("net", lua.DoFile("Logic/Network")[0]);
			Assert.Equal(5.0, lua.CallFunction("Game.Eval", "return 2 + 3")[0]);
			lua.LuaGC();

			UnityEngine.Object.Destroy(go);
			Frames.Step();
			Assert.True(GameTestHost.Called("Network.Unload"));
			Assert.True(GameTestHost.Called("NetworkGame.Unload"));
			// Destroying the game object unloads Lua: the state becomes null and Util.CallMethod
			// returns null.
			Assert.Null(lua.lua);
			Assert.Null(Util.CallMethod("Game", "Eval", "return 1"));
		}
	}

	[Fact]
	public void LuaReadsAppConstAndSetsItsSettings()
	{
		using (WebFolder web = GameTestHost.Setup())
		{
			GameTestHost.StartGame();
			Assert.Equal("45 1 0 LuaFramework 8000 " + web.Url, GameTestHost.Eval("local c = LuaFramework.AppConst " +
				"return table.concat({c.GameFrameRate, c.UpdateMode, c.DebugMode, c.AppName, c.WebDownPort, c.WebUrl}, ' ')"));
			GameTestHost.Eval("local c = LuaFramework.AppConst c.WebUrl = 'http://127.0.0.1:1/' c.UserId = 'u7' c.plaformVersion = 3.9 " +
				"c.SocketAddress = '127.0.0.2' c.SocketPort = 11 c.SocketGameAddress = '127.0.0.3' c.SocketGamePort = 12");
			// plaformVersion, set to 3.9 in Lua, reads back as 3.
			Assert.Equal("http://127.0.0.1:1/ u7 3 127.0.0.2 11 127.0.0.3 12", string.Join(" ", AppConst.WebUrl, AppConst.UserId, AppConst.plaformVersion,
				AppConst.SocketAddress, AppConst.SocketPort, AppConst.SocketGameAddress, AppConst.SocketGamePort));
			// Lua cannot set AppName: the pcall returns false and the value stays unchanged.
			Assert.Equal(false, GameTestHost.Eval("return (pcall(function() LuaFramework.AppConst.AppName = 'x' end))"));
			Assert.Equal("LuaFramework", AppConst.AppName);
			// AppConst is static, so the addresses set here are put back to loopback for later
			// tests.
			AppConst.SocketAddress = AppConst.SocketGameAddress = "127.0.0.1";
		}
	}
}
