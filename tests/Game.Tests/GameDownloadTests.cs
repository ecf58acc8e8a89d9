/*
 * Serves gzip copies of two game files and drives GameManager through PreGameDownFile,
 * AppendGameDownFile and StartGameDownFile, in that order. Each distinct state reported through
 * the static onDownFile delegate is recorded. The tests cover a finished download, an already
 * current file, a stop request, a missing file retried up to its limit, and a stalled transfer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LuaFramework;
using UnityEngine;
using Xunit;

public class GameDownloadTests
{
	/// <summary>
	/// A is random, so gzip cannot make it smaller, and it stays 60000 bytes on the wire.
	/// </summary>
	static byte[] A = RandomNumberGenerator.GetBytes(60000), B = Encoding.UTF8.GetBytes("game b");

	static GameManager Start(WebFolder web)
	{
		GameTestHost.Put(web.Root, "games/a.unity3d.cmp", GameTestHost.Gzip(A));
		GameTestHost.Put(web.Root, "games/b.unity3d.cmp", GameTestHost.Gzip(B));
		return GameTestHost.StartGame().GetComponent<GameManager>();
	}

	static List<int> Listen()
	{
		List<int> states = new List<int>();
		// Each state is kept once, in the order first seen. The delegate is static, so every test
		// sets it back to null before it ends.
		GameManager.onDownFile = delegate (string file, float progress, int state) { if (!states.Contains(state)) states.Add(state); };
		return states;
	}

	[Fact]
	public void GameFilesDownloadReportAndAreKeptInTheVersionFile()
	{
		using (WebFolder web = GameTestHost.Setup("[", "games/a.unity3d|va", "games/b.unity3d|vb"))
		{
			GameManager gm = Start(web);
			List<int> states = Listen();
			web.SlowPath = "games/a.unity3d.cmp";
			gm.PreGameDownFile("games/list");
			// A file the list does not name gives -1, and a file that needs fetching gives 0.
			Assert.Equal(-1, gm.AppendGameDownFile("games/none.unity3d"));
			Assert.Equal(0, gm.AppendGameDownFile("games/a.unity3d"));
			gm.StartGameDownFile();
			Assert.True(GameTestHost.RunUntil(delegate { return states.Contains(4); }));
			// A clean download reports states 0, 1, 3 and 4; state 2 does not appear.
			Assert.Equal(new int[] { 0, 1, 3, 4 }, states.ToArray());
			Assert.Equal(A, File.ReadAllBytes(Util.DataPath + "games/a.unity3d"));
			// Only the file actually fetched is written to list.ver, with the version the list
			// gave it.
			Assert.Equal(new string[] { "games/a.unity3d|va" }, File.ReadAllLines(Util.DataPath + "games/list.ver"));

			states.Clear();
			gm.PreGameDownFile("games/list");
			// Once list.ver holds the listed version, Append gives 1, and starting reports only
			// state 4 without a second request.
			Assert.Equal(1, gm.AppendGameDownFile("games/a.unity3d"));
			gm.StartGameDownFile();
			Assert.Equal(new int[] { 4 }, states.ToArray());
			Assert.Equal(1, web.Count("games/a.unity3d.cmp"));

			gm.OnGameResourceInited("mahjong");
			Assert.True(GameTestHost.Called("Game.GameDownLoadEvent mahjong"));
			GameManager.onDownFile = null;
		}
	}

	[Fact]
	public void GameDownloadStopsOnRequestAndGivesUpAfterTheTries()
	{
		using (WebFolder web = GameTestHost.Setup("[", "games/a.unity3d|va", "games/c.unity3d|vc"))
		{
			GameManager gm = Start(web);
			List<int> states = Listen();
			web.SlowPath = "games/a.unity3d.cmp";
			gm.PreGameDownFile("games/list");
			gm.AppendGameDownFile("games/a.unity3d");
			gm.StartGameDownFile();
			Assert.True(GameTestHost.RunUntil(delegate { return states.Contains(1); }));
			gm.StopGameDownFile();
			// Stopping mid-transfer ends in state 6 and never reaches state 3.
			Assert.True(GameTestHost.RunUntil(delegate { return states.Contains(6); }));
			Assert.DoesNotContain(3, states);

			states.Clear();
			gm.SetAppendMaxErrorCount(2);
			gm.PreGameDownFile("games/list");
			// c is in the list but no file is served for it. With a limit of 2 it is requested
			// twice before state 5.
			gm.AppendGameDownFile("games/c.unity3d");
			gm.StartGameDownFile();
			Assert.True(GameTestHost.RunUntil(delegate { return states.Contains(5); }));
			Assert.Equal(2, web.Count("games/c.unity3d.cmp"));

			// At a second a frame the half-sent file stalls past ten seconds: it is reported, then given up.
			states.Clear();
			Application.targetFrameRate = 1;
			// With a single try, the stall alone is enough to end in state 5.
			gm.SetAppendMaxErrorCount(1);
			gm.PreGameDownFile("games/list");
			gm.AppendGameDownFile("games/a.unity3d");
			gm.StartGameDownFile();
			Assert.True(GameTestHost.RunUntil(delegate { return states.Contains(5); }));
			Assert.Contains(2, states);
			GameManager.onDownFile = null;
		}
	}
}
