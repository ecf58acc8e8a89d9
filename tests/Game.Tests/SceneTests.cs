/*
 * Exercises scene components against one shared engine scene that each test clears with
 * Frames.Reset. The components are an object pool that parks objects inactive under its manager
 * and hands them back newest first, timed hide and destroy components, an error-level time print,
 * and two prize wheels that spin to an angle, show a prize, then pause again. Time moves only
 * through Frames.Step and Frames.RunFor, so each delay is checked by stepping to just short of it
 * and then just past it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneTests
{
	/// <summary>
	/// Adds a handler to the process-wide log event and returns the list it fills, so only messages
	/// logged after this call are captured.
	/// </summary>
	static List<KeyValuePair<string, LogType>> CaptureLogs()
	{
		List<KeyValuePair<string, LogType>> logs = new List<KeyValuePair<string, LogType>>();
		Application.logMessageReceived += (text, stack, type) => logs.Add(new KeyValuePair<string, LogType>(text, type));
		return logs;
	}

	[Fact]
	public void PoolParksObjectsAndGivesTheNewestFirst()
	{
		Frames.Reset();
		MyObjectPoolManager manager = new GameObject("Pools").AddComponent<MyObjectPoolManager>();
		manager.CreatePool("coins");
		MyObjectPool pool = manager.GetObjectPool("coins");
		GameObject a = new GameObject("a"), b = new GameObject("b");
		pool.AddObject(a);
		pool.AddObject(b);
		Assert.False(a.activeSelf);
		Assert.Same(manager.transform, a.transform.parent);
		// Two adds, then three takes: b, the last object parked, comes back first, and an empty
		// pool gives null rather than making an object.
		Assert.Same(b, pool.GetObject());
		Assert.Same(a, pool.GetObject());
		Assert.Null(pool.GetObject());

		pool.AddObject(a);
		manager.ClearPool("coins");
		// The destroy from ClearPool takes effect only at the next frame; a == null uses the
		// engine's equality, which reports destroyed objects as null.
		Frames.Step();
		Assert.True(a == null);
		// Capture starts here so the captured error comes from GetObjectPool on the cleared name,
		// and its text must start with the pool name.
		List<KeyValuePair<string, LogType>> logs = CaptureLogs();
		Assert.Null(manager.GetObjectPool("coins"));
		Assert.Contains(logs, l => l.Value == LogType.Error && l.Key.StartsWith("coins"));
	}

	[Fact]
	public void DelayedHideAndDestroyFollowEngineTime()
	{
		Frames.Reset();
		GameObject shown = new GameObject("shown");
		shown.SetActive(false);
		MyDelayActiveByTime hide = shown.AddComponent<MyDelayActiveByTime>();
		// Play activates the inactive object at once and hides it after 0.5 s; the 0.4 s and 0.2 s
		// steps bracket that delay.
		hide.Play(0.5f);
		Assert.True(shown.activeSelf);
		Frames.RunFor(0.4f);
		Assert.True(shown.activeSelf);
		Frames.RunFor(0.2f);
		Assert.False(shown.activeSelf);

		GameObject doomed = new GameObject("doomed");
		// time is set after AddComponent returns, yet the test still expects destruction between
		// 0.4 s and 0.6 s.
		doomed.AddComponent<MyDelayDestroyByTime>().time = 0.5f;
		Frames.RunFor(0.4f);
		Assert.False(doomed == null);
		Frames.RunFor(0.2f);
		Assert.True(doomed == null);
	}

	[Fact]
	public void PrintTimeLogsAtErrorLevel()
	{
		List<KeyValuePair<string, LogType>> logs = CaptureLogs();
		MyDateTime.PrintTime();
		Assert.Contains(logs, l => l.Value == LogType.Error && l.Key.EndsWith("PrintTime"));
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static Transform BuildWheel()
	{
		Frames.Reset();
		GameObject circle = new GameObject("RollCircle");
		// Every child starts inactive, and GameObject.Find matches only active objects, so the
		// tests can see when the wheel turns jiangli, PrizePic or anniu-glow on or off.
		foreach (string name in new[] { "purple", "yellow", "PrizeNotice" }) Child(circle, name).SetActive(false);
		new GameObject("anniu-glow");
		GameObject effects = new GameObject("EffectsDir");
		Child(effects, "jiangli").SetActive(false);
		Child(effects, "PrizePic").SetActive(false);
		new GameObject("PointerParent");
		return circle.transform;
	}

	[Fact]
	public void ChargeWheelSpinsToItsAngleShowsThePrizeThenIdles()
	{
		Transform circle = BuildWheel();
		ChargeLuckyRoll wheel = new GameObject("Wheel").AddComponent<ChargeLuckyRoll>();
		Frames.Step();
		wheel.SetAllAngle(2000);
		wheel.SetAccele(2.5f);
		wheel.SetIsPause(false);
		// The first frame after unpausing lights purple and leaves anniu-glow no longer findable.
		Frames.Step();
		Assert.True(circle.Find("purple").gameObject.activeSelf);
		Assert.Null(GameObject.Find("anniu-glow"));
		float last = 0;
		int frames = 0;
		// Steps until jiangli becomes active, capped at 2000 frames so that a wheel that never
		// stops fails the later asserts instead of hanging.
		while (!GameObject.Find("EffectsDir/jiangli") && frames++ < 2000)
		{
			Frames.Step();
			float z = wheel.wPointer.eulerAngles.z;
			// Clockwise means z falls each frame; last < 30 allows the wrap from near 0 to near
			// 360, and last == 0 covers the first sample.
			Assert.True(last == 0 || z <= last || last < 30, "the pointer turns clockwise");
			last = z;
		}
		// 2000 degrees clockwise leaves the pointer at 160; the circle takes that sector.
		Assert.Equal(160f, wheel.wPointer.eulerAngles.z, 1);
		Assert.Equal(120f, circle.eulerAngles.z, 1);
		Assert.True(circle.Find("PrizeNotice").gameObject.activeSelf);
		Assert.False(circle.Find("purple").gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("EffectsDir/PrizePic"));
		// The prize stays up for between 4.4 s and 4.6 s; after that the wheel pauses, hides
		// jiangli and resets its total angle to 0.
		Frames.RunFor(4.4f);
		Assert.False(wheel.GetIsPause());
		Frames.RunFor(0.2f);
		Assert.True(wheel.GetIsPause());
		Assert.Null(GameObject.Find("EffectsDir/jiangli"));
		Assert.Equal(0f, wheel.GetAllAngle());

		// Setting the constant-speed part sets the whole turn: 1280 more than two speed-up spans.
		LuckyRollCtrl ctrl = new LuckyRollCtrl();
		ctrl.uniform = 1280;
		Assert.Equal(2000f, ctrl.allAngle);
	}

	[Fact]
	public void FreeWheelShowsThePrizeForThreeSecondsResetsThePointerAndSpinsAgain()
	{
		Transform circle = BuildWheel();
		FreeLuckyRoll wheel = new GameObject("Wheel").AddComponent<FreeLuckyRoll>();
		Frames.Step();
		// 1000 degrees clockwise: the pointer rests at 80, the circle at 60; then 1320 from 0 rests at 120, the circle at 90.
		foreach (float[] spin in new[] { new[] { 1000f, 80f, 60f }, new[] { 1320f, 120f, 90f } })
		{
			wheel.SetAllAngle(spin[0]);
			wheel.SetIsPause(false);
			Frames.Step();
			Assert.True(circle.Find("yellow").gameObject.activeSelf);
			Assert.Null(GameObject.Find("EffectsDir/jiangli"));
			int frames = 0;
			while (!GameObject.Find("EffectsDir/jiangli") && frames++ < 2000) Frames.Step();
			Assert.Equal(spin[1], wheel.wPointer.eulerAngles.z, 1);
			Assert.Equal(spin[2], circle.eulerAngles.z, 1);
			// Each spin pauses between 2.9 s and 3.1 s after the prize appears, with the pointer
			// back at 0 and PrizeNotice hidden, so the second spin starts from 0.
			Frames.RunFor(2.9f);
			Assert.False(wheel.GetIsPause());
			Frames.RunFor(0.2f);
			Assert.True(wheel.GetIsPause());
			Assert.Equal(0f, wheel.wPointer.eulerAngles.z, 1);
			Assert.False(circle.Find("PrizeNotice").gameObject.activeSelf);
		}
	}
}
