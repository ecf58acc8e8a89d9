/*
 * Starts the game, puts an earlier run's line in outLog.txt, and adds a ConsoleLog with showing
 * and sending turned on. It then logs a plain line, one error twice and an exception. The test
 * checks that the file holds only this run's lines, that the error appears on screen, and that
 * each distinct error reaches Game.OnHandleLog exactly once.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ConsoleLogTests
{
	[Fact]
	public void LogLinesGoToTheFileAndScreenAndEachErrorToLuaOnce()
	{
		using (WebFolder web = GameTestHost.Setup())
		{
			GameTestHost.StartGame();
			string outLog = Path.Combine(Application.persistentDataPath, "outLog.txt");
			File.WriteAllText(outLog, "last run\n");
			ConsoleLog console = new GameObject("Console").AddComponent<ConsoleLog>();
			console.enableShowDebugInfo = true;
			console.enableSendDebugInfo = true;
			Frames.Step();
			Debug.Log("plain line");
			Debug.LogError("bad thing");
			Debug.LogError("bad thing");
			Debug.LogException(new InvalidOperationException("boom"));
			Frames.Step(2);

			string[] lines = File.ReadAllLines(outLog);
			// "last run" is missing from the expected lines, so the file is rewritten rather than
			// appended to.
			Assert.Equal(new string[] { "plain line", "bad thing", "bad thing", "InvalidOperationException: boom" }, lines);
			Assert.Contains("bad thing", Frames.ScreenText);
			Assert.Single(GameTestHost.Calls(), c => c.StartsWith("Game.OnHandleLog bad thing "));
			Assert.Single(GameTestHost.Calls(), c => c.StartsWith("Game.OnHandleLog InvalidOperationException: boom "));
		}
	}
}
